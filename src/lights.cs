/*
 * Starting two seconds after Start, toggles the attached light on and off every two seconds by
 * flipping @bool and copying it to the light.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class lights : MonoBehaviour
{
	public bool @bool;

	public lights()
	{
	}

	public virtual void Start()
	{
		InvokeRepeating("LightsOnOFF", 2f, 2f);
	}

	public virtual void Update()
	{
	}

	public virtual void LightsOnOFF()
	{
		@bool = !@bool;
		light.enabled = @bool;
	}

	public virtual void Main()
	{
	}
}
