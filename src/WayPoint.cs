/*
 * Removes only this component at start, leaving its GameObject and transform.
 */
using UnityEngine;

[System.Serializable]
public class WayPoint : MonoBehaviour
{
    public virtual void Start()
    {
        Object.Destroy(this);
    }
}
