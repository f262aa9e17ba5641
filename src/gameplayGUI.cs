/*
 * Runs the in-race HUD and the pause, continue-offer and game-over screens, and plays sound
 * effects on request. Public play_ and stop_ flags ask for sounds, and Update hands them to
 * PlaySound and StopSound each frame, which lower them after acting. The game flow is held in
 * shared flags: ispause, isWatchVideo for the continue offer, isgameover and en_noVideoAd, which
 * Update and OnGUI read and change in turn. VideoAdd resumes the ride after a rewarded video, and
 * NoVideoAd ends the offer when no video is available. Time.timeScale is set to 0 for pause and
 * for the final game-over freeze, and back to 1 before a scene load or resume.
 */
using System;
using UnityEngine;

[Serializable]
public class gameplayGUI : MonoBehaviour
{
	/// <summary>
	/// Receives the CallAdmobInter message that Update sends on game over.
	/// </summary>
	public GameObject hey_med;

	public AudioClip gameOverSound;

	public bool en_GameOverSoundStop;

	public GameObject sound_belt;

	public GameObject sound_rock;

	public GameObject sound_HiCrash;

	public GameObject sound_LoCrash;

	public GameObject sound_Coin;

	public GameObject sound_Boost_ON;

	public GameObject sound_Boost_OFF;

	public GameObject sound_Shield_ON;

	public GameObject sound_ClockPickup;

	public GameObject sound_BoostPickup;

	public GameObject sound_ShieldPickup;

	public GameObject sound_engine;

	public GameObject sound_GameOver;

	public GameObject sound_ReadyToGo;

	public GameObject sound_ShowTime;

	public GUIStyle RacePaddle;

	public GUIStyle BrakePaddle;

	public GUIStyle pause;

	public GUIStyle Camera_gui;

	public GUIStyle menu;

	public GUIStyle restart;

	public GUIStyle resume;

	public GUIStyle WatchVideo;

	public GUIStyle Skip;

	public GUIStyle Play;

	public bool SuperBoost_Activity;

	public bool MegaBoost_Activity;

	public bool SuperShield_Activity;

	public bool MegaShield_Activity;

	public GUIStyle label_speed_count;

	public GUIStyle label_score_count;

	public GUIStyle label_overScore;

	public GUIStyle label_distance_count;

	public GUIStyle label_coin_count;

	public GUIStyle label_destroyed_count;

	public GUIStyle label_time_count;

	public GUIStyle label_clock;

	public GUIStyle label_GameOver;

	public GUIStyle label_KeepGoing;

	public GUIStyle label_AD_time;

	public GUIStyle label_Pause;

	public GUIStyle heading_speed;

	public GUIStyle heading_score;

	public GUIStyle heading_distance;

	public GUIStyle heading_coin;

	public GUIStyle heading_destroyed;

	public GUIStyle heading_time;

	public GUIStyle heading_hits;

	/// <summary>
	/// Unscaled seconds the no-video message has been shown; Update ends the message after 2.5.
	/// </summary>
	public float timeCheckNotTouch;

	public bool en_noVideoAd;

	public Texture AdMessageNOT;

	public Texture back_gui;

	public Texture gameover_gui;

	public Texture pause_gui;

	public Texture score_gui;

	public Texture speed_gui;

	public Texture distance_gui;

	public Texture coins_gui;

	public Texture cars_destroyed_gui;

	public Texture KeepGoing_gui;

	public Texture PowerUps_gui;

	public Texture boost_1;

	public Texture boost_2;

	public Texture Eboost_1;

	public Texture Eboost_2;

	public Texture AlarmClock_gui;

	public Texture Clock_gui;

	public float display_speed;

	public float display_distance;

	public float PlayerScore;

	public int Collected_Coins;

	public float cars_destroyed;

	/// <summary>
	/// Continues used this run; OnGUI offers the rewarded video only while it is at most 1, and
	/// zeroes it in the game-over branch.
	/// </summary>
	public float watchCount;

	/// <summary>
	/// Seconds left to accept a continue; set to 10 when an offer opens and counted down in OnGUI.
	/// </summary>
	public float continueTime;

	public int displayTime;

	public int displayTotalTime;

	public int display_Cash;

	public bool ispause;

	public bool isgameover;

	public bool isgameOverTemp;

	public bool isWatchVideo;

	public bool isEnable_WatchVideoTime;

	public bool isRestart;

	public bool isHeadStart;

	public bool isSuperBoost;

	public bool isMegaBoost;

	public bool isSuperShield;

	public bool isMegaShield;

	public bool isPowerBoost_gui;

	public bool isPowerShield_gui;

	/// <summary>
	/// One-shot sound requests: PlaySound plays the clip for each raised flag and lowers the flag,
	/// but only while Sound_state is 0, so with sound off raised flags stay as they are.
	/// </summary>
	public bool play_HiCrash;

	public bool play_LoCrash;

	public bool play_Coin;

	public bool play_ShieldPickup;

	public bool play_BoostPickup;

	public bool play_Shield_ON;

	public bool play_Time_Over;

	public bool play_Boost_ON;

	public bool play_Boost_OFF;

	public bool play_Engine;

	public bool play_Belt;

	public bool play_Rock;

	public bool play_ShowTime;

	public bool play_ReadyToGo;

	public bool play_ClockPickup;

	/// <summary>
	/// One-shot stop requests, handled by StopSound whatever Sound_state is.
	/// </summary>
	public bool stop_HiCrash;

	public bool stop_LoCrash;

	public bool stop_Coin;

	public bool stop_ShieldPickup;

	public bool stop_BoostPickup;

	public bool stop_Shield_ON;

	public bool stop_Shield_OFF;

	public bool stop_Boost_ON;

	public bool stop_Boost_OFF;

	public bool stop_Engine;

	public bool stop_Belt;

	public bool stop_Rock;

	public bool isSetPlayTime;

	/// <summary>
	/// True while a continue offer has its timer set; VideoAdd clears it so the next offer starts
	/// again at 10 s.
	/// </summary>
	public bool IsSetContinueTime;

	public bool playOnce;

	public float BoostCount;

	public float _price;

	public int x;

	public int y;

	public int cam_value;

	public bike_Control bikeScript;

	public Transform bike;

	public bool IsStop;

	/// <summary>
	/// Scaled seconds gathered in the game-over branch before the freeze.
	/// </summary>
	public float StopTimer;

	/// <summary>
	/// Seconds left of the respawn period that VideoAdd starts at 3; Update counts it down with
	/// scaled time until it reaches 0 or below.
	/// </summary>
	public float timer_respawn;

	public virtual void Start()
	{
		// Arms the interstitial message that Update sends on the first frame with isgameover set.
		isgameOverTemp = true;
		bike = GameObject.FindWithTag("Bike_Container").GetComponent<Transform>();
		bikeScript = GameObject.FindWithTag("Bike_Container").GetComponent<bike_Control>();
		// Sound_state 0 means sound on; any other value keeps this object's AudioSource stopped.
		if (PlayerPrefs.GetInt("Sound_state") == 0)
		{
			audio.Play();
		}
		else
		{
			audio.Stop();
		}
	}

	public virtual void Update()
	{
		// Escape pauses only outside game over and the continue offer, the same guard the pause
		// button uses.
		if (Input.GetKeyDown(KeyCode.Escape) && !isgameover && !isWatchVideo)
		{
			ispause = true;
			Time.timeScale = 0f;
		}
		// Within this class only Start sets isgameOverTemp back to true, so this message goes out
		// once per scene load.
		if (isgameover && isgameOverTemp)
		{
			hey_med.SendMessage("CallAdmobInter");
			isgameOverTemp = false;
		}
		PlaySound();
		StopSound();
		// While the no-video message shows, a tap or 2.5 s of unscaled time ends the offer: it
		// goes to game over and arms the game-over sound in OnGUI. Unscaled time keeps this
		// working while timeScale is 0.
		if (en_noVideoAd)
		{
			timeCheckNotTouch += Time.unscaledDeltaTime;
			if (Input.GetMouseButtonDown(0) || timeCheckNotTouch > 2.5f)
			{
				isgameover = true;
				isWatchVideo = false;
				en_GameOverSoundStop = true;
				timeCheckNotTouch = 0f;
				en_noVideoAd = false;
			}
		}
		if (timer_respawn > 0f)
		{
			timer_respawn -= Time.deltaTime;
		}
	}

	/// <summary>
	/// Starts the no-video message, which Update times out and OnGUI draws.
	/// </summary>
	public virtual void NoVideoAd()
	{
		en_noVideoAd = true;
	}

	public virtual void OnGUI()
	{
		// Plays the game-over clip once on this object's AudioSource, replacing the clip Start
		// played; en_GameOverSoundStop is lowered right after, so later GUI passes skip this.
		if (!isWatchVideo && isgameover && en_GameOverSoundStop)
		{
			audio.clip = gameOverSound;
			audio.loop = false;
			if (PlayerPrefs.GetInt("Sound_state") == 0)
			{
				audio.Play();
			}
			en_GameOverSoundStop = false;
		}
		// Lays everything out in a fixed 1280x800 space scaled to the screen; on 1920x1080 the
		// factors are 1.5 and 1.35, so the two axes can stretch unequally.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 800f, 1f));
		GUI.DrawTexture(new Rect(1015f, 150f, 246.66667f, 50f), back_gui);
		GUI.Label(new Rect(1025f, 115f, 2f, 2f), "SPEED", heading_speed);
		GUI.Label(new Rect(1040f, 160f, 2f, 2f), display_speed.ToString(), label_speed_count);
		GUI.DrawTexture(new Rect(15f, 65f, 246.66667f, 50f), back_gui);
		GUI.Label(new Rect(25f, 30f, 2f, 2f), "CASH", heading_score);
		GUI.Label(new Rect(40f, 75f, 2f, 2f), display_Cash.ToString(), label_coin_count);
		GUI.DrawTexture(new Rect(15f, 150f, 246.66667f, 50f), back_gui);
		GUI.Label(new Rect(25f, 115f, 2f, 2f), "DISTANCE", heading_coin);
		GUI.Label(new Rect(40f, 160f, 2f, 2f), display_distance.ToString(), label_distance_count);
		GUI.Label(new Rect(155f, 160f, 2f, 2f), "KM", label_distance_count);
		if (en_noVideoAd)
		{
			GUI.DrawTexture(new Rect(293f, 500f, 770f, 176f), AdMessageNOT);
		}
		// Shows the remaining seconds, only in the last 5 and only when Game_mode is 2.
		if (PlayerPrefs.GetInt("Game_mode") == 2 && displayTotalTime <= 5)
		{
			GUI.Label(new Rect(590f, 300f, 2f, 2f), "SEC", heading_time);
			GUI.Label(new Rect(620f, 210f, 2f, 2f), displayTotalTime.ToString(), label_time_count);
		}
		// The button is drawn and tested before the flags, so it still shows during game over or
		// the offer, but a click then does nothing.
		if (GUI.Button(new Rect(1176f, 28f, 88f, 85f), string.Empty, pause) && !isgameover && !isWatchVideo)
		{
			ispause = true;
			Time.timeScale = 0f;
		}
		// Cycles Cam_Position through 0, 1, 2 and back: from 2 the increment gives 3, which fails
		// the test and wraps to 0. Clicks are ignored while the bike is in neutral.
		if (GUI.Button(new Rect(1170f, 455f, 91f, 90f), string.Empty, Camera_gui) && !bikeScript.isNeutral)
		{
			cam_value = PlayerPrefs.GetInt("Cam_Position");
			cam_value++;
			if (cam_value < 3)
			{
				PlayerPrefs.SetInt("Cam_Position", cam_value);
			}
			else
			{
				cam_value = 0;
				PlayerPrefs.SetInt("Cam_Position", cam_value);
			}
		}
		if (ispause)
		{
			// Raised on every GUI pass while paused; StopSound in Update lowers it and stops the
			// engine.
			stop_Engine = true;
			GUI.DrawTexture(new Rect(0f, 221f, 1280f, 359f), pause_gui);
			GUI.Label(new Rect(150f, 265f, 245f, 255f), "GAME PAUSED", label_Pause);
			if (GUI.Button(new Rect(199f, 425f, 283f, 90f), string.Empty, menu))
			{
				// timeScale is static and outlives the scene, so it is reset to 1 here because
				// pause left it at 0.
				Application.LoadLevel("game_menu_scene");
				Time.timeScale = 1f;
			}
			if (GUI.Button(new Rect(499f, 425f, 283f, 90f), string.Empty, restart))
			{
				Application.LoadLevel("gameplay_1way");
				Time.timeScale = 1f;
				play_Engine = true;
				isWatchVideo = false;
			}
			if (GUI.Button(new Rect(799f, 425f, 283f, 90f), string.Empty, resume))
			{
				// Resume lifts the pause and asks again for the engine sound that the pause
				// stopped.
				Time.timeScale = 1f;
				ispause = false;
				play_Engine = true;
			}
		}
		if (isWatchVideo)
		{
			// Holds the bike still on every pass while the offer is open; speed is 0, so the
			// velocity is a zero vector.
			bikeScript.isNeutral = true;
			bikeScript.speed = 0;
			bikeScript.currentSpeed = 0;
			bikeScript.rb.velocity = transform.forward * bikeScript.speed;
			print("isWatchVideo");
			// The offer comes while watchCount is at most 1, so a game has at most two continues;
			// once watchCount exceeds 1 this branch goes straight to game over.
			if (watchCount <= 1f)
			{
				print("watchCount <= 1");
				if (!IsSetContinueTime)
				{
					continueTime = 10f;
					IsSetContinueTime = true;
					isEnable_WatchVideoTime = false;
				}
				if (!isEnable_WatchVideoTime)
				{
					Debug.Log("Incentice ads");
					print("isEnable_WatchVideoTime");
					// Uses scaled deltaTime, so the countdown depends on timeScale. OnGUI runs
					// several times per frame, so it counts down in the repaint pass only.
					if (Event.current.type == EventType.Repaint)
					{
						continueTime -= Time.deltaTime;
					}
					// The cast truncates, so 9.7 s left shows 9 and the last fraction of a second
					// shows 0.
					displayTime = (int)continueTime;
					if (continueTime <= 0f)
					{
						print("continueTime <= 0");
						displayTime = 0;
						isWatchVideo = false;
						isgameover = true;
						isEnable_WatchVideoTime = true;
						continueTime = 0f;
					}
					else
					{
						GUI.DrawTexture(new Rect(255f, 248f, 770f, 305f), KeepGoing_gui);
						GUI.Label(new Rect(325f, 265f, 390f, 235f), "KEEP GOING!", label_KeepGoing);
						GUI.Label(new Rect(605f, 375f, 605f, 375f), displayTime.ToString(), label_AD_time);
						if (GUI.Button(new Rect(299f, 435f, 283f, 90f), string.Empty, WatchVideo))
						{
							// Accepting clears game over for this pass and closes the offer, then
							// asks the object tagged UrewardMenu to show the video;
							// IsSetContinueTime stays true until VideoAdd clears it.
							isgameover = false;
							watchCount++;
							isEnable_WatchVideoTime = true;
							isWatchVideo = false;
							continueTime = 0f;
							GameObject.FindGameObjectWithTag("UrewardMenu").SendMessage("IncentiveADS");
							print("watchCount: " + watchCount);
						}
						else if (GUI.Button(new Rect(699f, 436f, 283f, 88f), string.Empty, Skip))
						{
							// Skip only sets isgameover; the game-over branch below clears
							// isWatchVideo in the same pass.
							isgameover = true;
							print("skipped");
						}
					}
				}
			}
			else
			{
				isgameover = true;
			}
		}
		if (isgameover)
		{
			// Each pass here closes any continue offer and zeroes watchCount.
			isWatchVideo = false;
			isEnable_WatchVideoTime = true;
			continueTime = 0f;
			watchCount = 0f;
			Debug.Log("show inter");
			print("isgameover ");
			if (!IsStop)
			{
				// Lets physics run for about 3 s of scaled time, for example so the crash can play
				// out, before freezing the game, counted in the repaint pass only. IsStop makes the
				// freeze happen only once.
				if (Event.current.type == EventType.Repaint)
				{
					StopTimer += Time.deltaTime;
				}
				if (StopTimer > 3f)
				{
					Time.timeScale = 0f;
					StopTimer = 0f;
					print("Time.timeScale : " + Time.timeScale);
					IsStop = true;
				}
			}
			GUI.DrawTexture(new Rect(0f, 221f, 1280f, 359f), gameover_gui);
			GUI.Label(new Rect(245f, 290f, 245f, 255f), "GAME OVER", label_GameOver);
			if (GUI.Button(new Rect(311f, 468f, 259f, 105f), string.Empty, menu))
			{
				Application.LoadLevel("game_menu_scene");
				Time.timeScale = 1f;
				isgameover = false;
			}
			if (GUI.Button(new Rect(711f, 468f, 259f, 105f), string.Empty, restart))
			{
				// Restart also clears IsStop and stops this object's AudioSource.
				Application.LoadLevel("gameplay_1way");
				Time.timeScale = 1f;
				isgameover = false;
				isWatchVideo = false;
				IsStop = false;
				audio.Stop();
			}
		}
	}

	/// <summary>
	/// Resumes the ride after a continue: restores timeScale, starts a 3 s respawn timer and the
	/// ready sound, lets the next offer set its own timer, moves the bike to x = 0 keeping y and z,
	/// and clears its crash state.
	/// </summary>
	public virtual void VideoAdd()
	{
		isSetPlayTime = false;
		isRestart = true;
		play_ReadyToGo = true;
		Time.timeScale = 1f;
		timer_respawn = 3f;
		print("video finished");
		IsSetContinueTime = false;
		Vector3 position = bike.transform.position;
		position.x = 0f;
		bike.transform.position = position;
		bikeScript.isCrash = false;
	}

	/// <summary>
	/// Boost on, boost off, shield on and engine are not restarted while already sounding; the
	/// other clips restart on every request.
	/// </summary>
	public virtual void PlaySound()
	{
		if (PlayerPrefs.GetInt("Sound_state") == 0)
		{
			if (play_HiCrash)
			{
				sound_HiCrash.audio.Play();
				play_HiCrash = false;
			}
			if (play_LoCrash)
			{
				sound_LoCrash.audio.Play();
				play_LoCrash = false;
			}
			if (play_Coin)
			{
				sound_Coin.audio.Play();
				play_Coin = false;
			}
			if (play_Boost_ON)
			{
				if (!sound_Boost_ON.audio.isPlaying)
				{
					sound_Boost_ON.audio.Play();
				}
				play_Boost_ON = false;
			}
			if (play_Engine)
			{
				if (!sound_engine.audio.isPlaying)
				{
					sound_engine.audio.Play();
				}
				play_Engine = false;
			}
			if (play_Rock)
			{
				sound_rock.audio.Play();
				play_Rock = false;
			}
			if (play_Belt)
			{
				sound_belt.audio.Play();
				play_Belt = false;
			}
			if (play_ReadyToGo)
			{
				sound_ReadyToGo.audio.Play();
				play_ReadyToGo = false;
			}
			if (play_ShowTime)
			{
				sound_ShowTime.audio.Play();
				play_ShowTime = false;
			}
			if (play_ClockPickup)
			{
				sound_ClockPickup.audio.Play();
				play_ClockPickup = false;
			}
			if (play_BoostPickup)
			{
				sound_BoostPickup.audio.Play();
				play_BoostPickup = false;
			}
			if (play_ShieldPickup)
			{
				sound_ShieldPickup.audio.Play();
				play_ShieldPickup = false;
			}
			if (play_Shield_ON)
			{
				if (!sound_Shield_ON.audio.isPlaying)
				{
					sound_Shield_ON.audio.Play();
				}
				play_Shield_ON = false;
			}
			if (play_Boost_OFF)
			{
				if (!sound_Boost_OFF.audio.isPlaying)
				{
					sound_Boost_OFF.audio.Play();
				}
				play_Boost_OFF = false;
			}
		}
	}

	/// <summary>
	/// Runs each frame after PlaySound, so when a play and a stop are raised for a clip in the same
	/// frame, the clip ends stopped.
	/// </summary>
	public virtual void StopSound()
	{
		if (stop_Shield_ON)
		{
			sound_Shield_ON.audio.Stop();
			stop_Shield_ON = false;
		}
		if (stop_Boost_ON)
		{
			sound_Boost_ON.audio.Stop();
			stop_Boost_ON = false;
		}
		if (stop_Boost_OFF)
		{
			sound_Boost_OFF.audio.Stop();
			stop_Boost_OFF = false;
		}
		if (stop_Engine)
		{
			if (sound_engine.audio.isPlaying)
			{
				sound_engine.audio.Stop();
			}
			stop_Engine = false;
		}
	}
}
