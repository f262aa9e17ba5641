/*
 * Each click on this object's collider alternately stops and replays the linked animation, and
 * returns the new state.
 */
using UnityEngine;

[System.Serializable]
public class BL_StopCAM : MonoBehaviour
{
	
	public bool myCheck = true;
	public Animation camAnim;
	
	
	public bool OnMouseDown ()
	{
		if (myCheck == true)
		{
			camAnim.animation.Stop();
			myCheck = false;
		}
		else if (myCheck == false)
		{
			camAnim.animation.Play();
			myCheck = true;
		}
		
		return myCheck;
	}
	
	public void Main ()
	{
	}
}
