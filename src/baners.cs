/// <summary>
/// Opens fixed links when the object is clicked. Each EnableLink flag set in the inspector turns on
/// one link, and OnMouseUp opens every link that is turned on.
/// </summary>
[System.Serializable]
public class baners : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The flags are independent. With two set, a single click opens two links one after the other;
    /// with none set, a click does nothing.
    /// </summary>
    public bool EnableLink1;
    public bool EnableLink2;
    public bool EnableLink3;
    public bool EnableLink4;
    public bool EnableLink5;
    public bool EnableLink6;
    public bool EnableLink7;
    public bool EnableLink8;
    public bool EnableLink9;
    
    public override void OnMouseEnter()
    {
    }
    public override void OnMouseExit()
    {
    }
    /// <summary>
    /// Unity calls OnMouseUp when the mouse button is released after being pressed over this
    /// object's collider, so the object needs a collider to respond.
    /// </summary>
    public override void OnMouseUp()
    {
        if (this.EnableLink1)
        {
            UnityEngine.Application.OpenURL("https://store.example/details?id=example.app1");
        }
        if (this.EnableLink2)
        {
            UnityEngine.Application.OpenURL("https://store.example/details?id=example.app2");
        }
        if (this.EnableLink3)
        {
            UnityEngine.Application.OpenURL("https://store.example/details?id=example.app3");
        }
        if (this.EnableLink4)
        {
            UnityEngine.Application.OpenURL("https://store.example/details?id=example.app4");
        }
        if (this.EnableLink5)
        {
            UnityEngine.Application.OpenURL("https://store.example/details?id=example.app5");
        }
        if (this.EnableLink6)
        {
            UnityEngine.Application.OpenURL("https://store.example/details?id=example.app6");
        }
        if (this.EnableLink7)
        {
            UnityEngine.Application.OpenURL("https://store.example/details?id=example.app7");
        }
        if (this.EnableLink8)
        {
            UnityEngine.Application.OpenURL("https://store.example/details?id=example.app8");
        }
        if (this.EnableLink9)
        {
            UnityEngine.Application.OpenURL("https://store.example/details?id=example.app9");
        }
    }
    public override void Main()
    {
    }
}
