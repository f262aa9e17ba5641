/*
 * Casts a forward ray each frame from startPoint units ahead of the pivot and half a unit up, up
 * to sensorLength units long, logging the hit distance and drawing the ray in red.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class testRayCase : MonoBehaviour
{
	public float sensorLength;

	public float startPoint;

	public testRayCase()
	{
		this.sensorLength = 15f;
		this.startPoint = 1f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		RaycastHit hitInfo = default(RaycastHit);
		Vector3 origin = transform.position + transform.forward * startPoint;
		if (Physics.Raycast(new Vector3(origin.x, origin.y + 0.5f, origin.z), transform.forward, out hitInfo, sensorLength))
		{
			Debug.Log(hitInfo.distance);
		}
		Debug.DrawLine(new Vector3(origin.x, origin.y + 0.5f, origin.z), hitInfo.point, Color.red);
	}

	public virtual void Main()
	{
	}
}
