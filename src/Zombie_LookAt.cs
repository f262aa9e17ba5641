/*
 * Turns this object each frame to face the transform named LeftHandZombie, keeping only its
 * rotation about the vertical axis.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Zombie_LookAt : MonoBehaviour
{
	public Transform look;

	public Zombie_LookAt()
	{
	}

	public virtual void Start()
	{
		// The target is resolved once, in Start, by object name.
		look = (Transform)GameObject.Find("LeftHandZombie").GetComponent(typeof(Transform));
	}

	public virtual void Update()
	{
		transform.LookAt(look);
		Vector3 eulerAngles = transform.eulerAngles;
		// Zeroing x and then z leaves only yaw, so the object stays upright even when the target
		// is higher or lower.
		eulerAngles.x = 0;
		transform.eulerAngles = eulerAngles;
		eulerAngles = transform.eulerAngles;
		eulerAngles.z = 0;
		transform.eulerAngles = eulerAngles;
	}

	public virtual void Main()
	{
	}
}
