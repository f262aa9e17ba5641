using UnityEngine;

[System.Serializable]
public class RotateObj : MonoBehaviour
{
	private float baseAngle = 0.0f;
	
	
	public void OnMouseDown ()
	{
		
		Vector3 targetDir = Camera.main.WorldToScreenPoint(transform.position);
		targetDir = Input.mousePosition - targetDir;
		// The offset stores how far the cursor angle leads the object's right axis at the moment
		// of the click.
		baseAngle = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg;
		baseAngle -= Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;
		
	}
	
	public void OnMouseDrag ()
	{
		
		Vector3 targetDir = Camera.main.WorldToScreenPoint(transform.position);
		targetDir = Input.mousePosition - targetDir;
		// Subtracting the stored offset keeps the object from jumping when dragging starts; it
		// turns about the screen-facing z axis.
		float rawValue = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg - baseAngle;
		transform.rotation = Quaternion.AngleAxis(rawValue, Vector3.forward);
		
	}
	
	public void Main ()
	{
	}
}
