/*
 * Shop screen for picking and buying one of twelve cars, indexed 0 to 11 by choice. Start restores
 * the index from the Select_Car preference, then SetChosenCar and myCar mark whether it is owned
 * and show its model; the arrow buttons in OnGUI wrap the index and repeat that pair of calls. Car
 * 0 is free, and car n counts as owned once preference Pn is 1; for a locked car OnGUI shows a
 * price and a Buy button, and UnLocked takes that price out of Cash_In_Hand. Only an owned car
 * gets the Select button, which stores Route 2 and loads the game_Mode scene.
 */
using UnityEngine;

[System.Serializable]
public class carSelection : MonoBehaviour
{

	/// <summary>
	/// Car models, one per value of choice; myCar switches on the one whose number equals choice.
	/// </summary>
	public GameObject car_0;
	public GameObject car_1;
	public GameObject car_2;
	public GameObject car_3;
	public GameObject car_4;
	public GameObject car_5;
	public GameObject car_6;
	public GameObject car_7;
	public GameObject car_8;
	public GameObject car_9;
	public GameObject car_10;
	public GameObject car_11;

	/// <summary>
	/// Index of the car on display, 0 to 11; the arrow buttons wrap it at both ends, and it is also
	/// the number in the Pn unlock key.
	/// </summary>
	public int choice;
	public int selected_car;

	 
	 public GUIStyle Select;
	 public GUIStyle Back;

	 public GUIStyle left;
     public GUIStyle right;
     public GUIStyle Buy;
	 public GUIStyle label_CarPrice;


	 public GUIStyle label_Cash_In_Hand;
	 public GUIStyle label_coin;

	 public Texture coins_back_gui;

	 /// <summary>
	 /// Styles for the model name drawn under each car; choice picks one of them near the end of
	 /// OnGUI.
	 /// </summary>
	 public GUIStyle red_monster;
	 public GUIStyle bionic_king;
	 public GUIStyle silver_stallion;
	 public GUIStyle dragon_warrior;
	 public GUIStyle lava_storm;
	 public GUIStyle ice_storm;
	 public GUIStyle green_panther;
	 public GUIStyle speedster_flare;
	 public GUIStyle black_fury;
	 public GUIStyle road_king;
	 public GUIStyle ice_hurricane;
	 public GUIStyle bull_kang;

	public Texture SelectCar;
	public Texture Locked;
	public Texture coin;

	/// <summary>
	/// Model currently shown; the arrow handlers hide it before choice changes, and myCar replaces
	/// it and shows the new one.
	/// </summary>
	public GameObject carSelect;
	/// <summary>
	/// Price of the locked car on screen, set each frame by OnGUI's locked branch and read by
	/// UnLocked when a purchase goes through.
	/// </summary>
	public float car_price;
	/// <summary>
	/// Cash left after the last purchase, written back to Cash_In_Hand.
	/// </summary>
	public int deduction;


	public float x;
	public float y;

	/// <summary>
	/// True when the car on screen may be raced. SetChosenCar and UnLocked set it, and only OnGUI's
	/// locked branches clear it, so its value in a frame depends on those branches running before
	/// the Select button is drawn.
	/// </summary>
	public bool isUnLocked;

	public void Start ()
	{
		// Background audio plays only when Sound_state is 0.
		if(PlayerPrefs.GetInt("Sound_state") == 0)
			audio.Play();
		else
			audio.Stop();

			// Select_Car holds the last owned car viewed or bought, so the screen reopens on it;
			// an unset key reads 0, the free car.
			choice = PlayerPrefs.GetInt("Select_Car");
			SetChosenCar();
			myCar();
	}

	public void Update ()
	{
		QuitGame();
	}

	public void OnGUI ()
	{
	
			// Scales everything drawn below from a 1280 by 800 design layout to the real screen;
			// on 1920 by 1200 every rect is stretched 1.5 times, so all coordinates here are
			// design units.
			GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (Screen.width / 1280.0f, Screen.height / 800.0f, 1));

			GUI.DrawTexture(new Rect(-71, 71, 512, 159), SelectCar);


			GUI.DrawTexture(new Rect(916, 115, 262, 90), coins_back_gui);

			GUI.Label(new Rect(1040, 105, 2, 2), "CASH", label_coin);


			// Cash is read from preferences every frame, so a purchase shows at once.
			GUI.Label(new Rect(1004, 150, 2, 2), PlayerPrefs.GetInt("Cash_In_Hand").ToString(), label_Cash_In_Hand);

					// Right arrow steps forward, wrapping 11 back to 0. The old model is hidden
					// first because myCar only switches the new one on.
					if(GUI.Button(new Rect(1072, 389, 116, 123), "", right))	
					{

						carSelect.SetActive(false);

						if(choice >= 11)
							{
								choice = 0;
								SetChosenCar();
								myCar();
							}
						else
							{
				 
								choice++;
								SetChosenCar();
								myCar();
							}
					}
					
					
					// Left arrow steps back, wrapping 0 to 11, with the same hide, check and show
					// order as the right arrow.
					if(GUI.Button(new Rect(92, 389, 116, 123), "", left))	
					{

						carSelect.SetActive(false);

						if(choice <= 0)
							{
								choice = 11;
									SetChosenCar();
								 myCar();
							}
						else
							{
				 
								choice--;
								SetChosenCar();
								myCar();
							}

						print("choice<< "+choice);
					}

		// Each locked-car block below runs only when the car on screen lacks its Pn flag. It
		// clears isUnLocked for this frame, draws the lock, coin and price, and offers Buy in the
		// same rect the Select button uses. Prices rise by 20000 per car up to car 8 and by 40000
		// after that, so car 9 costs 200000 and car 11 costs 280000.
		if(choice == 1 && PlayerPrefs.GetInt("P1") != 1)
		{
			car_price = 20000;
			isUnLocked = false;

					GUI.DrawTexture(new Rect(538, 329, 204, 243), Locked);
			GUI.DrawTexture(new Rect(596, 451, 98.333336f, 81.666664f), coin);

			GUI.Label(new Rect(583, 529, 2, 2), car_price.ToString(), label_CarPrice);

			if (GUI.Button (new Rect (959, 686, 283, 88), "", Buy))	
			{
				// Buy does nothing unless cash covers the price; with 50000 cash, buying car 2 at
				// 40000 sets P2 to 1 and UnLocked leaves 10000.
				if(PlayerPrefs.GetInt("Cash_In_Hand") >= car_price)
				{
					PlayerPrefs.SetInt("P1", 1);

					UnLocked();
				}
			}

		}

		if(choice == 2 && PlayerPrefs.GetInt("P2") != 1)
		{
			car_price = 40000;
			isUnLocked = false;

			GUI.DrawTexture(new Rect(538, 329, 204, 243), Locked);
			GUI.DrawTexture(new Rect(596, 451, 98.333336f, 81.666664f), coin);

			GUI.Label(new Rect(583, 529, 2, 2), car_price.ToString(), label_CarPrice);


			if (GUI.Button (new Rect (959, 686, 283, 88), "", Buy))	
			{
				if(PlayerPrefs.GetInt("Cash_In_Hand") >= car_price)
				{
					PlayerPrefs.SetInt("P2", 1);
					UnLocked();
				}
			}

		}

		if(choice == 3 && PlayerPrefs.GetInt("P3") != 1)
		{
			car_price = 60000;
			isUnLocked = false;
			GUI.DrawTexture(new Rect(538, 329, 204, 243), Locked);
			GUI.DrawTexture(new Rect(596, 451, 98.333336f, 81.666664f), coin);

			GUI.Label(new Rect(583, 529, 2, 2), car_price.ToString(), label_CarPrice);


			if (GUI.Button (new Rect (959, 686, 283, 88), "", Buy))	
			{
				if(PlayerPrefs.GetInt("Cash_In_Hand") >= car_price)
				{
					PlayerPrefs.SetInt("P3", 1);
					UnLocked();
				}
			}

		}

		if(choice == 4 && PlayerPrefs.GetInt("P4") != 1)
		{
			car_price = 80000;
			isUnLocked = false;
			GUI.DrawTexture(new Rect(538, 329, 204, 243), Locked);
			GUI.DrawTexture(new Rect(596, 451, 98.333336f, 81.666664f), coin);

			GUI.Label(new Rect(583, 529, 2, 2), car_price.ToString(), label_CarPrice);


			if (GUI.Button (new Rect (959, 686, 283, 88), "", Buy))	
			{
				if(PlayerPrefs.GetInt("Cash_In_Hand") >= car_price)
				{
					PlayerPrefs.SetInt("P4", 1);
					UnLocked();
				}
			}

		}

		if(choice == 5 && PlayerPrefs.GetInt("P5") != 1)
		{
			car_price = 100000;
			isUnLocked = false;
			GUI.DrawTexture(new Rect(538, 329, 204, 243), Locked);
			GUI.DrawTexture(new Rect(596, 451, 98.333336f, 81.666664f), coin);

			// From car 5 on, the price label starts 10 units further left, where prices have six
			// digits.
			GUI.Label(new Rect(573, 529, 2, 2), car_price.ToString(), label_CarPrice);


			if (GUI.Button (new Rect (959, 686, 283, 88), "", Buy))	
			{
				if(PlayerPrefs.GetInt("Cash_In_Hand") >= car_price)
				{
					PlayerPrefs.SetInt("P5", 1);
					UnLocked();
				}
			}

		}

		if(choice == 6 && PlayerPrefs.GetInt("P6") != 1)
		{
			car_price = 120000;
			isUnLocked = false;
			GUI.DrawTexture(new Rect(538, 329, 204, 243), Locked);
			GUI.DrawTexture(new Rect(596, 451, 98.333336f, 81.666664f), coin);

			GUI.Label(new Rect(573, 529, 2, 2), car_price.ToString(), label_CarPrice);


			if (GUI.Button (new Rect (959, 686, 283, 88), "", Buy))	
			{
				if(PlayerPrefs.GetInt("Cash_In_Hand") >= car_price)
				{
					PlayerPrefs.SetInt("P6", 1);
					UnLocked();
				}
			}

		}

		if(choice == 7 && PlayerPrefs.GetInt("P7") != 1)
		{
			car_price = 140000;
			isUnLocked = false;
			GUI.DrawTexture(new Rect(538, 329, 204, 243), Locked);
			GUI.DrawTexture(new Rect(596, 451, 98.333336f, 81.666664f), coin);

			GUI.Label(new Rect(573, 529, 2, 2), car_price.ToString(), label_CarPrice);


			if (GUI.Button (new Rect (959, 686, 283, 88), "", Buy))	
			{
				if(PlayerPrefs.GetInt("Cash_In_Hand") >= car_price)
				{
					PlayerPrefs.SetInt("P7", 1);
					UnLocked();
				}
			}

		}

		if(choice == 8 && PlayerPrefs.GetInt("P8") != 1)
		{
			car_price = 160000;
			isUnLocked = false;
			GUI.DrawTexture(new Rect(538, 329, 204, 243), Locked);
			GUI.DrawTexture(new Rect(596, 451, 98.333336f, 81.666664f), coin);

			GUI.Label(new Rect(573, 529, 2, 2), car_price.ToString(), label_CarPrice);


			if (GUI.Button (new Rect (959, 686, 283, 88), "", Buy))	
			{
				if(PlayerPrefs.GetInt("Cash_In_Hand") >= car_price)
				{
					PlayerPrefs.SetInt("P8", 1);
					UnLocked();
				}
			}

		}

		if(choice == 9 && PlayerPrefs.GetInt("P9") != 1)
		{
			car_price = 200000;
			isUnLocked = false;
			GUI.DrawTexture(new Rect(538, 329, 204, 243), Locked);
			GUI.DrawTexture(new Rect(596, 451, 98.333336f, 81.666664f), coin);

			GUI.Label(new Rect(573, 529, 2, 2), car_price.ToString(), label_CarPrice);


			if (GUI.Button (new Rect (959, 686, 283, 88), "", Buy))	
			{
				if(PlayerPrefs.GetInt("Cash_In_Hand") >= car_price)
				{
					PlayerPrefs.SetInt("P9", 1);
					UnLocked();
				}
			}

		}

		if(choice == 10 && PlayerPrefs.GetInt("P10") != 1)
		{
			car_price = 240000;
			isUnLocked = false;
			GUI.DrawTexture(new Rect(538, 329, 204, 243), Locked);
			GUI.DrawTexture(new Rect(596, 451, 98.333336f, 81.666664f), coin);

			GUI.Label(new Rect(573, 529, 2, 2), car_price.ToString(), label_CarPrice);


			if (GUI.Button (new Rect (959, 686, 283, 88), "", Buy))	
			{
				if(PlayerPrefs.GetInt("Cash_In_Hand") >= car_price)
				{
					PlayerPrefs.SetInt("P10", 1);
					UnLocked();
				}
			}

		}

		if(choice == 11 && PlayerPrefs.GetInt("P11") != 1)
		{
			car_price = 280000;
			isUnLocked = false;
			GUI.DrawTexture(new Rect(538, 329, 204, 243), Locked);
			GUI.DrawTexture(new Rect(596, 451, 98.333336f, 81.666664f), coin);

			GUI.Label(new Rect(572, 529, 2, 2), car_price.ToString(), label_CarPrice);


			if (GUI.Button (new Rect (959, 686, 283, 88), "", Buy))	
			{
				if(PlayerPrefs.GetInt("Cash_In_Hand") >= car_price)
				{
					PlayerPrefs.SetInt("P11", 1);
					UnLocked();

				}
			}

		}
			
		// Model name under the car, each in its own style; from car 7 on the label starts 34 units
		// further left.
		if(choice == 0)
			GUI.Label(new Rect(509, 698, 2, 2), "HWK-27", ice_storm);
		
		if(choice == 1)
			GUI.Label(new Rect(509, 698, 2, 2), "BSX-49", bionic_king);
		
		if(choice == 2)
			GUI.Label(new Rect(509, 698, 2, 2), "KGT-P9", green_panther);
		
		if(choice == 3)
			GUI.Label(new Rect(509, 698, 2, 2), "TDR-X5", bull_kang);
		
		if(choice == 4)
			GUI.Label(new Rect(509, 698, 2, 2), "STV-23", lava_storm);

		if(choice == 5)
			GUI.Label(new Rect(509, 698, 2, 2), "QMR-X1", speedster_flare);

		if(choice == 6)
			GUI.Label(new Rect(509, 698, 2, 2), "RDK-V8", road_king);

		if(choice == 7)
			GUI.Label(new Rect(475, 698, 2, 2), "BI-CT09", ice_hurricane);

		if(choice == 8)
			GUI.Label(new Rect(475, 698, 2, 2), "SE-WP8R", dragon_warrior);

		if(choice == 9)
			GUI.Label(new Rect(475, 698, 2, 2), "PN-RTV9", black_fury);

		if(choice == 10)
			GUI.Label(new Rect(475, 698, 2, 2), "VR-B6R7", silver_stallion);

		if(choice == 11)
			GUI.Label(new Rect(475, 698, 2, 2), "WN-K3V5", red_monster);

					// Back goes to the menu scene, the same as Escape in QuitGame.
					if (GUI.Button (new Rect (62, 686, 237, 88), "", Back))	
					{
						Application.LoadLevel("game_menu_scene");
					}

							// Drawn after the locked blocks, so a locked car, which has just
							// cleared isUnLocked, never shows Select. After a successful Buy the
							// flag is already true, and Select takes the Buy button's place in the
							// same pass.
							if(isUnLocked == true)
							{
					
							if (GUI.Button (new Rect (959, 686, 283, 88), "", Select))	
							{
								PlayerPrefs.SetInt("Route", 2);
								print(PlayerPrefs.GetInt("Route"));
								Application.LoadLevel("game_Mode");
							}

							}


	}


	/// <summary>
	/// Runs every frame from Update; Escape leaves for the menu scene.
	/// </summary>
	public void QuitGame()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("game_menu_scene");
		}
	}


	/// <summary>
	/// Points carSelect at the model for choice and shows it. For a choice outside 0 to 11 the
	/// previous model is kept and shown again.
	/// </summary>
	public void myCar()
	{
		
		if(choice == 0 )
			carSelect = car_0;
		else if(choice == 1 )
			carSelect = car_1;
		else if(choice == 2 )
			carSelect = car_2;
		else if(choice == 3 )
			carSelect = car_3;
		else if(choice == 4 )
			carSelect = car_4;
		else if(choice == 5 )
			carSelect = car_5;
		else if(choice == 6 )
			carSelect = car_6;
		else if(choice == 7 )
			carSelect = car_7;
		else if(choice == 8 )
			carSelect = car_8;
		else if(choice == 9 )
			carSelect = car_9;
		else if(choice == 10 )
			carSelect = car_10;
		else if(choice == 11 )
			carSelect = car_11;
		else		
		print("");
		
		carSelect.SetActive(true);
		
	}
	
	
	/// <summary>
	/// Marks the car on screen as owned and stores it as Select_Car when it is car 0 or its Pn flag
	/// is 1. A locked car changes nothing here, so Select_Car keeps the last owned car; OnGUI's
	/// locked branch clears isUnLocked for it instead.
	/// </summary>
	public void SetChosenCar()
	{
		if(choice == 0)
		{
			isUnLocked = true;
			PlayerPrefs.SetInt("Select_Car",choice);
		}
		
		if(choice == 1 && PlayerPrefs.GetInt("P1") == 1)
		{
			isUnLocked = true;
			PlayerPrefs.SetInt("Select_Car",choice);
		}
		if(choice == 2 && PlayerPrefs.GetInt("P2") == 1)
		{
			PlayerPrefs.SetInt("Select_Car",choice);
			isUnLocked = true;
		}
		
		if(choice == 3 && PlayerPrefs.GetInt("P3") == 1)
		{
			isUnLocked = true;
			PlayerPrefs.SetInt("Select_Car",choice);
		}
		if(choice == 4 && PlayerPrefs.GetInt("P4") == 1)
		{
			isUnLocked = true;
			PlayerPrefs.SetInt("Select_Car",choice);
		}
		
		if(choice == 5 && PlayerPrefs.GetInt("P5") == 1)
		{
			isUnLocked = true;
			PlayerPrefs.SetInt("Select_Car",choice);
		}
		
		if(choice == 6 && PlayerPrefs.GetInt("P6") == 1)
		{
			isUnLocked = true;
			PlayerPrefs.SetInt("Select_Car",choice);
		}
		
		if(choice == 7 && PlayerPrefs.GetInt("P7") == 1)
		{
			isUnLocked = true;
			PlayerPrefs.SetInt("Select_Car",choice);
		}
		
		if(choice == 8 && PlayerPrefs.GetInt("P8") == 1)
		{
			isUnLocked = true;
			PlayerPrefs.SetInt("Select_Car",choice);
		}
		
		if(choice == 9 && PlayerPrefs.GetInt("P9") == 1)
		{
			isUnLocked = true;
			PlayerPrefs.SetInt("Select_Car",choice);
		}
		
		if(choice == 10 && PlayerPrefs.GetInt("P10") == 1)
		{
			isUnLocked = true;
			PlayerPrefs.SetInt("Select_Car",choice);
		}
		
		if(choice == 11 && PlayerPrefs.GetInt("P11") == 1)
		{
			isUnLocked = true;
			PlayerPrefs.SetInt("Select_Car",choice);
		}
		
		else
		{
			print("active car :" + PlayerPrefs.GetInt("Select_Car"));
		}
		
		
	}
	
	
	
	/// <summary>
	/// Completes a purchase the Buy button approved: records the car as Select_Car, marks it owned
	/// for this screen and subtracts car_price from Cash_In_Hand. The float difference is truncated
	/// to int, and car_price is zeroed until a locked branch sets it again.
	/// </summary>
	public void UnLocked()
	{
		PlayerPrefs.SetInt("Select_Car", choice);
		isUnLocked = true;
		deduction = (int)(PlayerPrefs.GetInt("Cash_In_Hand") - car_price);
		PlayerPrefs.SetInt("Cash_In_Hand", deduction);
		print(deduction);
		car_price = 0;
		// Re-reads the index just stored, so choice stays on the same car.
		choice = PlayerPrefs.GetInt("Select_Car");
	}
	
	public	 void Main(){}
	//class	 END
}
