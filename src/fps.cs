/// <summary>
/// Shows a frames-per-second reading in the attached GUIText, averaged over each updateInterval.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.GUIText))]
public class fps : UnityEngine.MonoBehaviour
{
    public float updateInterval;
    float accum = 0.0f;
    int frames = 0;
    float timeleft = 0.0f;
    
    public fps()
    {
        this.updateInterval = 0.5f;
    }
    
    // Use this for initialization
    public override void Start ()
    {
        // Without a GUIText, the component disables itself, so Update never runs.
        if (!this.guiText)
        {
            UnityEngine.MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
            this.enabled = false;
            return;
        }
        timeleft = this.updateInterval;
    }
    
    // Update is called once per frame
    public override void Update ()
    {
        timeleft -= UnityEngine.Time.deltaTime;
        // Adds the instant rate timeScale / deltaTime. At 60 frames a second, with timeScale 1 and
        // a 0.5 s interval, about 30 samples of 60 are averaged and shown as 60.00.
        accum += (UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime);
        ++frames;
        if (timeleft <= 0f)
        {
            this.guiText.text = (accum / frames).ToString("f2");
            timeleft = this.updateInterval;
            accum = 0f;
            frames = 0;
        }
    }
    public override void Main()
    {
    }
}
