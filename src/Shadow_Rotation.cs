/*
 * An empty MonoBehaviour whose constructor and Main have no body.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Shadow_Rotation : MonoBehaviour
{
	public Shadow_Rotation()
	{
	}

	public virtual void Main()
	{
	}
}
