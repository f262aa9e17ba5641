/*
 * Each frame logs how many characters i has as text, after adding one to i and clearing such
 * whenever that flag is set.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Test : MonoBehaviour
{
	public int i;

	public bool such;

	public Test()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (such)
		{
			i += 1;
			such = false;
		}
		Debug.Log(i.ToString().Length);
	}

	public virtual void Main()
	{
	}
}
