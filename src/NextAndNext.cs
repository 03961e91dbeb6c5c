/// <summary>
/// Advances a course section by section as this object enters trigger colliders tagged way1 to
/// way12, and ends the level on a collider tagged Finish. Road segments and marker objects form a
/// chain in which each way tag activates the next piece and hides the one just passed. Each way tag
/// also sets arrow.stage to the next stage number. Reaching Finish hides the arrow, freezes game
/// time, switches off the fmycats audio and the ChangCamers component on mCams, and spawns the
/// bullet and levelSuccess objects. Stalknoupal's failure check requires ChangCamers to be enabled,
/// so disabling it here keeps later contacts tagged some from failing the level.
/// </summary>
[System.Serializable]
public class NextAndNext : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Only the pair of segments named by the entered tag is changed. Any segment active at scene
    /// start therefore stays active until its own way tag is reached.
    /// </summary>
    public UnityEngine.GameObject RoadSegment1;
    public UnityEngine.GameObject RoadSegment2;
    public UnityEngine.GameObject RoadSegment3;
    public UnityEngine.GameObject RoadSegment4;
    public UnityEngine.GameObject RoadSegment5;
    public UnityEngine.GameObject RoadSegment6;
    public UnityEngine.GameObject RoadSegment7;
    public UnityEngine.GameObject RoadSegment8;
    public UnityEngine.GameObject RoadSegment9;
    public UnityEngine.GameObject RoadSegment10;
    public UnityEngine.GameObject RoadSegment11;
    public UnityEngine.GameObject car;
    public UnityEngine.GameObject RoadSegment12;
    /// <summary>
    /// Markers yelway2 to yelway12. For N up to 10, entering wayN activates the marker numbered N+2
    /// and hides the one numbered N+1. For example, way1 shows yelway3 and hides yelway2.
    /// </summary>
    public UnityEngine.GameObject yelway2;
    public UnityEngine.GameObject yelway3;
    public UnityEngine.GameObject yelway4;
    public UnityEngine.GameObject yelway5;
    public UnityEngine.GameObject yelway6;
    public UnityEngine.GameObject yelway7;
    public UnityEngine.GameObject yelway8;
    public UnityEngine.GameObject yelway9;
    public UnityEngine.GameObject yelway10;
    public UnityEngine.GameObject yelway11;
    public UnityEngine.GameObject yelway12;
    public UnityEngine.GameObject finish;
    /// <summary>
    /// Spawned on every Finish contact, using the prefab's own position and rotation.
    /// </summary>
    public UnityEngine.Transform levelSuccess;
    public UnityEngine.Rigidbody bullet;
    /// <summary>
    /// Supplies the position and rotation of the bullet spawned at Finish.
    /// </summary>
    public UnityEngine.Transform startPoint;
    public UnityEngine.GameObject arrowe;
    
    /// <summary>
    /// Only one waypoint block applies per contact, because each waypoint block returns once its
    /// tag matches. Entering wayN shows segment N+1 and its marker, hides segment N and its marker,
    /// and sets arrow.stage to N+1.
    /// </summary>
    public override void OnTriggerEnter(UnityEngine.Collider other)
    {
        if ((other.tag == "way1"))
        {
            arrow.stage = 2;
            this.RoadSegment2.active = true;
            this.RoadSegment1.active = false;
            this.yelway3.active = true;
            this.yelway2.active = false;
            return;
        }
        if ((other.tag == "way2"))
        {
            arrow.stage = 3;
            this.RoadSegment3.active = true;
            this.RoadSegment2.active = false;
            this.yelway4.active = true;
            this.yelway3.active = false;
            return;
        }
        if ((other.tag == "way3"))
        {
            arrow.stage = 4;
            this.RoadSegment4.active = true;
            this.RoadSegment3.active = false;
            this.yelway5.active = true;
            this.yelway4.active = false;
            return;
        }
        if ((other.tag == "way4"))
        {
            arrow.stage = 5;
            this.RoadSegment5.active = true;
            this.RoadSegment4.active = false;
            this.yelway6.active = true;
            this.yelway5.active = false;
            return;
        }
        if ((other.tag == "way5"))
        {
            arrow.stage = 6;
            this.RoadSegment6.active = true;
            this.RoadSegment5.active = false;
            this.yelway7.active = true;
            this.yelway6.active = false;
            return;
        }
        if ((other.tag == "way6"))
        {
            arrow.stage = 7;
            this.RoadSegment7.active = true;
            this.RoadSegment6.active = false;
            this.yelway8.active = true;
            this.yelway7.active = false;
            return;
        }
        if ((other.tag == "way7"))
        {
            arrow.stage = 8;
            this.RoadSegment8.active = true;
            this.RoadSegment7.active = false;
            this.yelway9.active = true;
            this.yelway8.active = false;
            return;
        }
        if ((other.tag == "way8"))
        {
            arrow.stage = 9;
            this.RoadSegment9.active = true;
            this.RoadSegment8.active = false;
            this.yelway10.active = true;
            this.yelway9.active = false;
            return;
        }
        if ((other.tag == "way9"))
        {
            arrow.stage = 10;
            this.RoadSegment10.active = true;
            this.RoadSegment9.active = false;
            this.yelway11.active = true;
            this.yelway10.active = false;
            return;
        }
        if ((other.tag == "way10"))
        {
            arrow.stage = 11;
            this.RoadSegment11.active = true;
            this.RoadSegment10.active = false;
            this.yelway12.active = true;
            this.yelway11.active = false;
            return;
        }
        // way11 has no next marker to show: it activates RoadSegment12 and only hides yelway12.
        if ((other.tag == "way11"))
        {
            arrow.stage = 12;
            this.RoadSegment12.active = true;
            this.RoadSegment11.active = false;
            this.yelway12.active = false;
            return;
        }
        // This block has no return, but the Finish check below cannot match the same tag. So way12
        // only reveals the finish object and hides RoadSegment12.
        if ((other.tag == "way12"))
        {
            arrow.stage = 13;
            this.finish.active = true;
            this.RoadSegment12.active = false;
        }
        if ((other.tag == "Finish"))
        {
            this.arrowe.active = false;
            // With timeScale at 0, scaled time stops, which also freezes the JsonBaner rotation
            // and any movement driven by Time.deltaTime. Nothing here sets it back.
            UnityEngine.Time.timeScale = 0;
            ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("fmycats").GetComponent(typeof(UnityEngine.AudioSource))).enabled = false;
            ((ChangCamers)UnityEngine.GameObject.Find("mCams").GetComponent(typeof(ChangCamers))).enabled = false;
            // Spawning happens only after both GameObject.Find lookups above return an object.
            // Find matches only active objects by name, so a missing fmycats or mCams throws
            // before bullet and levelSuccess appear.
            UnityEngine.Object.Instantiate(this.bullet, this.startPoint.position, this.startPoint.rotation);
            UnityEngine.Object.Instantiate(this.levelSuccess);
        }
    }
    public override void Main()
    {
    }
}
