/*
 * Counts timer1 down by frame time, shows whole seconds on texture1 and turns the text red at 10
 * or less. At zero it disables ChangCamers on mCams and the AudioSource on fmycats, then spawns
 * bullet at this object's position and rotation, plus levelFail.
 */
using System;

[Serializable]
public class timer : UnityEngine.MonoBehaviour
{
    public object startTime;
    public float timer1;
    public UnityEngine.GUIText texture1;
    public UnityEngine.Rigidbody bullet;
    public UnityEngine.Transform levelFail;
    public void Update()
    {
        if(!(timer1 > 10))
            guiText.material.color = UnityEngine.Color.red;
        TimerStart();
        if(!(timer1 > 0))
        {
            (UnityEngine.GameObject.Find("mCams").GetComponent(typeof(ChangCamers)) as ChangCamers).enabled = false;
            (UnityEngine.GameObject.Find("fmycats").GetComponent(typeof(UnityEngine.AudioSource)) as UnityEngine.AudioSource).enabled = false;
            UnityEngine.Object.Instantiate(bullet, this.transform.position, this.transform.rotation);
            UnityEngine.Object.Instantiate(levelFail);
            // The countdown then switches itself off, so this block runs once.
            timer1 = 0.5f;
            enabled = false;
        }
    }
    public void TimerStart()
    {
        timer1 -= UnityEngine.Time.deltaTime;
        // "f0" rounds to a whole number, so 9.6 seconds displays as 10.
        texture1.text = "Time left :" + timer1.ToString("f0");
    }
}
