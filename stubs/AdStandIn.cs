// Stand-in for the ad SDK scripts that the game messages: a rewarded video (IncentiveADS) and an
// interstitial (CallAdmobInter). No ad service is called; the scene sets where the answer goes.
using UnityEngine;

public class AdStandIn : MonoBehaviour
{
	/// <summary>The object that gets the finished or the no-video message.</summary>
	public GameObject reportTo;
	public string finishedMessage = "VideoAddReward";
	public string noVideoMessage = "AdNotAv";
	public bool videoReady = true;

	bool requested;

	/// <summary>A rewarded video: the answer comes on the next Update, as a video plays before it finishes.</summary>
	public void IncentiveADS()
	{
		requested = true;
	}

	public void Update()
	{
		if (!requested) return;
		requested = false;
		reportTo.SendMessage(videoReady ? finishedMessage : noVideoMessage);
	}

	public void CallAdmobInter()
	{
		Debug.Log("interstitial shown");
	}
}
