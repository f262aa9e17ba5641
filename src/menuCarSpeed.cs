using System;
using UnityEngine;

/// <summary>
/// Moves a menu car forward at a constant speed and spins its wheels.
/// </summary>
[Serializable]
public class menuCarSpeed : MonoBehaviour
{
	public Rigidbody rb;

	public float speed;

	public Transform[] Wheel_transform;

	public menuCarSpeed()
	{
		speed = 5f;
	}

	public virtual void Start()
	{
		rb = GetComponent<Rigidbody>();
	}

	public virtual void Update()
	{
		// Does nothing while paused, so the car does not keep moving when timeScale is 0.
		if (Time.timeScale != 0f)
		{
			rb.velocity = transform.forward * speed;
			foreach (Transform wheel_transform in Wheel_transform)
			{
				// Spins speed degrees per frame, not scaled by deltaTime, so the wheel speed follows
				// the frame rate.
				wheel_transform.Rotate(Vector3.right * speed);
			}
		}
	}
}
