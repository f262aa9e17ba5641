/*
 * Tracks the current score i and a best score saved in PlayerPrefs under "highscore", and draws
 * both at fixed spots on a 1280 by 800 reference layout. Update reloads the saved best every frame
 * and writes i over it once i is higher.
 */
using UnityEngine;

[System.Serializable]
public class ScoreCount : MonoBehaviour
{

	public Texture scoreTexture;
	public Texture highScoreTexture;
	public int i;
	public int k;
	public int oldHighscore;
	public GUIStyle scores;
	public GUIStyle highScores;
	public int width = 1280, height = 800, pos_x = 200, pos_y = 200;
	
	public void Start ()
	{
	}
	
	public void Update ()
	{
		oldHighscore = PlayerPrefs.GetInt("highscore", 0);
		
		if(i > oldHighscore)
		{
			oldHighscore = i;
			PlayerPrefs.SetInt("highscore",oldHighscore);
		}
	}
	
	public void OnGUI ()
	{
		AutoResize(width, height);
		
		GUI.DrawTexture(new Rect(1066,9,211,98),scoreTexture);
		GUI.DrawTexture(new Rect(1066,121,211,98),highScoreTexture);
		
		GUI.Label(new Rect(1170, 55, 100, 100), i.ToString(),scores);
		GUI.Label(new Rect(1157, 166, 100, 100), oldHighscore.ToString(),highScores);
	}
	
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		// On a 1920 by 1200 screen the ratio is 1.5 on both axes, so the texture placed at x 1066
		// is drawn at 1599.
		Vector2 ratio = new Vector2(Screen.width/(float) screenWidth, Screen.height/(float) screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x, ratio.y, 1));
	}
	
	public void Score ()
	{
		i = i + 1;
	}
	
	public void Main ()
	{
	}
}
