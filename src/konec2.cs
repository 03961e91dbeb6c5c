/*
 * On start it finds the object named arrow_pointer, stores it in gos and hides it.
 */
using System;
using UnityEngine;

[Serializable]
public class konec2 : MonoBehaviour
{
	public GameObject gos;

	public konec2()
	{
	}

	public virtual void Start()
	{
		gos = GameObject.Find("arrow_pointer");
		gos.active = false;
	}

	public virtual void Main()
	{
	}
}
