/*
 * Looks up the bike container and the player_car Animator on Awake; Normal_State resets the
 * Animator's transition integer to 0.
 */
using UnityEngine;

[System.Serializable]
public class animation_call : MonoBehaviour {
	
	public GameObject bike_container;
	public Animator animator;
	
	public void Awake(){
	
	bike_container=GameObject.Find("Bikes_parent_container");
	animator=(Animator)GameObject.FindWithTag("player_car").GetComponent(typeof(Animator));
		
	}
	
	public void Normal_State(){
		print("transition");
		animator.SetInteger("transition", 0);
	}
}
