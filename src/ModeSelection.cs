/*
 * Menu screen for choosing a traffic mode. It starts or stops its audio from the saved sound
 * setting, draws a scaled title and two mode buttons, stores the chosen mode (1 or 2) in player
 * prefs before loading the gameplay scene, and returns to the mode menu through Back or Escape.
 */
using UnityEngine;

[System.Serializable]
public class ModeSelection : MonoBehaviour {
	
	public int mode_choice;
	public GUIStyle one_way;
	public GUIStyle two_way;
	public GUIStyle Back;
	public Texture Select_mode;
	public int x;
	public int y;
	
	public void Start () {
		// A Sound_state of 0, which is also what GetInt returns when the key was never saved,
		// means sound is on.
		if(PlayerPrefs.GetInt("Sound_state")==0)
			audio.Play();
		else
			audio.Stop();
	}
	
	public void Update () {
		QuitGame();
	}
	
	public void OnGUI(){
		// Lays out the GUI on a 1280x800 virtual canvas; on a 1920x1200 screen each axis is scaled
		// by 1.5.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(Screen.width/1280.0f, Screen.height/800.0f, 1));
		GUI.DrawTexture(new Rect(-9, 99, 510, 102),Select_mode);
		
		if(GUI.Button(new Rect(173,254, 355,352), "", one_way)){
				mode_choice=1;
				PlayerPrefs.SetInt("Traffic_mode",mode_choice);
				Application.LoadLevel("gameplay_1way");
		}	
		
		
		if(GUI.Button(new Rect(753,254, 355,352), "", two_way)){
				mode_choice=2;
				PlayerPrefs.SetInt("Traffic_mode",mode_choice);
				Application.LoadLevel("gameplay_1way");
		}
		
		if(GUI.Button(new Rect(62, 686, 237,88), "",Back))
			Application.LoadLevel("game_Mode");
	}
	
	public void QuitGame(){
	    	if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("game_Mode");
		}
	}
}
