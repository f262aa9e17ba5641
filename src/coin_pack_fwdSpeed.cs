/*
 * Each frame sets the Rigidbody's velocity to its forward direction times minSpeed, so it moves
 * straight ahead at constant speed.
 */
using UnityEngine;

[System.Serializable]
public class coin_pack_fwdSpeed : MonoBehaviour
{

	public Rigidbody rb;
	public float minSpeed;


	public void Start ()
	{
		rb = GetComponent<Rigidbody>();
	}
	
	public void Update ()
	{
		rb.velocity  = transform.forward * minSpeed;
	}
	
	public	 void Main(){}
	//class	 END
}
