/*
 * Moves this object back and forth along world x on a ten-second timer, and jumps it 100 units
 * ahead on z whenever a forward ray meets an object tagged RightBox.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class leftZombieRoadInstant : MonoBehaviour
{
	/// <summary>
	/// Length in units of the ray cast by Sensor; startPoint is how far ahead of the pivot that ray
	/// begins.
	/// </summary>
	public float sensorLength;

	public float startPoint;

	public float tame_move;

	public bool en_move;

	public bool en_spawn;

	public float speed;

	public leftZombieRoadInstant()
	{
		this.sensorLength = 10f;
		this.startPoint = 0.2f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Sensor runs before the movement, so a RightBox jump and this frame's x step both apply.
		Sensor();
		// tame_move counts seconds: up to 5 the object moves toward +x when en_move is set, from 5
		// to 10 it steps toward -x every frame, and past 10 en_move is switched on and the count
		// restarts.
		tame_move += Time.deltaTime;
		if (en_move)
		{
			transform.position = transform.position + Vector3.right * Time.deltaTime * speed;
		}
		if (tame_move > 5)
		{
			en_move = false;
			transform.position = transform.position - Vector3.right * Time.deltaTime * speed;
			if (tame_move > 10)
			{
				en_move = true;
				tame_move = 0f;
			}
		}
		if (en_spawn)
		{
			// Adds one unit of z per frame while en_spawn is set, so this push depends on frame
			// rate.
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 1);
		}
	}

	public virtual void Sensor()
	{
		RaycastHit hitInfo = default(RaycastHit);
		Vector3 origin = transform.position + transform.forward * startPoint;
		if (Physics.Raycast(origin, transform.forward, out hitInfo, sensorLength) && hitInfo.transform.tag == "RightBox")
		{
			Vector3 position = transform.position;
			// The jump repeats on every frame in which the ray still hits RightBox.
			position.z = transform.position.z + 100;
			transform.position = position;
		}
		// On a miss hitInfo keeps its default value, so the line ends at its default point.
		Debug.DrawLine(origin, hitInfo.point, Color.red);
	}

	public virtual void Main()
	{
	}
}
