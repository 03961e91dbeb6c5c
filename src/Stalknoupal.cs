/// <summary>
/// Plays feedback sounds as this object enters trigger colliders, and handles the failure case. A
/// contact tagged some fails the level while ChangCamers on mCams is still enabled. Failure stops
/// the fmycats audio, plays the collision clip, disables ChangCamers, hides the timer object,
/// spawns bullet and levelFail and freezes time.
/// </summary>
[System.Serializable]
public class Stalknoupal : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip WaySound;
    public UnityEngine.AudioClip FinishSound;
    public UnityEngine.AudioClip CollisionSound;
    
    public UnityEngine.Rigidbody bullet;
    public UnityEngine.Transform levelFail;
    public UnityEngine.GameObject Timers;
    /// <summary>
    /// Looks up the active object named timer once. If none exists, Timers stays null and a failure
    /// contact throws at Timers.active.
    /// </summary>
    public override void Start() => Timers = UnityEngine.GameObject.Find("timer");
    public override void OnTriggerEnter(UnityEngine.Collider other)
    {
        // This block disables ChangCamers itself, so once it runs, later contacts skip it unless
        // ChangCamers is enabled again. It also stays off after NextAndNext disables ChangCamers
        // at Finish.
        if (other.tag == "some" && ((ChangCamers)UnityEngine.GameObject.Find("mCams").GetComponent(typeof(ChangCamers))).enabled)
        {
            ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("fmycats").GetComponent(typeof(UnityEngine.AudioSource))).enabled = false;
            // this.audio is the AudioSource on this object. PlayOneShot lets the clip overlap any
            // sound already playing on it.
            this.audio.PlayOneShot(this.CollisionSound);
            ((ChangCamers)UnityEngine.GameObject.Find("mCams").GetComponent(typeof(ChangCamers))).enabled = false;
            UnityEngine.Object.Instantiate(this.bullet, this.transform.position, this.transform.rotation);
            Timers.active = false;
            UnityEngine.Object.Instantiate(this.levelFail);
            UnityEngine.Time.timeScale = 0;
        }
        // Every way tag plays the same WaySound clip. The separate returns only skip the remaining
        // checks, and Finish plays FinishSound.
        if ((other.tag == "way1"))
        {
            this.audio.PlayOneShot(this.WaySound);
            return ;
        }
        if ((other.tag == "way2"))
        {
            this.audio.PlayOneShot(this.WaySound);
            return ;
        }
        if ((other.tag == "way3"))
        {
            this.audio.PlayOneShot(this.WaySound);
            return ;
        }
        if ((other.tag == "way4"))
        {
            this.audio.PlayOneShot(this.WaySound);
            return ;
        }
        if ((other.tag == "way5"))
        {
            this.audio.PlayOneShot(this.WaySound);
            return ;
        }
        if ((other.tag == "way6"))
        {
            this.audio.PlayOneShot(this.WaySound);
            return ;
        }
        if ((other.tag == "way7"))
        {
            this.audio.PlayOneShot(this.WaySound);
            return ;
        }
        if ((other.tag == "way8"))
        {
            this.audio.PlayOneShot(this.WaySound);
            return ;
        }
        if ((other.tag == "way9"))
        {
            this.audio.PlayOneShot(this.WaySound);
            return ;
        }
        if ((other.tag == "way10"))
        {
            this.audio.PlayOneShot(this.WaySound);
            return ;
        }
        if ((other.tag == "way11"))
        {
            this.audio.PlayOneShot(this.WaySound);
            return ;
        }
        if ((other.tag == "way12"))
        {
            this.audio.PlayOneShot(this.WaySound);
            return ;
        }
        if ((other.tag == "Finish"))
            this.audio.PlayOneShot(this.FinishSound);
    }
    public override void Main()
    {
    }
}
