using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Traffic car that drives straight along its own forward axis, swaps speed with a slower car
/// ahead, lifts off cars it spawned on top of, and respawns ahead of the player once passed.
/// </summary>
[Serializable]
public class traffic_fwd : MonoBehaviour
{
	public Transform position1;

	public Transform position2;

	public Transform position3;

	public Transform position4;

	public Transform position5;

	public Transform[] Wheel_transform;

	public float maxSpeed;

	public float minSpeed;

	public RaycastHit hit;

	public Transform Player_bike;

	public GameObject Player_bike_Container;

	public bike_Control Player_bike_Script;

	public gameplayGUI gui_script;

	public Rigidbody rb;

	public float X_axis_position;

	public bool isExchangeSpeed;

	public bool isChangeY;

	public bool isRayCast_down;

	public bool isGet;

	public float xF;

	public float xB;

	public float xD_1;

	public float xD_2;

	public float XL;

	public float XR;

	public bool isRotation;

	public float player_axoValue;

	public bool isFly;

	public bool isok;

	public GameObject FX_side_collision;

	public traffic_fwd F_car_script;

	public GameObject G_car_script;

	public bool IsNearPass;

	public int NearPass;

	public float LaneChangeTime;

	public float LaneTime;

	public float Lane;

	public float NewPosition;

	public traffic_fwd()
	{
		this.maxSpeed = (float)22;
	}

	public virtual void Start()
	{
		car_Positioning();
		if (GameObject.FindWithTag("Bike_Container") != null)
		{
			Player_bike_Container = GameObject.FindWithTag("Bike_Container");
		}
		Player_bike = (UnityEngine.Transform)Player_bike_Container.GetComponent(typeof(Transform));
		Player_bike_Script = (bike_Control)Player_bike_Container.GetComponent(typeof(bike_Control));
		gui_script = (gameplayGUI)GameObject.FindWithTag("gameplaygui").GetComponent(typeof(gameplayGUI));
		rb = (UnityEngine.Rigidbody)GetComponent(typeof(Rigidbody));
		// Random.Range with int arguments excludes the max, and both bounds are 10, so minSpeed
		// always starts at exactly 10.
		minSpeed = Mathf.Abs(UnityEngine.Random.Range((int)10, (int)10));
	}

	public virtual void Update()
	{
		// While paused, skip everything so velocity, raycasts and respawning do not advance.
		if (Time.timeScale == (float)0)
		{
			return;
		}
		// Velocity is reassigned every frame, so any push from a collision lasts only one frame.
		rb.velocity = transform.forward * minSpeed;
		WheelTransformRotation();
		Vector3 direction;
		Vector3 direction2;
		Vector3 direction3;
		Vector3 direction4;
		Vector3 direction5;
		Vector3 origin;
		Vector3 origin2;
		Vector3 origin3 = default(Vector3);
		Vector3 origin4 = default(Vector3);
		Vector3 origin5 = default(Vector3);
		Vector3 origin6 = default(Vector3);
		Vector3 origin7;
		float xr;
		float yr;
		float x;
		float x2;
		Vector3 vector8;
		float x3;
		Vector3 vector9;
		float x4;
		Vector3 vector10;
		float x5;
		Vector3 vector11;
		float x6;
		Vector3 vector12;
		float x7;
		Vector3 vector13;
		float num8;
		Vector3 vector14;
		float num9;
		Vector3 vector15;
		direction = transform.TransformDirection(Vector3.forward);
		direction2 = transform.TransformDirection(Vector3.down);
		direction3 = transform.TransformDirection(Vector3.back);
		direction4 = transform.TransformDirection(Vector3.left);
		direction5 = transform.TransformDirection(Vector3.right);
		xr = transform.position.x + XL;
		yr = transform.position.y + (float)1;
		vector15 = transform.position;
		origin = new Vector3(xr, yr, vector15.z);
		xr = transform.position.x + XR;
		yr = transform.position.y + (float)1;
		vector15 = transform.position;
		origin2 = new Vector3(xr, yr, vector15.z);
		// Cars facing the other way (isRotation) cast their forward probe from origin3, behind by
		// xB, instead of origin5 ahead by xF.
		if (isRotation)
		{
			xr = transform.position.x;
			yr = transform.position.y + (float)1;
			vector15 = transform.position;
			origin3 = new Vector3(xr, yr, vector15.z - xB);
			xr = transform.position.x;
			yr = transform.position.y + (float)1;
			vector15 = transform.position;
			origin4 = new Vector3(xr, yr, vector15.z + xF);
		}
		else
		{
			xr = transform.position.x;
			yr = transform.position.y + (float)1;
			vector15 = transform.position;
			origin5 = new Vector3(xr, yr, vector15.z + xF);
			xr = transform.position.x;
			yr = transform.position.y + (float)1;
			vector15 = transform.position;
			origin6 = new Vector3(xr, yr, vector15.z - xB);
		}
		xr = transform.position.x;
		yr = transform.position.y;
		vector15 = transform.position;
		origin7 = new Vector3(xr, yr, vector15.z);
		xr = transform.position.x;
		yr = transform.position.y + (float)1;
		vector15 = transform.position;
		Vector3 origin8 = new Vector3(xr, yr, vector15.z + xD_1);
		xr = transform.position.x;
		yr = transform.position.y + (float)1;
		vector15 = transform.position;
		Vector3 origin9 = new Vector3(xr, yr, vector15.z - xD_2);
		if (isRotation)
		{
			// Only a 1-unit ray ahead is checked, so a car reacts only when nearly touching the
			// "back" collider of the car in front.
			if (Physics.Raycast(origin3, direction, out hit, (float)1))
			{
				if (hit.collider.tag == "back")
				{
					// The front car's script is fetched once and cached until the ray hits
					// something not tagged "back", or nothing.
					if (!isGet)
					{
						// Assumes the "back" collider sits on a child of the car root that holds
						// traffic_fwd.
						F_car_script = (traffic_fwd)hit.collider.gameObject.transform.parent.gameObject.GetComponent(typeof(traffic_fwd));
						isGet = true;
					}
					if (minSpeed > F_car_script.minSpeed)
					{
						isExchangeSpeed = true;
						if (isExchangeSpeed)
						{
							x = minSpeed;
							minSpeed = F_car_script.minSpeed;
							F_car_script.minSpeed = x;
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
		else if (Physics.Raycast(origin5, direction, out hit, (float)1))
		{
			if (hit.collider.tag == "back")
			{
				if (!isGet)
				{
					F_car_script = (traffic_fwd)hit.collider.gameObject.transform.parent.gameObject.GetComponent(typeof(traffic_fwd));
					isGet = true;
				}
				// Swapping speeds makes the faster rear car take the slower speed and hands its
				// own to the car ahead, so it pulls away and the two never overlap.
				if (minSpeed > F_car_script.minSpeed)
				{
					isExchangeSpeed = true;
					if (isExchangeSpeed)
					{
						x = minSpeed;
						minSpeed = F_car_script.minSpeed;
						F_car_script.minSpeed = x;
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
		// Runs only while isRayCast_down is set; any of the three downward rays hitting a car or
		// road clears it, so the check settles once.
		if (isRayCast_down)
		{
			if (Physics.Raycast(origin7, direction2, out hit, (float)50))
			{
				// Landing on another car means this one was spawned on top of it; it is moved 20
				// units ahead of that car and dropped to road height.
				if (hit.collider.tag == "Car" || hit.collider.tag == "front" || hit.collider.tag == "back")
				{
					isChangeY = true;
					if (isChangeY)
					{
						isRayCast_down = false;
						// Example: a car below at z = 400 puts this car at z = 420, y = 0.1.
						x2 = hit.collider.gameObject.transform.position.z + (float)20;
						vector8 = transform.position;
						vector8.z = x2;
						transform.position = vector8;
						x3 = 0.1f;
						vector9 = transform.position;
						vector9.y = x3;
						transform.position = vector9;
					}
				}
				else if (hit.collider.tag == "road")
				{
					isChangeY = true;
					if (isChangeY)
					{
						isRayCast_down = false;
						x4 = 0.1f;
						vector10 = transform.position;
						vector10.y = x4;
						transform.position = vector10;
						isChangeY = false;
					}
				}
			}
			// Same test from a point xD_1 ahead, so a car overlapping only the front end is still
			// caught.
			if (Physics.Raycast(origin8, direction2, out hit, (float)50))
			{
				if (hit.collider.tag == "Car" || hit.collider.tag == "front" || hit.collider.tag == "back")
				{
					isChangeY = true;
					if (isChangeY)
					{
						isRayCast_down = false;
						x5 = hit.collider.gameObject.transform.position.z + (float)20;
						vector11 = transform.position;
						vector11.z = x5;
						transform.position = vector11;
						x6 = 0.1f;
						vector12 = transform.position;
						vector12.y = x6;
						transform.position = vector12;
					}
				}
				else if (hit.collider.tag == "road")
				{
					isChangeY = true;
					if (isChangeY)
					{
						isRayCast_down = false;
						x7 = 0.1f;
						vector13 = transform.position;
						vector13.y = x7;
						transform.position = vector13;
						isChangeY = false;
					}
				}
			}
			// Same test from a point xD_2 behind, for overlaps at the rear.
			if (Physics.Raycast(origin9, direction2, out hit, (float)50))
			{
				if (hit.collider.tag == "Car" || hit.collider.tag == "front" || hit.collider.tag == "back")
				{
					isChangeY = true;
					if (isChangeY)
					{
						isRayCast_down = false;
						num8 = hit.collider.gameObject.transform.position.z + (float)20;
						vector14 = transform.position;
						vector14.z = num8;
						transform.position = vector14;
						num9 = 0.1f;
						vector15 = transform.position;
						vector15.y = num9;
						transform.position = vector15;
					}
				}
				else if (hit.collider.tag == "road")
				{
					isChangeY = true;
					if (isChangeY)
					{
						isRayCast_down = false;
						float num10 = 0.1f;
						vector15 = transform.position;
						vector15.y = num10;
						transform.position = vector15;
						isChangeY = false;
					}
				}
			}
		}
		Debug.DrawRay(origin5, direction * (float)1, Color.blue);
		Debug.DrawRay(origin6, direction3 * (float)1, Color.red);
		if (isRotation)
		{
			Debug.DrawRay(origin3, direction * (float)1, Color.blue);
			Debug.DrawRay(origin4, direction3 * (float)1, Color.red);
		}
		Debug.DrawRay(origin7, direction2 * (float)50, Color.black);
		Debug.DrawRay(origin8, direction2 * (float)50, Color.black);
		Debug.DrawRay(origin9, direction2 * (float)50, Color.black);
		// Positive when the player is ahead; once more than 10 units past, the car is recycled.
		float num11 = Player_bike.position.z - transform.position.z;
		if (!(num11 <= (float)10))
		{
			car_Positioning();
			minSpeed = Mathf.Abs(UnityEngine.Random.Range((int)10, (int)10));
			// Respawn 330 units ahead of the player with a new lane and the fixed speed of 10.
			// Example: player at z = 1000 gives z = 1330.
			float z = Player_bike.position.z + (float)330;
			Vector3 vector4 = transform.position;
			vector4.z = z;
			transform.position = vector4;
		}
		// Clamp x to the road span of -8 to 8 after any lane move or respawn.
		if (!(transform.position.x <= (float)8))
		{
			int x8 = 8;
			Vector3 vector5 = transform.position;
			vector5.x = x8;
			transform.position = vector5;
		}
		if (!(transform.position.x >= (float)(-8)))
		{
			int x9 = -8;
			Vector3 vector6 = transform.position;
			vector6.x = x9;
			transform.position = vector6;
		}
	}

	/// <summary>
	/// Picks a lane from 1 to 5; Random.Range with ints excludes 6, so the value-6 branches never
	/// run. Modes other than 1 or 2 leave the car where it is.
	/// </summary>
	public virtual void car_Positioning()
	{
		X_axis_position = Mathf.Abs(UnityEngine.Random.Range((int)1, (int)6));
		print(RuntimeServices.op_Addition("X_axis_position", X_axis_position));
		// Mode 1: all cars face the same way, placed on the x of one of the five lane markers.
		if (PlayerPrefs.GetInt("Traffic_mode") == (int)1)
		{
			if (X_axis_position == (float)1)
			{
				float x = position1.transform.position.x;
				Vector3 vector = transform.position;
				vector.x = x;
				transform.position = vector;
			}
			if (X_axis_position == (float)2)
			{
				float x2 = position2.transform.position.x;
				Vector3 vector4 = transform.position;
				vector4.x = x2;
				transform.position = vector4;
			}
			if (X_axis_position == (float)3)
			{
				float x3 = position3.transform.position.x;
				Vector3 vector7 = transform.position;
				vector7.x = x3;
				transform.position = vector7;
			}
			if (X_axis_position == (float)4)
			{
				float x4 = position4.transform.position.x;
				Vector3 vector10 = transform.position;
				vector10.x = x4;
				transform.position = vector10;
			}
			if (X_axis_position == (float)5)
			{
				float x5 = position5.transform.position.x;
				Vector3 vector13 = transform.position;
				vector13.x = x5;
				transform.position = vector13;
			}
			if (X_axis_position == (float)6)
			{
				car_Positioning();
			}
		}
		else
		{
			// Mode 2: lanes 1 to 3 face forward and lanes 4 and 5 face the other way, with
			// isRotation set to match the probe origins used in Update.
			if (!(PlayerPrefs.GetInt("Traffic_mode") == (int)2))
			{
				return;
			}
			if (X_axis_position == (float)1)
			{
				isRotation = false;
				int y = 0;
				Quaternion quaternion = transform.rotation;
				// y is an Euler angle about the vertical axis.
				quaternion = Quaternion.Euler(0, y, 0);
				transform.rotation = quaternion;
				float x6 = -7.5f;
				Vector3 vector16 = transform.position;
				vector16.x = x6;
				transform.position = vector16;
			}
			if (X_axis_position == (float)2)
			{
				isRotation = false;
				int y2 = 0;
				Quaternion quaternion4 = transform.rotation;
				quaternion4 = Quaternion.Euler(0, y2, 0);
				transform.rotation = quaternion4;
				float x7 = -3.6f;
				Vector3 vector19 = transform.position;
				vector19.x = x7;
				transform.position = vector19;
			}
			if (X_axis_position == (float)3)
			{
				isRotation = false;
				int y3 = 0;
				Quaternion quaternion7 = transform.rotation;
				quaternion7 = Quaternion.Euler(0, y3, 0);
				transform.rotation = quaternion7;
				float x8 = position3.transform.position.x;
				Vector3 vector22 = transform.position;
				vector22.x = x8;
				transform.position = vector22;
			}
			if (X_axis_position == (float)4)
			{
				isRotation = true;
				int y4 = 180;
				Quaternion quaternion10 = transform.rotation;
				quaternion10 = Quaternion.Euler(0, y4, 0);
				transform.rotation = quaternion10;
				float x9 = 3.6f;
				Vector3 vector25 = transform.position;
				vector25.x = x9;
				transform.position = vector25;
			}
			if (X_axis_position == (float)5)
			{
				isRotation = true;
				int y5 = 180;
				Quaternion quaternion13 = transform.rotation;
				quaternion13 = Quaternion.Euler(0, y5, 0);
				transform.rotation = quaternion13;
				float x10 = 7.5f;
				Vector3 vector28 = transform.position;
				vector28.x = x10;
				transform.position = vector28;
			}
			if (X_axis_position == (float)6)
			{
				car_Positioning();
			}
		}
	}

	/// <summary>
	/// Wheel spin per frame is proportional to speed and not scaled by deltaTime, so it varies with
	/// frame rate.
	/// </summary>
	public virtual void WheelTransformRotation()
	{
		for (int i = 0; i < Wheel_transform.Length; i++)
		{
			Wheel_transform[i].Rotate(Vector3.right * minSpeed);
		}
	}

	/// <summary>
	/// Each call raises speed by 0.1 and applies it at once.
	/// </summary>
	public virtual void Race()
	{
		minSpeed += 0.1f;
		rb.velocity = transform.forward * minSpeed;
	}

	public virtual void Change_lane()
	{
		// Eases x toward NewPosition by deltaTime as the lerp fraction, so it slows as it nears
		// the target.
		float x = Mathf.Lerp(transform.position.x, NewPosition, Time.deltaTime);
		Vector3 vector = transform.position;
		vector.x = x;
		transform.position = vector;
		transform.Translate(transform.position.x * Time.deltaTime, (float)0, (float)0);
	}

	public virtual void Main()
	{
	}
}
