/*
 * Plays an opening camera view. Start disables the ChangCamers component on mCams and turns
 * nachcam on. When a collider tagged "cam" enters the trigger, it shows two objects and hides one.
 * It then gives camera control back to ChangCamers and turns nachcam off.
 */
using System;
using UnityEngine;

[Serializable]
public class nachalo1 : MonoBehaviour
{
	public Camera nachcam;

	public GameObject ShowOnCamTrigger;

	public GameObject HideOnCamTrigger;

	public GameObject ShowAlsoOnCamTrigger;

	public nachalo1()
	{
	}

	public virtual void Start()
	{
		((ChangCamers)GameObject.Find("mCams").GetComponent(typeof(ChangCamers))).enabled = false;
		nachcam.enabled = true;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "cam")
		{
			ShowOnCamTrigger.active = true;
			HideOnCamTrigger.active = false;
			ShowAlsoOnCamTrigger.active = true;
			((ChangCamers)GameObject.Find("mCams").GetComponent(typeof(ChangCamers))).enabled = true;
			nachcam.enabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
