/// <summary>
/// Moves this object along the Waypoints list, one leg per duration, and turns myTransform toward
/// the current target. After the last waypoint it wraps back to the first.
/// </summary>
[System.Serializable]
public class waypoints : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform[] Waypoints;
    public int rotationSpeed;
    public float duration;
    public float durationStep;
    UnityEngine.Vector3 startPoint;
    UnityEngine.Vector3 endPoint;
    float startTime;
    public UnityEngine.Transform myTransform;
    UnityEngine.BoxCollider myCollider;
    int targetwaypoint;
    
    public waypoints()
    {
        this.duration = 1f;
    }
    
    // Use this for initialization
    public override void Start ()
    {
        // durationStep must come from the unmodified duration, and any inspector value for it is
        // overwritten here. With duration 1, durationStep is 0.01, and adding 40 steps makes each
        // leg take 1.4 seconds.
        durationStep = (duration / 100);
        duration += (durationStep * 40);
        startPoint = this.transform.position;
        startTime = UnityEngine.Time.time;
        if ((this.Waypoints.Length <= 0))
        {
            UnityEngine.Debug.Log("No waypoints found");
            this.enabled = false;
            return;
        }
        targetwaypoint = 0;
        endPoint = this.Waypoints[targetwaypoint].position;
    }
    
    // Update is called once per frame
    public override void Update ()
    {
        // A missing or destroyed target waypoint stops both movement and turning, and the target
        // does not advance.
        if (!this.Waypoints[targetwaypoint])
        {
            return;
        }
        myTransform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, UnityEngine.Quaternion.LookRotation(this.Waypoints[targetwaypoint].position - myTransform.position), (rotationSpeed * UnityEngine.Time.deltaTime));
        float t = ((UnityEngine.Time.time - startTime) / duration);
        // Vector3.Lerp clamps t to 1, so a late frame ends exactly on endPoint, and the next leg
        // starts from there.
        this.transform.position = UnityEngine.Vector3.Lerp(startPoint, endPoint, t);
        if (t >= 1)
        {
            startTime = UnityEngine.Time.time;
            ++targetwaypoint;
            targetwaypoint %= this.Waypoints.Length;
            startPoint = endPoint;
            endPoint = this.Waypoints[targetwaypoint].position;
        }
    }
    public override void Main()
    {
    }
}
