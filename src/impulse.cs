/*
 * Pushes this object's two rigidbodies away on spawn, with impulses built from the crash velocity
 * stored on the bike's bike_Control.
 */
using System;
using UnityEngine;

[Serializable]
public class impulse : MonoBehaviour
{
	public GameObject bike_container;

	public bike_Control bike_Script;

	public Rigidbody rg;

	public Rigidbody bike;

	public float Bike_force;

	public float Rider_force;

	public float timer_;

	public impulse()
	{
		timer_ = 1f;
	}

	public virtual void Start()
	{
		timer_ = 4f;
		bike_container = GameObject.Find("Bikes_parent_container");
		bike_Script = bike_container.GetComponent<bike_Control>();
		Debug.Log("Speed" + bike_Script.velocity_crash);
		// rg gets four times the crash velocity and bike twice it, each as a single impulse.
		rg.AddForce(bike_Script.velocity_crash * 4f, ForceMode.Impulse);
		bike.AddForce(bike_Script.velocity_crash * 2f, ForceMode.Impulse);
	}

	public virtual void Update()
	{
	}
}
