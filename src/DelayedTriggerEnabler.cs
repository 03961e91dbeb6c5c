/// <summary>
/// After a one-second wait at start, switches this object's collider into a trigger.
/// </summary>
[System.Serializable]
public class DelayedTriggerEnabler : UnityEngine.MonoBehaviour
{
    public new System.Collections.IEnumerator Start()
    {
        yield return new UnityEngine.WaitForSeconds(1.0f);
        this.collider.isTrigger = true;
    }
    public override void Main()
    {
    }
}
