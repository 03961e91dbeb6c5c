/// <summary>
/// Plays TriggerSound and vibrates the device each time a collider tagged some enters this object's
/// trigger.
/// </summary>
[System.Serializable]
public class Stalknoupal1 : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip TriggerSound;
    public override void OnTriggerEnter(UnityEngine.Collider other)
    {
        if ((other.tag == "some"))
        {
            this.audio.PlayOneShot(this.TriggerSound);
            UnityEngine.iPhoneUtils.Vibrate();
        }
    }
    public override void Main()
    {
    }
}
