using System;

[Serializable]
public class arrow : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform myTransform;
    public UnityEngine.Transform target;
    public int rotationSpeed;
    public static int bunny;
    public int CurrentStage;
    public void Start()
    {
        // bunny is static and shared by every arrow, so each arrow's Start sets the stage back to
        // 1 for all of them.
        bunny = 1;
    }
    public void Update()
    {
        CurrentStage = bunny;
        // Stages 1 to 12 aim at tags way1 to way12 and stage 13 at finish. Any other value keeps
        // the previous target.
        if(bunny == 1)
            target = UnityEngine.GameObject.FindWithTag("way1").transform;
        if(bunny == 2)
            target = UnityEngine.GameObject.FindWithTag("way2").transform;
        if(bunny == 3)
            target = UnityEngine.GameObject.FindWithTag("way3").transform;
        if(bunny == 4)
            target = UnityEngine.GameObject.FindWithTag("way4").transform;
        if(bunny == 5)
            target = UnityEngine.GameObject.FindWithTag("way5").transform;
        if(bunny == 6)
            target = UnityEngine.GameObject.FindWithTag("way6").transform;
        if(bunny == 7)
            target = UnityEngine.GameObject.FindWithTag("way7").transform;
        if(bunny == 8)
            target = UnityEngine.GameObject.FindWithTag("way8").transform;
        if(bunny == 9)
            target = UnityEngine.GameObject.FindWithTag("way9").transform;
        if(bunny == 10)
            target = UnityEngine.GameObject.FindWithTag("way10").transform;
        if(bunny == 11)
            target = UnityEngine.GameObject.FindWithTag("way11").transform;
        if(bunny == 12)
            target = UnityEngine.GameObject.FindWithTag("way12").transform;
        if(bunny == 13)
            target = UnityEngine.GameObject.FindWithTag("Finish").transform;
        // The blend is rotationSpeed times deltaTime, so with 5 at 0.02 s each frame closes a
        // tenth of the remaining angle and the turn slows as it nears.
        myTransform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, UnityEngine.Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * UnityEngine.Time.deltaTime);
    }
}
