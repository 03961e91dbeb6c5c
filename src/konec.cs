/*
 * Ends play when a collider tagged "fir" enters the trigger. It shows wat, silences and hides the
 * firetruck object, sets MycarControl.moshe to zero, and swaps the mCams and Controles objects for
 * CameraView, which Start keeps off until then.
 */
using System;
using UnityEngine;

[Serializable]
public class konec : MonoBehaviour
{
	public Camera CameraView;

	public GameObject wat;

	public GameObject gos;

	public konec()
	{
	}

	public virtual void Start()
	{
		CameraView.enabled = false;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "fir")
		{
			wat.active = true;
			((AudioSource)GameObject.Find("firetruck").GetComponent(typeof(AudioSource))).enabled = false;
			MycarControl.moshe = 0;
			CameraView.enabled = true;
			GameObject.Find("mCams").active = false;
			GameObject.Find("Controles").active = false;
			// The firetruck is found before it is deactivated, because GameObject.Find returns
			// only active objects.
			gos = GameObject.Find("firetruck");
			gos.active = false;
		}
	}

	public virtual void Main()
	{
	}
}
