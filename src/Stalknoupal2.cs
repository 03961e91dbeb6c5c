/*
 * Turns on an assigned object when a collider tagged "dom" enters this trigger; nothing here turns
 * it off again.
 */
using System;
using UnityEngine;

[Serializable]
public class Stalknoupal2 : MonoBehaviour
{
	public GameObject ActivatedObject;

	public Stalknoupal2()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "dom")
		{
			ActivatedObject.active = true;
		}
	}

	public virtual void Main()
	{
	}
}
