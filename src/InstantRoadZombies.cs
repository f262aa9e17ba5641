/*
 * Spawns one zombie at the left or right spawn point whenever the matching flag is set. Start
 * finds both spawn points by name and the player by tag, so those objects must exist in the scene
 * or the lookups fail. Update clears each flag right after spawning, so each time a flag is set it
 * yields exactly one clone.
 */
using UnityEngine;

[System.Serializable]
public class InstantRoadZombies : MonoBehaviour
{
	public Transform spawnLeft;
	public Transform spawnRight;
	public Transform player;
	public GameObject leftZombie;
	public GameObject rightZombie;
	public bool en_leftZombie;
	public bool en_rightZombie;
	public float x;
	public float y;
	
	
	
	
	public void Start ()
	{
		spawnLeft = (Transform) GameObject.Find("leftZomieInstant").GetComponent(typeof(Transform));
		spawnRight = (Transform) GameObject.Find("rightZomieInstant").GetComponent(typeof(Transform));
		player = (Transform) GameObject.FindWithTag("Player").GetComponent(typeof(Transform));
	}
	
	public void Update ()
	{
		if(en_leftZombie){
			// Each spawn clones the prefab; the copy is not stored, so it may be destroyed in play.
			Instantiate(leftZombie, new Vector3(spawnLeft.transform.position.x, spawnLeft.transform.position.y, spawnLeft.transform.position.z), Quaternion.EulerAngles(0, x, 0));
			en_leftZombie = false;
		}
		
		if(en_rightZombie){
			// The value y sets the clone's turn about the vertical axis, and
			// Quaternion.EulerAngles reads it in radians.
			Instantiate(rightZombie, new Vector3(spawnRight.transform.position.x, spawnRight.transform.position.y, spawnRight.transform.position.z), Quaternion.EulerAngles(0, y, 0));
			en_rightZombie = false;
		}
		
	}
	
	public void Main ()
	{
	}
}
