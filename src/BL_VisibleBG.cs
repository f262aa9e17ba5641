/*
 * Each click on this object's collider alternately hides and shows BG and its children, and
 * returns the new state.
 */
using UnityEngine;

[System.Serializable]
public class BL_VisibleBG : MonoBehaviour
{
	public bool myCheck = true;
	public GameObject BG;
	
	public bool OnMouseDown ()
	{
		if (myCheck == true)
		{
			BG.SetActiveRecursively(false);
			myCheck = false;
		}
		else if (myCheck == false)
		{
			BG.SetActiveRecursively(true);
			myCheck = true;
		}
		
		return myCheck;
	}
	
	public void Main ()
	{
	}
}
