/*
 * Sets up the chosen vehicle and the cameras for a ride, then switches between the ride cameras
 * and a crash camera. Awake activates the car picked by the Select_Car preference, messages the
 * bike container and cam_2, and enables one ride camera according to _Person. While the bike is
 * not crashed, Update applies the Cam_Position preference each frame through Cam_View. On a crash
 * it moves the crash camera to the active ride camera once and turns both ride cameras off.
 */
using System;
using UnityEngine;

[Serializable]
public class instantiation : MonoBehaviour
{
	public GameObject bike_container;

	public bike_Control bike_Script;

	public GameObject cam_1;

	public GameObject cam_2;

	public GameObject cam_Rag;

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

	public GameObject Selected_car;

	public bool IsTarget;

	public virtual void Awake()
	{
		// Indexes 0 to 11 pick the matching car; any other value leaves Selected_car at its
		// serialized value.
		int selectedIndex = PlayerPrefs.GetInt("Select_Car");
		if (selectedIndex == 0)
		{
			Selected_car = car_0;
		}
		else if (selectedIndex == 1)
		{
			Selected_car = car_1;
		}
		else if (selectedIndex == 2)
		{
			Selected_car = car_2;
		}
		else if (selectedIndex == 3)
		{
			Selected_car = car_3;
		}
		else if (selectedIndex == 4)
		{
			Selected_car = car_4;
		}
		else if (selectedIndex == 5)
		{
			Selected_car = car_5;
		}
		else if (selectedIndex == 6)
		{
			Selected_car = car_6;
		}
		else if (selectedIndex == 7)
		{
			Selected_car = car_7;
		}
		else if (selectedIndex == 8)
		{
			Selected_car = car_8;
		}
		else if (selectedIndex == 9)
		{
			Selected_car = car_9;
		}
		else if (selectedIndex == 10)
		{
			Selected_car = car_10;
		}
		else if (selectedIndex == 11)
		{
			Selected_car = car_11;
		}
		else
		{
			print(string.Empty);
		}
		Selected_car.SetActive(true);
		bike_container = GameObject.Find("Bikes_parent_container");
		bike_container.SendMessage("assignAnimator");
		bike_Script = bike_container.GetComponent<bike_Control>();
		cam_2.SendMessage("setTarget");
		// Replaces any assigned cam_1 with the object named MainCamera_1. If no _Person value is
		// stored, GetInt returns 0 and cam_2 is used.
		cam_1 = GameObject.Find("MainCamera_1");
		if (PlayerPrefs.GetInt("_Person") == 0)
		{
			cam_1.SetActive(false);
			cam_2.SetActive(true);
		}
		if (PlayerPrefs.GetInt("_Person") == 1)
		{
			cam_1.SetActive(true);
			cam_2.SetActive(false);
		}
	}

	public virtual void Update()
	{
		if (!bike_Script.isCrash)
		{
			Cam_View();
			cam_Rag.SetActive(false);
			IsTarget = false;
			return;
		}
		// IsTarget makes the crash camera set up once per crash and reset when the crash ends. It
		// starts where the active ride camera was, before both are turned off.
		if (!IsTarget)
		{
			if (cam_1.active)
			{
				cam_Rag.transform.position = cam_1.transform.position;
			}
			else if (cam_2.active)
			{
				cam_Rag.transform.position = cam_2.transform.position;
			}
			cam_Rag.SetActive(true);
			cam_Rag.SendMessage("setTarget_rag");
			IsTarget = true;
		}
		cam_1.SetActive(false);
		cam_2.SetActive(false);
	}

	public virtual void Cam_View()
	{
		// Cam_Position 0 or 1 selects cam_2 and 2 selects cam_1, writing the matching _Person so
		// that Awake starts the next scene on the same camera; each inner check reads back the
		// value just written.
		if (PlayerPrefs.GetInt("Cam_Position") == 0 || PlayerPrefs.GetInt("Cam_Position") == 1)
		{
			PlayerPrefs.SetInt("_Person", 0);
			if (PlayerPrefs.GetInt("_Person") == 0)
			{
				cam_1.SetActive(false);
				cam_2.SetActive(true);
			}
		}
		else if (PlayerPrefs.GetInt("Cam_Position") == 2)
		{
			PlayerPrefs.SetInt("_Person", 1);
			if (PlayerPrefs.GetInt("_Person") == 1)
			{
				cam_1.SetActive(true);
				cam_2.SetActive(false);
			}
		}
		else
		{
			print("default camera");
		}
	}
}
