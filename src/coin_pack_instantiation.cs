/*
 * Spawns Cash pickups ahead of the player's bike. Update waits until more than 7 seconds have
 * built up, then looks for the object tagged Bike_Container and its bike_Control; once found, cash
 * is generated only while that bike's currentSpeed is above 20. Cash_pack_Positioning picks one of
 * five lane x positions and, every time more than 10 seconds of generating time have built up,
 * creates a Cash clone 150 units ahead of the player.
 */
using UnityEngine;


[System.Serializable]
public class coin_pack_instantiation : MonoBehaviour
{


	public Transform position1;
	public Transform position2;
	public Transform position3;
	public Transform position4;
	public Transform position5;

	public GameObject Cash;

	public Transform Player_car;
	public bike_Control Player_car_script;

	public bool isGenerate_Cash ;
	public bool find_PlayerCar ;
	
	public float findPlayer_interval;

	public float Cash_gen_interval;
	public float Ramdom_num_Coin ;
	public float Ramdom_num_Cash;
	public float distance;

	public float Cash_position;

	public object Cash_clone;

	/// <summary>
	/// Height at which each Cash clone is placed.
	/// </summary>
	public  float y; //height

	public void Update ()
	{
						if (find_PlayerCar == false) {
										findPlayer_interval += Time.deltaTime;
										// The search is retried every frame after the 7 second
										// wait until a Bike_Container appears.
										if (findPlayer_interval > 7) {
												if (GameObject.FindWithTag ("Bike_Container") != null) {
													Player_car = GameObject.FindWithTag ("Bike_Container").GetComponent (typeof(Transform)) as Transform;
													Player_car_script = GameObject.FindWithTag ("Bike_Container").GetComponent (typeof(bike_Control)) as bike_Control;
														
													find_PlayerCar = true;
												}
										}
						}

						if (find_PlayerCar == true) {
									// Recomputed every frame, so spawning pauses whenever the bike
									// slows to 20 or below.
									if (Player_car_script.currentSpeed > 20)
											isGenerate_Cash = true;
									else
											isGenerate_Cash = false;
									
						}
						
						Cash_pack_Positioning();
						
	}

	public void  Cash_pack_Positioning ()
	{

						if (isGenerate_Cash == true) {
						print("isGenerate_Cash");
			// The timer only advances while generating, so slow stretches pause the 10 second
			// countdown.
			Cash_gen_interval += Time.deltaTime;
			// Random.Range with int bounds excludes the upper one, giving 1 to 5.
			Ramdom_num_Cash = Mathf.Abs(Random.Range (1, 6));

									if (Ramdom_num_Cash == 1)
											Cash_position = position1.transform.position.x;
									if (Ramdom_num_Cash == 2)
											Cash_position = position2.transform.position.x;
									if (Ramdom_num_Cash == 3)
									Cash_position = position3.transform.position.x;
									if (Ramdom_num_Cash == 4)
											Cash_position = position4.transform.position.x;
									if (Ramdom_num_Cash == 5)
									Cash_position = position5.transform.position.x;
									if (Ramdom_num_Cash == 6)
											Cash_pack_Positioning ();
						
										if (Cash_gen_interval > 10) {
												// With the player at z 300, the clone appears at z
												// 450 in the chosen lane.
												Cash_clone =  Instantiate (Cash,new Vector3 (Cash_position, y, Player_car.transform.position.z +150), Quaternion.identity);
												Cash_gen_interval = 0;
										}
						// Schedules the most recent clone for removal 50 seconds later.
						Destroy (Cash_clone as Object, 50);
						}
	}


	
	public	 void Main(){}
	//class	 END
}
