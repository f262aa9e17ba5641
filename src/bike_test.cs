/*
 * Moves this object ratio units along its own forward axis every frame, so its speed depends on
 * frame rate.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bike_test : MonoBehaviour
{
	public float ratio;

	public bike_test()
	{
	}

	public virtual void Update()
	{
		transform.Translate(Vector3.forward * ratio);
	}

	public virtual void Main()
	{
	}
}
