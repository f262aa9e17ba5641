/*
 * Slides this object along world x on a ten-second cycle: toward -x while en_move is set for the
 * first five seconds, then back toward +x until ten, when en_move is forced on and the timer
 * restarts.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class rightZombieRoadInstant : MonoBehaviour
{
	public float tame_move;

	public bool en_move;

	public bool en_spawn;

	public float speed;

	public rightZombieRoadInstant()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		tame_move += Time.deltaTime;
		if (en_move)
		{
			transform.position = transform.position - Vector3.right * Time.deltaTime * speed;
		}
		if (tame_move > 5)
		{
			en_move = false;
			transform.position = transform.position + Vector3.right * Time.deltaTime * speed;
			if (tame_move > 10)
			{
				en_move = true;
				tame_move = 0f;
			}
		}
		if (en_spawn)
		{
			// Pushes one unit of z per frame, independent of deltaTime.
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 1);
		}
	}

	public virtual void Main()
	{
	}
}
