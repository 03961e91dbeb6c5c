/*
 * Turns this object smoothly toward the current waypoint each frame. A static stage number is
 * shared by every arrow and is set only by Start in this file. It picks the target's tag: way1 to
 * way12 for stages 1–12, and Finish for stage 13.
 */
using System;

[Serializable]
public class arrow : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform myTransform;
    public UnityEngine.Transform target;
    public int rotationSpeed;
    public static int stage;
    /// <summary>
    /// Per-instance copy of the static stage, overwritten every frame and never read here.
    /// </summary>
    public int CurrentStage;
    public void Start()
    {
        // stage is static and shared by every arrow, so each arrow's Start sets the stage back to
        // 1 for all of them.
        stage = 1;
    }
    public void Update()
    {
        CurrentStage = stage;
        // The tag lookup repeats every frame. A stage outside 1–13 keeps the previous target.
        if(stage == 1)
            target = UnityEngine.GameObject.FindWithTag("way1").transform;
        if(stage == 2)
            target = UnityEngine.GameObject.FindWithTag("way2").transform;
        if(stage == 3)
            target = UnityEngine.GameObject.FindWithTag("way3").transform;
        if(stage == 4)
            target = UnityEngine.GameObject.FindWithTag("way4").transform;
        if(stage == 5)
            target = UnityEngine.GameObject.FindWithTag("way5").transform;
        if(stage == 6)
            target = UnityEngine.GameObject.FindWithTag("way6").transform;
        if(stage == 7)
            target = UnityEngine.GameObject.FindWithTag("way7").transform;
        if(stage == 8)
            target = UnityEngine.GameObject.FindWithTag("way8").transform;
        if(stage == 9)
            target = UnityEngine.GameObject.FindWithTag("way9").transform;
        if(stage == 10)
            target = UnityEngine.GameObject.FindWithTag("way10").transform;
        if(stage == 11)
            target = UnityEngine.GameObject.FindWithTag("way11").transform;
        if(stage == 12)
            target = UnityEngine.GameObject.FindWithTag("way12").transform;
        if(stage == 13)
            target = UnityEngine.GameObject.FindWithTag("Finish").transform;
        // Slerp's fraction is rotationSpeed times frame time. With a speed of 5 at 0.02 s per
        // frame, the arrow covers 10% of the remaining angle each frame, so it eases toward the
        // target instead of snapping.
        myTransform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, UnityEngine.Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * UnityEngine.Time.deltaTime);
    }
}
