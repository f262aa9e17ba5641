using UnityEngine;

/// <summary>
/// Ride and crash camera: setTarget follows the bike, setTarget_rag the thrown rider (the rider
/// body that the ragdoll clone's impulse throws). Each frame it keeps the offset it had from its
/// target when the target was set, and looks at it.
/// </summary>
[System.Serializable]
public class camera_Follow : MonoBehaviour {
	
	public Transform target;
	public Vector3 offset;
	
	public void setTarget(){
		Follow(GameObject.Find("Bikes_parent_container").transform);
	}
	
	public void setTarget_rag(){
		bike_Control bike_Script = GameObject.Find("Bikes_parent_container").GetComponent<bike_Control>();
		Follow(bike_Script.Rag_clone.GetComponent<impulse>().rg.transform);
	}
	
	public void Follow(Transform newTarget){
		target = newTarget;
		offset = transform.position - target.position;
	}
	
	public void LateUpdate(){
		if(target == null) return;
		transform.position = target.position + offset;
		transform.LookAt(target);
	}
}
