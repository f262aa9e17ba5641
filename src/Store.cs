/*
 * Store menu that plays or stops its audio from the saved sound setting and draws two scaled
 * option buttons. Each button records a Game_mode of 1 or 2 and opens the traffic mode scene. Back
 * and Escape go to the scene chosen by the saved Route value.
 */
using UnityEngine;

[System.Serializable]
public class Store : MonoBehaviour {
	
	public int Store_choice;
	public GUIStyle PowerUps;
	public GUIStyle CarSelection;
	public GUIStyle Back;
	public GUIStyle Play;
	public Texture Store_Menu;
	public int x;
	public int y;
	
	public void Start () {
		if(PlayerPrefs.GetInt("Sound_state")==0)
			audio.Play();
		else
			audio.Stop();
	}
	
	public void Update () {
		QuitGame();
	}
	
	public void OnGUI(){
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(Screen.width/1280.0f, Screen.height/800.0f, 1));
		
		GUI.DrawTexture(new Rect(-2, 80, 485, 110),Store_Menu);
		
		
		if(GUI.Button(new Rect(0,214, 1280,172), "", PowerUps)){
		
			
		Application.LoadLevel("game_TrafficMode");
		PlayerPrefs.SetInt("Game_mode",1);
		
		}	
		
		
		if(GUI.Button(new Rect(0,414, 1280,172), "", CarSelection)){
			
		Application.LoadLevel("game_TrafficMode");
		PlayerPrefs.SetInt("Game_mode",2);
		
		}
		
		// Only Route values 1 and 2 navigate; any other value, including the default 0 when the
		// key is unset, leaves the player on this screen.
		if(GUI.Button(new Rect(62, 686, 237,88), "",Back))
			if(PlayerPrefs.GetInt("Route")==1)
				Application.LoadLevel("game_menu_scene");
			else if(PlayerPrefs.GetInt("Route")==2)
				Application.LoadLevel("game_BikeSelection");
	}
	
	public void QuitGame(){
	    	if (Input.GetKeyDown(KeyCode.Escape)){
				if(PlayerPrefs.GetInt("Route")==1)
				Application.LoadLevel("game_menu_scene");
			else if(PlayerPrefs.GetInt("Route")==2)
				Application.LoadLevel("game_BikeSelection");
		}
	}
}
