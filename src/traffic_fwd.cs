/*
 * Drives one traffic car by setting its rigidbody velocity from minSpeed on every unpaused frame,
 * spinning its wheels and probing with rays. A one-unit front ray that meets a collider tagged
 * back swaps speeds with the car ahead when this car is faster. While isRayCast_down is set, three
 * downward rays settle the car at y 0.1, or push it 20 units past any car found beneath it. A car
 * more than 10 units behind the bike gets a new lane from car_Positioning and is moved 330 units
 * ahead, and x is clamped to -8..8.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class traffic_fwd : MonoBehaviour
{
	/// <summary>
	/// Lane markers: in Traffic_mode 1 car_Positioning copies the x of the chosen marker, and in
	/// mode 2 only position3 is read.
	/// </summary>
	public Transform position1;

	public Transform position2;

	public Transform position3;

	public Transform position4;

	public Transform position5;

	/// <summary>
	/// Each wheel is spun about its local x in WheelTransformRotation, so every element must be
	/// assigned.
	/// </summary>
	public Transform[] Wheel_transform;

	public float maxSpeed;

	/// <summary>
	/// The car's actual driving speed: Update applies it to rb.velocity every frame, the front
	/// probe exchanges it with the car ahead, and Race raises it.
	/// </summary>
	public float minSpeed;

	/// <summary>
	/// Every raycast in Update writes into this one field, so after a frame it holds whatever the
	/// last cast left.
	/// </summary>
	public RaycastHit hit;

	/// <summary>
	/// Its z is the reference used to decide when a car has fallen behind and must be recycled.
	/// </summary>
	public Transform Player_bike;

	public GameObject Player_bike_Container;

	public bike_Control Player_bike_Script;

	public gameplayGUI gui_script;

	public Rigidbody rb;

	public float X_axis_position;

	public bool isExchangeSpeed;

	public bool isChangeY;

	/// <summary>
	/// Enables the three downward probes until one of them hits a collider tagged Car, front, back
	/// or road.
	/// </summary>
	public bool isRayCast_down;

	public bool isGet;

	/// <summary>
	/// Offsets along world z for the forward probe: xF ahead of the position and xB behind it;
	/// isRotation decides which of them serves as the front.
	/// </summary>
	public float xF;

	public float xB;

	/// <summary>
	/// World z offsets for the front and back downward probes.
	/// </summary>
	public float xD_1;

	public float xD_2;

	public float XL;

	public float XR;

	/// <summary>
	/// Set for cars that car_Positioning turns 180 degrees in mode 2.
	/// </summary>
	public bool isRotation;

	public float player_axoValue;

	public bool isFly;

	public bool isok;

	public GameObject FX_side_collision;

	/// <summary>
	/// Script of the car whose back-tagged collider the front probe hit, read from that collider's
	/// parent object.
	/// </summary>
	public traffic_fwd F_car_script;

	public GameObject G_car_script;

	public bool IsNearPass;

	public int NearPass;

	public float LaneChangeTime;

	public float LaneTime;

	public float Lane;

	/// <summary>
	/// Target x that Change_lane eases toward.
	/// </summary>
	public float NewPosition;

	public traffic_fwd()
	{
		maxSpeed = 22f;
	}

	public virtual void Start()
	{
		// The lane is chosen before the bike and rigidbody lookups below, so car_Positioning
		// cannot use them.
		car_Positioning();
		// If no object has the Bike_Container tag, the container keeps whatever was assigned in
		// the Inspector.
		if (GameObject.FindWithTag("Bike_Container") != null)
		{
			Player_bike_Container = GameObject.FindWithTag("Bike_Container");
		}
		Player_bike = (Transform)Player_bike_Container.GetComponent(typeof(Transform));
		Player_bike_Script = (bike_Control)Player_bike_Container.GetComponent(typeof(bike_Control));
		gui_script = (gameplayGUI)GameObject.FindWithTag("gameplaygui").GetComponent(typeof(gameplayGUI));
		rb = (Rigidbody)GetComponent(typeof(Rigidbody));
		// Integer Random.Range(10, 10) returns 10, so every car starts at speed 10.
		minSpeed = Mathf.Abs(UnityEngine.Random.Range(10, 10));
	}

	public virtual void Update()
	{
		// With timeScale 0 nothing below runs, so velocity, probes, recycling and clamping all
		// stop until play resumes.
		if (Time.timeScale == 0f)
		{
			return;
		}
		// Velocity is overwritten every frame, so collisions cannot change the speed for long;
		// lasting speed changes have to go through minSpeed.
		rb.velocity = transform.forward * minSpeed;
		WheelTransformRotation();
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		Vector3 down = transform.TransformDirection(Vector3.down);
		Vector3 back = transform.TransformDirection(Vector3.back);
		Vector3 turnedFrontOrigin = default(Vector3);
		Vector3 turnedBackOrigin = default(Vector3);
		Vector3 frontOrigin = default(Vector3);
		Vector3 backOrigin = default(Vector3);
		Vector3 position;
		// Cars facing the other way (isRotation) cast their forward probe from turnedFrontOrigin,
		// behind by xB, instead of frontOrigin ahead by xF.
		if (isRotation)
		{
			turnedFrontOrigin = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z - xB);
			turnedBackOrigin = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z + xF);
		}
		else
		{
			frontOrigin = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z + xF);
			backOrigin = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z - xB);
		}
		Vector3 downOrigin = transform.position;
		// The front and back down probes start one unit up, while downOrigin starts at the car's
		// own pivot.
		Vector3 downFrontOrigin = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z + xD_1);
		Vector3 downBackOrigin = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z - xD_2);
		if (isRotation)
		{
			// The probe is one unit long, so only a collider within one unit of the origin counts
			// as the car ahead.
			if (Physics.Raycast(turnedFrontOrigin, forward, out hit, 1))
			{
				if (hit.collider.tag == "back")
				{
					// The front car's script is fetched once and cached until the ray hits
					// something not tagged "back", or nothing.
					if (!isGet)
					{
						F_car_script = (traffic_fwd)hit.collider.gameObject.transform.parent.gameObject.GetComponent(typeof(traffic_fwd));
						isGet = true;
					}
					// Speeds are swapped rather than copied: a car at 12 behind one at 10 ends up
					// at 10, and the car ahead goes on at 12.
					if (minSpeed > F_car_script.minSpeed)
					{
						isExchangeSpeed = true;
						if (isExchangeSpeed)
						{
							float speed = minSpeed;
							minSpeed = F_car_script.minSpeed;
							F_car_script.minSpeed = speed;
							isExchangeSpeed = false;
						}
					}
				}
				else
				{
					isGet = false;
				}
			}
			else
			{
				isGet = false;
			}
		}
		else if (Physics.Raycast(frontOrigin, forward, out hit, 1))
		{
			if (hit.collider.tag == "back")
			{
				if (!isGet)
				{
					F_car_script = (traffic_fwd)hit.collider.gameObject.transform.parent.gameObject.GetComponent(typeof(traffic_fwd));
					isGet = true;
				}
				if (minSpeed > F_car_script.minSpeed)
				{
					isExchangeSpeed = true;
					if (isExchangeSpeed)
					{
						float speed = minSpeed;
						minSpeed = F_car_script.minSpeed;
						F_car_script.minSpeed = speed;
						isExchangeSpeed = false;
					}
				}
			}
			else
			{
				isGet = false;
			}
		}
		else
		{
			isGet = false;
		}
		if (isRayCast_down)
		{
			// All three probes run in this frame even after one has cleared isRayCast_down, so a
			// later hit can move the car again.
			if (Physics.Raycast(downOrigin, down, out hit, 50))
			{
				if (hit.collider.tag == "Car" || hit.collider.tag == "front" || hit.collider.tag == "back")
				{
					isChangeY = true;
					if (isChangeY)
					{
						isRayCast_down = false;
						position = transform.position;
						// Places the car 20 units past the object below on z: for an object at z
						// 100 the car lands at z 120, y 0.1.
						position.z = hit.collider.gameObject.transform.position.z + 20;
						position.y = 0.1f;
						transform.position = position;
					}
				}
				else if (hit.collider.tag == "road")
				{
					isChangeY = true;
					if (isChangeY)
					{
						isRayCast_down = false;
						position = transform.position;
						position.y = 0.1f;
						transform.position = position;
						// The road branch resets isChangeY, while the car branch above leaves it
						// true.
						isChangeY = false;
					}
				}
			}
			if (Physics.Raycast(downFrontOrigin, down, out hit, 50))
			{
				if (hit.collider.tag == "Car" || hit.collider.tag == "front" || hit.collider.tag == "back")
				{
					isChangeY = true;
					if (isChangeY)
					{
						isRayCast_down = false;
						position = transform.position;
						position.z = hit.collider.gameObject.transform.position.z + 20;
						position.y = 0.1f;
						transform.position = position;
					}
				}
				else if (hit.collider.tag == "road")
				{
					isChangeY = true;
					if (isChangeY)
					{
						isRayCast_down = false;
						position = transform.position;
						position.y = 0.1f;
						transform.position = position;
						isChangeY = false;
					}
				}
			}
			if (Physics.Raycast(downBackOrigin, down, out hit, 50))
			{
				if (hit.collider.tag == "Car" || hit.collider.tag == "front" || hit.collider.tag == "back")
				{
					isChangeY = true;
					if (isChangeY)
					{
						isRayCast_down = false;
						position = transform.position;
						position.z = hit.collider.gameObject.transform.position.z + 20;
						position.y = 0.1f;
						transform.position = position;
					}
				}
				else if (hit.collider.tag == "road")
				{
					isChangeY = true;
					if (isChangeY)
					{
						isRayCast_down = false;
						position = transform.position;
						position.y = 0.1f;
						transform.position = position;
						isChangeY = false;
					}
				}
			}
		}
		Debug.DrawRay(frontOrigin, forward * 1, Color.blue);
		Debug.DrawRay(backOrigin, back * 1, Color.red);
		if (isRotation)
		{
			Debug.DrawRay(turnedFrontOrigin, forward * 1, Color.blue);
			Debug.DrawRay(turnedBackOrigin, back * 1, Color.red);
		}
		Debug.DrawRay(downOrigin, down * 50, Color.black);
		Debug.DrawRay(downFrontOrigin, down * 50, Color.black);
		Debug.DrawRay(downBackOrigin, down * 50, Color.black);
		// Positive when the car is behind the bike on z: with the bike at 500 and the car at 489
		// this is 11, so the car is recycled to z 830.
		float distanceBehindPlayer = Player_bike.position.z - transform.position.z;
		if (distanceBehindPlayer > 10)
		{
			car_Positioning();
			minSpeed = Mathf.Abs(UnityEngine.Random.Range(10, 10));
			position = transform.position;
			position.z = Player_bike.position.z + 330;
			transform.position = position;
		}
		// Keeps x within -8 to 8 after any move made earlier in this frame.
		if (transform.position.x > 8)
		{
			position = transform.position;
			position.x = 8;
			transform.position = position;
		}
		if (transform.position.x < -8)
		{
			position = transform.position;
			position.x = -8;
			transform.position = position;
		}
	}

	public virtual void car_Positioning()
	{
		// Integer Random.Range excludes its upper bound, so this gives 1 to 5.
		X_axis_position = Mathf.Abs(UnityEngine.Random.Range(1, 6));
		print(RuntimeServices.op_Addition("X_axis_position", X_axis_position));
		// A missing Traffic_mode key reads as 0, which matches neither mode and leaves the lane
		// unchanged.
		if (PlayerPrefs.GetInt("Traffic_mode") == 1)
		{
			// Mode 1 sets only x, leaving the rotation and isRotation as they were.
			if (X_axis_position == 1)
			{
				Vector3 position = transform.position;
				position.x = position1.transform.position.x;
				transform.position = position;
			}
			if (X_axis_position == 2)
			{
				Vector3 position = transform.position;
				position.x = position2.transform.position.x;
				transform.position = position;
			}
			if (X_axis_position == 3)
			{
				Vector3 position = transform.position;
				position.x = position3.transform.position.x;
				transform.position = position;
			}
			if (X_axis_position == 4)
			{
				Vector3 position = transform.position;
				position.x = position4.transform.position.x;
				transform.position = position;
			}
			if (X_axis_position == 5)
			{
				Vector3 position = transform.position;
				position.x = position5.transform.position.x;
				transform.position = position;
			}
			if (X_axis_position == 6)
			{
				car_Positioning();
			}
		}
		else
		{
			// Mode 2: lanes 1 to 3 face forward and lanes 4 and 5 face the other way, turned 180
			// degrees about the vertical axis, with isRotation set to match the probe origins used
			// in Update.
			if (PlayerPrefs.GetInt("Traffic_mode") != 2)
			{
				return;
			}
			if (X_axis_position == 1)
			{
				isRotation = false;
				transform.rotation = Quaternion.Euler(0, 0, 0);
				Vector3 position = transform.position;
				position.x = -7.5f;
				transform.position = position;
			}
			if (X_axis_position == 2)
			{
				isRotation = false;
				transform.rotation = Quaternion.Euler(0, 0, 0);
				Vector3 position = transform.position;
				position.x = -3.6f;
				transform.position = position;
			}
			if (X_axis_position == 3)
			{
				isRotation = false;
				transform.rotation = Quaternion.Euler(0, 0, 0);
				Vector3 position = transform.position;
				// Lane 3 takes its x from the marker, while the other mode-2 lanes use fixed
				// values: -7.5 and -3.6 facing forward, 3.6 and 7.5 turned.
				position.x = position3.transform.position.x;
				transform.position = position;
			}
			if (X_axis_position == 4)
			{
				isRotation = true;
				transform.rotation = Quaternion.Euler(0, 180, 0);
				Vector3 position = transform.position;
				position.x = 3.6f;
				transform.position = position;
			}
			if (X_axis_position == 5)
			{
				isRotation = true;
				transform.rotation = Quaternion.Euler(0, 180, 0);
				Vector3 position = transform.position;
				position.x = 7.5f;
				transform.position = position;
			}
			if (X_axis_position == 6)
			{
				car_Positioning();
			}
		}
	}

	public virtual void WheelTransformRotation()
	{
		// Turns each wheel minSpeed degrees per frame, not per second: at speed 10 and 60 frames a
		// second that is 600 degrees a second.
		for (int i = 0; i < Wheel_transform.Length; i++)
		{
			Wheel_transform[i].Rotate(Vector3.right * minSpeed);
		}
	}

	public virtual void Race()
	{
		// Each call adds 0.1, and because Update reapplies minSpeed every frame, the gain lasts.
		minSpeed += 0.1f;
		rb.velocity = transform.forward * minSpeed;
	}

	public virtual void Change_lane()
	{
		Vector3 position = transform.position;
		// The Lerp moves x a deltaTime fraction of the way to NewPosition, then Translate adds x
		// times deltaTime along local x, which is world -x for a turned car: from x 2 toward 6
		// with deltaTime 0.02, the Lerp gives 2.08 and Translate adds about 0.04.
		position.x = Mathf.Lerp(transform.position.x, NewPosition, Time.deltaTime);
		transform.position = position;
		transform.Translate(transform.position.x * Time.deltaTime, 0, 0);
	}

	public virtual void Main()
	{
	}
}
