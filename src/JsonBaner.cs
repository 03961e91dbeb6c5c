/// <summary>
/// Rotates nine banner objects so that one is active at a time, each for ten seconds, and the whole
/// cycle repeats every ninety seconds. Each frame, Update adds the frame time to Timer and then
/// runs nine separate threshold checks in rising order. Every check that passes overwrites the one
/// before it, so the highest threshold passed decides which banner stays visible.
/// </summary>
[System.Serializable]
public class JsonBaner : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject baner1;
    public UnityEngine.GameObject baner2;
    public UnityEngine.GameObject baner3;
    public UnityEngine.GameObject baner4;
    public UnityEngine.GameObject baner5;
    public UnityEngine.GameObject baner6;
    public UnityEngine.GameObject baner7;
    public UnityEngine.GameObject baner8;
    public UnityEngine.GameObject baner9;
    /// <summary>
    /// Seconds into the current cycle. Because it is public and serialized, its inspector value
    /// sets where the cycle starts. A negative value delays the first switch, since no block runs
    /// until Timer reaches zero.
    /// </summary>
    public float Timer;
    
    // Use this for initialization
    public override void Start ()
    {
    }
    
    // Update is called once per frame
    public override void Update ()
    {
        // Time.deltaTime is scaled by Time.timeScale, so while another script holds timeScale at
        // 0, the rotation freezes on the current banner.
        Timer = (Timer + UnityEngine.Time.deltaTime);
        // The checks are not chained with else. At Timer = 35, the blocks for 0, 10, 20 and 30 all
        // run, and the last of them leaves only baner4 active. Every one of the nine fields must
        // be assigned, because each passing block writes to all nine.
        if (Timer >= 0)
        {
            this.baner1.active = true;
            this.baner2.active = false;
            this.baner3.active = false;
            this.baner4.active = false;
            this.baner5.active = false;
            this.baner6.active = false;
            this.baner7.active = false;
            this.baner8.active = false;
            this.baner9.active = false;
        }
        if (Timer >= 10)
        {
            this.baner1.active = false;
            this.baner2.active = true;
            this.baner3.active = false;
            this.baner4.active = false;
            this.baner5.active = false;
            this.baner6.active = false;
            this.baner7.active = false;
            this.baner8.active = false;
            this.baner9.active = false;
        }
        if (Timer >= 20)
        {
            this.baner1.active = false;
            this.baner2.active = false;
            this.baner3.active = true;
            this.baner4.active = false;
            this.baner5.active = false;
            this.baner6.active = false;
            this.baner7.active = false;
            this.baner8.active = false;
            this.baner9.active = false;
        }
        if (Timer >= 30)
        {
            this.baner1.active = false;
            this.baner2.active = false;
            this.baner3.active = false;
            this.baner4.active = true;
            this.baner5.active = false;
            this.baner6.active = false;
            this.baner7.active = false;
            this.baner8.active = false;
            this.baner9.active = false;
        }
        if (Timer >= 40)
        {
            this.baner1.active = false;
            this.baner2.active = false;
            this.baner3.active = false;
            this.baner4.active = false;
            this.baner5.active = true;
            this.baner6.active = false;
            this.baner7.active = false;
            this.baner8.active = false;
            this.baner9.active = false;
        }
        if (Timer >= 50)
        {
            this.baner1.active = false;
            this.baner2.active = false;
            this.baner3.active = false;
            this.baner4.active = false;
            this.baner5.active = false;
            this.baner6.active = true;
            this.baner7.active = false;
            this.baner8.active = false;
            this.baner9.active = false;
        }
        if (Timer >= 60)
        {
            this.baner1.active = false;
            this.baner2.active = false;
            this.baner3.active = false;
            this.baner4.active = false;
            this.baner5.active = false;
            this.baner6.active = false;
            this.baner7.active = true;
            this.baner8.active = false;
            this.baner9.active = false;
        }
        if (Timer >= 70)
        {
            this.baner1.active = false;
            this.baner2.active = false;
            this.baner3.active = false;
            this.baner4.active = false;
            this.baner5.active = false;
            this.baner6.active = false;
            this.baner7.active = false;
            this.baner8.active = true;
            this.baner9.active = false;
        }
        if (Timer >= 80)
        {
            this.baner1.active = false;
            this.baner2.active = false;
            this.baner3.active = false;
            this.baner4.active = false;
            this.baner5.active = false;
            this.baner6.active = false;
            this.baner7.active = false;
            this.baner8.active = false;
            this.baner9.active = true;
        }
        // On the frame Timer reaches 90, the block for 80 has already shown baner9. Resetting here
        // makes the next frame start again at baner1, and any time beyond 90 is dropped.
        if (Timer >= 90)
        {
            Timer = 0;
        }
    }
    public override void Main()
    {
    }
}
