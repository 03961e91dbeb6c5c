using UnityEngine;

[System.Serializable]
public class ChangCamers : MonoBehaviour
{
    public Camera[] cameras;
    int current;

    /// <summary>
    /// While this is enabled, each press of Fire1 shows the next camera and hides the others.
    /// </summary>
    public override void Update()
    {
        if (!Input.GetButtonDown("Fire1"))
            return;
        current = (current + 1) % cameras.Length;
        for (int i = 0; i < cameras.Length; i++)
            cameras[i].enabled = i == current;
    }
}
