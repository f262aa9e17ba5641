/*
 * Drives the main menu: draws the title screen and buttons in a 1280x800 layout, toggles sound,
 * opens store links, and runs a rewarded-video coin offer and a quit dialog. Update uses the
 * static isEarnCount to choose between the earn button and its used-up variant, and times out the
 * ad messages. VideoAddReward credits a reward, AdNotAv shows the no-ad message and ResetCount
 * restores the offer.
 */
using System;
using UnityEngine;

[Serializable]
public class menuGUI_Control : MonoBehaviour
{
	public GameObject ad_banner;

	public GameObject ad_inter;

	public Texture quit_gui;

	public Texture tittle;

	public Texture AdMessage;

	public bool en_adMessage;

	public float timeCheckNotTouch;

	public bool en_adNot;

	public Texture AdMessageNOT;

	public GUIStyle PlayBtn;

	public GUIStyle Store;

	public GUIStyle moregames;

	public GUIStyle sound_ON;

	public GUIStyle sound_OFF;

	public GUIStyle help;

	public GUIStyle rate;

	public GUIStyle yes;

	public GUIStyle no;

	public GUIStyle earn_coins;

	public GUIStyle Hoverearn_coins;

	public Vector2 ratio;

	public GameObject cam;

	public GameObject carSelect;

	public bool isMenu;

	public bool isSelect;

	public bool isquit;

	public bool isEarnCoin;

	public bool en_hoverEarn_Coin;

	public bool en_NoAdMessage;

	public float Reward;

	/// <summary>
	/// Static, so the count is shared by all instances and kept across scene loads for the session,
	/// but it is not saved.
	/// </summary>
	[NonSerialized]
	public static int isEarnCount;

	public int timerCheck;

	public bool isHelp;

	public bool isPlay_Help;

	public bool isShop_Help;

	public GUIStyle Back;

	public Texture Help_Background;

	public GUIStyle label_Help;

	public GUIStyle label_Quit;

	public Texture playHelp;

	public Texture shopHelp;

	public int x;

	public int y;

	public virtual void Start()
	{
		// Resets timeScale, which a paused or frozen game scene may have left at 0.
		Time.timeScale = 1f;
		if (PlayerPrefs.GetInt("Sound_state") == 0)
		{
			audio.Play();
		}
		else
		{
			audio.Stop();
		}
		Debug.Log(PlayerPrefs.GetInt("Sound_state"));
		Debug.Log("ad_ads");
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			isquit = true;
		}
		if (isEarnCount == 0)
		{
			isEarnCoin = true;
		}
		// After three rewards the earn button gives way to one that only shows AdMessage; at 1 or
		// 2 the flags keep their last values.
		if (isEarnCount >= 3)
		{
			isEarnCoin = false;
			en_hoverEarn_Coin = true;
		}
		if (en_adMessage || en_adNot)
		{
			// Uses unscaled time, so a message closes after 2.5 s or on a tap even while timeScale
			// is 0.
			timeCheckNotTouch += Time.unscaledDeltaTime;
			if (Input.GetMouseButtonDown(0) || timeCheckNotTouch > 2.5f)
			{
				timeCheckNotTouch = 0f;
				en_adMessage = false;
				en_adNot = false;
			}
		}
		// This message stays until a tap and has no timeout.
		if (en_NoAdMessage && Input.GetMouseButtonDown(0))
		{
			en_NoAdMessage = false;
		}
	}

	public virtual void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 800f, 1f));
		GUI.DrawTexture(new Rect(0f, 0f, 1280f, 800f), tittle);
		// isquit blocks only these three buttons; the sound, rate and earn buttons still respond
		// behind the quit dialog.
		if (GUI.Button(new Rect(776f, 681f, 329f, 98f), string.Empty, Store) && !isquit)
		{
			Application.LoadLevel("game_BikeSelection");
		}
		if (GUI.Button(new Rect(916f, 571f, 329f, 98f), string.Empty, PlayBtn) && !isquit)
		{
			Application.LoadLevel("game_Mode");
			PlayerPrefs.SetInt("Route", 1);
			print(PlayerPrefs.GetInt("Route"));
		}
		if (GUI.Button(new Rect(176f, 681f, 329f, 98f), string.Empty, moregames) && !isquit)
		{
			Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
		}
		// Sound_state 0 means on; the toggle writes the other value and starts or stops this
		// object's AudioSource.
		if (PlayerPrefs.GetInt("Sound_state") == 0)
		{
			if (GUI.Button(new Rect(-3f, 446f, 236f, 68f), string.Empty, sound_ON))
			{
				PlayerPrefs.SetInt("Sound_state", 1);
				audio.Stop();
			}
		}
		else if (PlayerPrefs.GetInt("Sound_state") == 1 && GUI.Button(new Rect(-3f, 446f, 236f, 68f), string.Empty, sound_OFF))
		{
			PlayerPrefs.SetInt("Sound_state", 0);
			audio.Play();
		}
		if (GUI.Button(new Rect(-3f, 366f, 236f, 68f), string.Empty, rate))
		{
			Application.OpenURL("market://details?id=YOUR_APP_ID");
		}
		if (isEarnCoin)
		{
			if (GUI.Button(new Rect(36f, 568f, 329f, 105f), string.Empty, earn_coins) && isEarnCount <= 3)
			{
				GameObject.FindGameObjectWithTag("UrewardMenu").SendMessage("IncentiveADS");
				// Stores the count as it stands at the click; within this class only
				// VideoAddReward increments it.
				PlayerPrefs.SetInt("IsEarned", isEarnCount);
				Debug.Log("Earn_Count" + isEarnCount);
				print("earn coins button pressed");
			}
		}
		else if (en_hoverEarn_Coin && GUI.Button(new Rect(26f, 534f, 329f, 105f), string.Empty, Hoverearn_coins))
		{
			en_NoAdMessage = true;
		}
		if (en_NoAdMessage)
		{
			GUI.DrawTexture(new Rect(293f, 500f, 908f, 184f), AdMessage);
		}
		if (en_adNot)
		{
			GUI.DrawTexture(new Rect(293f, 500f, 770f, 176f), AdMessageNOT);
		}
		QuitGame();
	}

	public virtual void AdNotAv()
	{
		en_adNot = true;
	}

	public virtual void VideoAddReward()
	{
		// Adds 200 to the saved cash, so 350 becomes 550; the sum passes through a float before it
		// is stored back as an int.
		Reward = PlayerPrefs.GetInt("Cash_In_Hand") + 200;
		PlayerPrefs.SetInt("Cash_In_Hand", (int)Reward);
		isEarnCount++;
	}

	/// <summary>
	/// Zeroes the count in memory and in the IsEarned preference, and shows the earn button again.
	/// </summary>
	public virtual void ResetCount()
	{
		isEarnCount = 0;
		PlayerPrefs.SetInt("IsEarned", isEarnCount);
		isEarnCoin = true;
		en_hoverEarn_Coin = false;
		Debug.Log("CounterReset");
	}

	public virtual void QuitGame()
	{
		if (isquit)
		{
			GUI.DrawTexture(new Rect(0f, 221f, 1280f, 359f), quit_gui);
			GUI.Label(new Rect(115f, 290f, 245f, 255f), "DO YOU WANT TO QUIT!", label_Quit);
			if (GUI.Button(new Rect(326f, 425f, 229f, 90f), string.Empty, yes))
			{
				Application.Quit();
			}
			if (GUI.Button(new Rect(726f, 425f, 229f, 90f), string.Empty, no))
			{
				// Sets timeScale to 1 as well, though opening the dialog does not change it.
				Time.timeScale = 1f;
				isquit = false;
			}
		}
	}
}
