/*
 * Works like konec, with one more swap. On a "fir" trigger it hides loma and reveals learn, which
 * Start has hidden. It also enables the konec camera, disables mCams, Controles and the firetruck,
 * and zeroes MycarControl.moshe.
 */
using System;
using UnityEngine;

[Serializable]
public class konec1 : MonoBehaviour
{
	public Camera konec;

	public GameObject wat;

	public GameObject learn;

	public GameObject loma;

	public GameObject gos;

	public konec1()
	{
	}

	public virtual void Start()
	{
		konec.enabled = false;
		learn.active = false;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "fir")
		{
			loma.active = false;
			learn.active = true;
			wat.active = true;
			((AudioSource)GameObject.Find("firetruck").GetComponent(typeof(AudioSource))).enabled = false;
			MycarControl.moshe = 0;
			konec.enabled = true;
			GameObject.Find("mCams").active = false;
			GameObject.Find("Controles").active = false;
			// The firetruck must still be active when it is found here, since GameObject.Find
			// skips inactive objects.
			gos = GameObject.Find("firetruck");
			gos.active = false;
		}
	}

	public virtual void Main()
	{
	}
}
