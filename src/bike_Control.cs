/*
 * Drives the player bike in a Unity scene: each frame Update moves the rigidbody forward at
 * `speed`, runs a countdown in game mode 2, handles crash and time-over states, and reports speed,
 * distance and cash to gameplayGUI. FixedUpdate reads tilt from the accelerometer or the
 * horizontal axis and low-pass filters it to steer and lean the Bike transform. Trigger and
 * collision callbacks end the run through GameOver, add clock time or boost on near passes, and
 * add cash. gameplayGUI and this class share flags such as play_Engine, stop_Engine, isRestart and
 * isWatchVideo, while PlayerPrefs supplies game mode, car, camera and stored cash. animator,
 * Fx_TurboBoost_B and Bike_Obj must be set by assignAnimator or the inspector before Update and
 * GameOver use them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bike_Control : MonoBehaviour {
	
	/*Ctatic variables*/
	public bool isPC;
	public Animator animator;
	public AudioClip sound_Time_Over;
	
	public Transform[] Wheel_transform;
	public GameObject[] RagDoll_Array;
	public Transform Bike;
	public GameObject Bike_Obj;
	public GameObject Bike_Collider;
	public GameObject Handle;
	public GameObject Bike_Rag;
	public GameObject Shadow;
	public GameObject FX_pickup_bolt;
	public GameObject FxSpeed_color;
	public GameObject Dirt_particle;
	public GameObject Fx_TurboBoost_B;
	
	
	/*Dynamic Variables*/
	public int currentSpeed;
	/// <summary>
	/// Commanded forward speed; Update and the callbacks copy it into rb.velocity along
	/// transform.forward.
	/// </summary>
	public float speed;
	public float topSpeed;
	public float minSpeed;
	public float BrakeFactor = 1f;
	public float RaceFactor = .1f;
	public float DecelerationFactor = .1f;
	public float AccelerationFactor = .15f;
	/// <summary>
	/// Amount taken off speed on each frame after the clock runs out, until the bike stops.
	/// </summary>
	public float GameOverFactor;
	public int display_amount;
	public float time_interval;
	
	/*Time Variables*/
	public float TotalPlayTime;
	public float GivenTime;
	public float CheckPointTime = 10f;
	public float NearPass_time = 1;
	
    /*Distance*/
	public float Distance;
	
	/*Incentive*/
	public int Time_Incentive;
	
	

	/*Other*/
	public Rigidbody rb;
	
	/*Controls*/
	public Vector2 ratio;
	public Rect BrakeZone ;
	public Rect RaceZone ;
	
	public GUIStyle raceBtn;
	public GUIStyle brakeBtn;
	
	/*GUI Script*/
	public gameplayGUI gui_script;
	
	public GameObject HitObj_Parent;
	public GameObject HitObj;
	public traffic_fwd traffic_script;
	/*Touch & Do*/
	public bool isNeutral;
	/// <summary>
	/// isEnable_GameOver marks a crash and waits about three seconds before the video prompt;
	/// isEnable_GameOver_T marks time over and is handled in the same frame it is seen.
	/// </summary>
	public bool isEnable_GameOver,isEnable_GameOver_T;
	public bool isDisable_Speed;
	public bool isCheckPoint;
	public float x,y;
	public bool soudOff;
	
	/*Bike Tilt*/
	Vector3 euler = new Vector3(0,0,0);
	Vector3 euler_wheels = new Vector3(0,0,0);
	public float Rotate_LR;
	public float MyAnim_value;
	
	/*Accelerometer*/
	public Vector3 My_Accelerometer;
	public int axoSpeed;
	public Quaternion rot_wheels;
	public Quaternion rot_handle;
	
	/*Low pass filter*/
	public float AccelerometerUpdateInterval = 0.05f;
	public float LowPassKernelWidthInSeconds = 1.0f;
	/// <summary>
	/// Share of the gap to the newest reading that the filter closes per FixedUpdate.
	/// </summary>
	private float LowPassFilterFactor;
	private Vector3 lowPassValue=Vector3.zero;
	
	/*Race Brake Controls*/
	public bool  isBrake_Btn_down	;
	public bool  isRace_Btn_down	;
	/// <summary>
	/// -1 means no finger currently owns the button.
	/// </summary>
	public int   Brake_FingerId  	=-1;
	public int   Race_FingerId		=-1;
		
	public GUIStyle label_anim;
	public GUIStyle label_accel;
	/*Bolt Pickup & Near Pass Count*/
	public int near_pass	;
	public float HitFactor	;
	public int near_pass_incentive;
	
	public bool IsBoost;
	public bool isCrash;
	public Vector3 velocity_crash;
	public GameObject Ragdoll_Active;
	public GameObject Rag_clone;
	
	/*Cash Count*/
	public float Cash_Count;

	/// <summary>
	/// Runs on the field initializer values, so the factor is 0.05 / 1.0 = 0.05; changing the two
	/// public fields later does not recompute it.
	/// </summary>
	public bike_Control(){
		LowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
	}

	/*Awake*/
	public virtual void Awake(){
		if(PlayerPrefs.GetInt("Game_mode")==2){
			// Scales from a 1280x800 layout; heights use ratio.x too, so buttons keep their shape.
			// On 1920x1200, ratio.x is 1.5 and RaceZone becomes x 1657.5, y 937.5, size 211.5 x
			// 216 in top-left GUI coordinates.
			ratio = new Vector2(Screen.width / 1280f, Screen.height / 800f);
			BrakeZone = new Rect(Screen.width - 1240f * ratio.x, Screen.height - 175 * ratio.x, 141f * ratio.x, 144f * ratio.x);
			RaceZone = new Rect(Screen.width - 175f * ratio.x, Screen.height - 175 * ratio.x, 141f * ratio.x, 144f * ratio.x);
			
			raceBtn.hover.background = Resources.Load("Race_2") as Texture2D;
			raceBtn.normal.background =Resources.Load("Race_1") as Texture2D;
			
			brakeBtn.hover.background = Resources.Load("Brake_2") as Texture2D;
			brakeBtn.normal.background = Resources.Load("Brake_1") as Texture2D;
		}
	}
	/*Animator*/
	public virtual void assignAnimator(){
	// Each tag must match an object, otherwise the next call on the null result fails.
	Bike_Obj = GameObject.FindWithTag("player_car");
	animator = Bike_Obj.GetComponent(typeof(Animator)) as Animator;
	
	Fx_TurboBoost_B = GameObject.FindWithTag("Turbo_fx");
	// The turbo effect starts hidden; Update only starts a boost while it is inactive.
	Fx_TurboBoost_B.SetActive(false);
	
	Handle = GameObject.FindWithTag("handle");
	}
	/*START*/
	public virtual void Start () {
	/*Not to Sleep the Produt*/
	Screen.sleepTimeout = SleepTimeout.NeverSleep;
	
	// The saved cash seeds both the real total and the displayed counter, so Deposit has nothing
	// to count up at start.
	Cash_Count = PlayerPrefs.GetInt("Cash_In_Hand");
	display_amount =  PlayerPrefs.GetInt("Cash_In_Hand");
	
	/*Initialization*/
	Time.timeScale = 1;
	
	
	gui_script = GameObject.FindWithTag("gameplaygui").GetComponent(typeof(gameplayGUI)) as gameplayGUI;
	gui_script.play_Engine = true;
	
	rb = GetComponent<Rigidbody>();
	// Sets the starting speed, minSpeed and topSpeed for the current mode and car.
	TopSpeed();
		
	}
	public virtual void Update () {
		// Runs first so a restart raised by the GUI clears crash state before this frame's logic.
		KeepGoing();
		/*Calculate time to tackle the situation*/
		if(PlayerPrefs.GetInt("Game_mode")==2  && !isCrash) {				 
		// gameplayGUI's flag acts as a one-time latch so GivenTime is copied in only once per run.
		if(!gui_script.isSetPlayTime){
		TotalPlayTime = GivenTime;
		gui_script.isSetPlayTime = true;
		}
		TotalPlayTime -= Time.deltaTime;
		// Cast truncates, so 9.7 seconds shows as 9.
		gui_script.displayTotalTime = (int) TotalPlayTime;
		
		if(TotalPlayTime >0){
		isDisable_Speed = false;
		}
		else 
		{
		TotalPlayTime =0;
		gui_script.play_Time_Over = true ;
		isDisable_Speed = true;
		
		}
		
        if(isDisable_Speed==true)
		{
		 	// Slows the bike each frame while it still moves; once stopped, plays the time-over
		 	// sound once (soudOff latches) and raises isEnable_GameOver_T.
		 	if(currentSpeed >0)
			{
				 speed-= GameOverFactor;
			     rb.velocity = transform.forward * speed;
			}
			else 
			{
				if(gui_script.watchCount<2 && PlayerPrefs.GetInt("Game_mode")==2 && !soudOff)
				{
				soudOff = true;
				audio.clip=sound_Time_Over;
				audio.loop = false;
				if(PlayerPrefs.GetInt("Sound_state")==0) audio.Play();
				}
				
				speed =0;
				rb.velocity = transform.forward * speed;
				isEnable_GameOver_T = true;
				isDisable_Speed  = false;
				gui_script.stop_Engine = true;
				
			}	
		}
		
		
		}
		if(isEnable_GameOver_T){
		isNeutral = true;
		gui_script.play_Engine = false;
		gui_script.stop_Engine = true;
		Dirt_particle.SetActive(false);
		FxSpeed_color.SetActive(false);
		isDisable_Speed = false;
		gui_script.isWatchVideo = true;
		isEnable_GameOver_T=false;
		}
		if(isEnable_GameOver){
		isNeutral = true;
		gui_script.play_Engine = false;
		gui_script.stop_Engine = true;
		Dirt_particle.SetActive(false);
		FxSpeed_color.SetActive(false);
		
		
		// deltaTime is scaled by Time.timeScale, and GameOver sets it to 0.5, so these 3 game
		// seconds last about 6 real seconds.
		time_interval +=Time.deltaTime;
		if(time_interval>3){
		gui_script.isWatchVideo = true;
		isEnable_GameOver = false;
		time_interval=0;
		}
		}
		
			// Camera position 2 skips the checkpoint animation.
			if(isCheckPoint && PlayerPrefs.GetInt("Cam_Position")!=2)
			{
			animator.SetInteger("transition",2);
			isCheckPoint=false;
			}
		if(isPC==true)
		{
		PC_Controls();
		}
		
		currentSpeed = (int)Vector3.Magnitude(rb.velocity);
		gui_script.display_speed = currentSpeed;
		
		// Kilometres if one unit is a metre; the format-and-parse step rounds to one decimal, e.g.
		// z 12345 gives 12.345, "12.3", then 12.3.
		Distance = transform.position.z / 1000;
		gui_script.display_distance = GetFloat((Distance.ToString("F1")),0);
		
		WheelTransformRotation();
	

		
		// Neutral is set by crash or time-over and freezes speed input, velocity writes and cash
		// counting.
		if(isNeutral==false){
		if(PlayerPrefs.GetInt("Game_mode")==2){
		// Deceleration and RaceBrake_Functionality use the button flags from the previous frame's
		// Race_Brake, so touch input acts one frame late; PC keys were read above and act this
		// frame.
		Deceleration();
		RaceBrake_Functionality();
		Race_Brake();
		}
		
		rb.velocity = transform.forward * speed;
		// Started every frame while the effect is off, but ApplyBoost does nothing unless IsBoost
		// is set, so only one boost runs at a time.
		if(!Fx_TurboBoost_B.activeSelf) StartCoroutine(ApplyBoost());
		Deposit();
		
		}
		
		
		
	}
	public virtual void FixedUpdate()
	{
	
	// The filter below still runs while neutral, so its value keeps easing toward the last raw
	// reading.
	if(isNeutral==false)
	Accelerometer();
	
	LowPassFilterAccelerometer();
	
	}
	public virtual void WheelTransformRotation()
	{
		// Spins each wheel about its local axis by speed degrees per frame, e.g. 35 degrees at
		// speed 35.
		for(int i=0; i<Wheel_transform.Length; i++)
		Wheel_transform[i].Rotate(-Vector3.forward*speed);
	}

	
	/*Minimum Speed*/
	public virtual void VehicleMinimumSpeed () {
	
		// Triggers only when currentSpeed is more than one unit under minSpeed: with minSpeed 35,
		// 33 accelerates and 34 does not.
		if(currentSpeed <   minSpeed - 1)
		{
      		speed += AccelerationFactor ;
     		rb.velocity = transform.forward * speed;
     		
		}	
			
	}
	 /*DecelerationFactor de acclerate*/
		public virtual void Deceleration () {
     	// Coasting only: with no button held the bike slows by DecelerationFactor per frame down
     	// to minSpeed.
     	if(isBrake_Btn_down==false && isRace_Btn_down==false && currentSpeed > minSpeed)
		{
      		speed-=  DecelerationFactor;
     	} 
	}
	/*Return Float*/
	public virtual float GetFloat(string stringValue, float defaultValue){
			float value = defaultValue;
			// TryParse writes 0 to value when parsing fails, so defaultValue does not survive a
			// failed parse.
			float.TryParse(stringValue, out value);
			return value;
	}
	public virtual void Accelerometer(){
	
		if(isPC==false)
		My_Accelerometer = Input.acceleration;
		else 
		My_Accelerometer.x = Input.GetAxis("Horizontal");
		
		// Keeps the bike within 9.5 units of the road centre line.
		var limit = Mathf.Clamp(transform.position.x, -9.5f, 9.5f);
		
		var temp = transform.position;
		temp.x = limit;
		transform.position = temp;
		
				
		
		if(PlayerPrefs.GetInt("_Person")==0)
		{
			animator.SetFloat("accelerometer",lowPassValue.x*4);
			
			euler_wheels.y = Rotate_LR*lowPassValue.x*2;
		
			rot_wheels=Quaternion.Euler(euler_wheels);
		    // Quaternion.Lerp clamps t to 0..1, so with currentSpeed 1 or more the bike snaps
		    // straight to rot_wheels.
		    Bike.transform.rotation = Quaternion.Lerp(transform.rotation,rot_wheels,currentSpeed);
		}
		
		else if(PlayerPrefs.GetInt("_Person")==1)	
		{
			animator.SetFloat("accelerometer",0);
		
			// Steering grows with speed; with Rotate_LR 10, filtered x 0.5 and speed 50 this gives
			// 10 degrees of yaw and -10 of roll.
			euler_wheels.y = Rotate_LR*lowPassValue.x*currentSpeed/25;
			euler_wheels.z = -Rotate_LR*lowPassValue.x*currentSpeed/25;
			
			rot_wheels=Quaternion.Euler(euler_wheels);
		    Bike.transform.rotation = Quaternion.Lerp(transform.rotation,rot_wheels,currentSpeed);	
		}
	}
	
	public virtual Vector3 LowPassFilterAccelerometer()
	{
	// Exponential smoothing: each step moves 5% of the way to the raw reading, damping sensor
	// jitter.
	lowPassValue = Vector3.Lerp(lowPassValue, My_Accelerometer, LowPassFilterFactor);
	return lowPassValue;
	}
	/*Race and Brake Functionality*/
	public virtual void RaceBrake_Functionality () {
		
		// Holding both buttons counts as braking only.
		if(isBrake_Btn_down==true && isRace_Btn_down==true)
		{	
		isRace_Btn_down = false;
		}
		
		if(isRace_Btn_down==true)
		{
			// The check uses the truncated currentSpeed, so speed may pass topSpeed by a fraction
			// before stopping.
			if(currentSpeed < topSpeed )
			{
				speed+=RaceFactor;
     		}
		}	
		else if(isBrake_Btn_down==true && currentSpeed > minSpeed)
		{
      			speed-=BrakeFactor;
     	} 
			
	}
	
	/*Race Brake*/
	public virtual void Race_Brake () {
	
		int touchCount = Input.touchCount;
				
	for(int fingerIndex=0;fingerIndex<touchCount;fingerIndex++){
		Touch touch = Input.GetTouch(fingerIndex);
		bool _gas = false;
		
		Vector2 mousePos = touch.position;
		// Touch y starts at the bottom; flipping it matches the top-left origin of the GUI Rects.
		mousePos.y = Screen.height - mousePos.y;
		
		if(RaceZone.Contains(mousePos )==true)
		{
		_gas = true;
		}
		if(_gas){
			
			// A touch inside the zone claims the button for its finger; that finger then holds it
			// until the touch ends or is cancelled, even if it slides out of the zone.
			if(Race_FingerId == -1 || Race_FingerId != touch.fingerId){
			Race_FingerId = touch.fingerId;
			}
		}
			
		if(Race_FingerId == touch.fingerId){
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
				isRace_Btn_down  = false;
				Race_FingerId = -1;
			}else{
				isRace_Btn_down = true;
			}
		}
		
		/*Brake*/
		bool _brake =false;
		if(BrakeZone.Contains(mousePos )==true){
		 _brake = true;
		}
		if(_brake){
			if(Brake_FingerId == -1 || Brake_FingerId != touch.fingerId){
			Brake_FingerId = touch.fingerId;
			}
		}
		
		if(Brake_FingerId == touch.fingerId){
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
				isBrake_Btn_down = false;
				Brake_FingerId = -1;
			}else{
				isBrake_Btn_down = true;
			}
		}
    }
	}
	
	public virtual void PC_Controls () {
	/*Acceleration control*/
	if(Input.GetKey("up")==true)isRace_Btn_down	= true; else isRace_Btn_down = false;
	/*Brake Control*/
	if(Input.GetKey("down")==true) isBrake_Btn_down = true; else isBrake_Btn_down= false;
	}
	
	public virtual void OnGUI(){
	
		// Return values are ignored; pressing is detected by Race_Brake from raw touches or by
		// PC_Controls.
		GUI.Button(RaceZone,string.Empty,raceBtn);
		GUI.Button(BrakeZone,string.Empty,brakeBtn);
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(Screen.width / 1280.0f,Screen.height / 800.0f, 1));
	}
	/*OnTriggerEnter*/
	public virtual IEnumerator OnTriggerEnter( Collider other  ) {
	
	
	// Hits are ignored while the GUI's respawn timer is above zero.
	if(gui_script.timer_respawn <= 0)
	{
		velocity_crash = this.gameObject.rigidbody.velocity;
		
	if(other.collider.gameObject.tag.Equals("Car"))
		{
			Dirt_particle.SetActive(false);
			FxSpeed_color.SetActive(false);
			print(" tag : car > game over");
			if(!isCrash)	GameOver();
		}
	
	else if(other.collider.gameObject.tag.Equals("SideLimit"))
		{
			Dirt_particle.SetActive(false);
			FxSpeed_color.SetActive(false);
			print(" tag : road > game over");
			if(!isCrash)	GameOver();
		}

	// This chain is separate from the car and side-limit check above, so near_box and pickup tags
	// are still tested after it.
	if(other.gameObject.tag=="near_box")
	{
	print("near_box");
	if(PlayerPrefs.GetInt("Game_mode")==2)
	{
	TotalPlayTime += NearPass_time;
	print("clock ++ ");
	near_pass ++;
		// Every tenth near pass stores an incentive of 100 and restarts the count.
		if(near_pass >=10)
		{
		near_pass_incentive = near_pass*10;
		near_pass = 0;
		}
		}
		else if(PlayerPrefs.GetInt("Game_mode")==1)
		{    
		IsBoost =true;
		print("Speed ++ ");
		
		// In mode 1 each near pass adds 5 speed and 20 cash below top speed; at or above it, speed
		// is clamped to topSpeed.
		if(currentSpeed < topSpeed)
		{
			speed+=5;
			Cash_Count +=20;
			PlayerPrefs.SetInt("Cash_In_Hand",(int)Cash_Count);
		}
		else speed = topSpeed;
		
		rb.velocity = transform.forward * speed;
		}

	}
	else if(other.gameObject.tag=="Cash")
	{
	gui_script.play_ClockPickup= true;
		FX_pickup_bolt.SetActive(true);
		print("Cash");
		
		Destroy(other.gameObject);
		// WaitForSeconds uses scaled time, so after a crash this wait runs longer in real time;
		// the 100 cash lands only after it.
		yield return new WaitForSeconds(0.5f);
		FX_pickup_bolt.SetActive(false);
		Cash_Count +=100;
		PlayerPrefs.SetInt("Cash_In_Hand",(int)Cash_Count);
	}else if(other.gameObject.tag=="back"){
	print(" tag : back > game over");
			Dirt_particle.SetActive(false);
			FxSpeed_color.SetActive(false);
			if(!isCrash)	GameOver();
	}else if(other.gameObject.tag=="front"){
	print(" tag : front > game over");
			Dirt_particle.SetActive(false);
			FxSpeed_color.SetActive(false);
			// The front trigger's parent must carry traffic_fwd; its minSpeed is zeroed.
			traffic_script = other.gameObject.transform.parent.gameObject.GetComponent(typeof(traffic_fwd)) as traffic_fwd;
			traffic_script.minSpeed =0;
			
			if(!isCrash)	GameOver();
	}
	}
	}
	
	/*ApplyBoost*/
	public virtual IEnumerator ApplyBoost()
	{ 
	if(IsBoost == true)
	{
		
	// The effect stays on for two seconds and its active state blocks Update from starting another
	// boost meanwhile.
	Fx_TurboBoost_B.SetActive(true);
	gui_script.play_Boost_ON=true;
	yield return new WaitForSeconds(2);
	Fx_TurboBoost_B.SetActive(false);
	gui_script.stop_Boost_ON=true;
	
	
	IsBoost = false;
	}
	}
	/*OnCollisionEnter*/
	public virtual void OnCollisionEnter( Collision col  ) {
	// Unlike OnTriggerEnter, this path does not check the respawn timer.
	velocity_crash = col.impactForceSum;
		if(col.gameObject.tag =="Car")
		{
			Dirt_particle.SetActive(false);
			FxSpeed_color.SetActive(false);
			print(" tag : car > game over");
			if(!isCrash)	GameOver();
		}
		else if(col.gameObject.tag =="SideLimit")
		{
			Dirt_particle.SetActive(false);
			FxSpeed_color.SetActive(false);
			print(" tag : road > game over");
			if(!isCrash)	GameOver();
		}
	
	}
	/*Game Over*/
	public virtual void GameOver(){
		// The isCrash guards in the callers make this run once per crash.
		animator.SetInteger("transition", 1);	
		gui_script.stop_Engine = true;
		gui_script.play_HiCrash= true ;
		
		isEnable_GameOver = true;
		isCrash =true;
		isNeutral = true;
		
		// Ragdoll must choose the prefab before it is instantiated.
		Ragdoll();
		
		Rag_clone = Instantiate(Ragdoll_Active,new Vector3(transform.position.x,transform.position.y,transform.position.z),Quaternion.identity)as GameObject;
		// The impulse uses the bike's velocity before speed is zeroed below; reordering would
		// launch the ragdoll with no force.
		RagDoll_Force(Rag_clone.transform);
		
		speed = 0;
		currentSpeed = 0; 
		rb.velocity = transform.forward * speed;
		// Half-speed slow motion; Start sets timeScale back to 1.
		Time.timeScale = 0.5f;
		
		Bike_Obj.SetActive(false);	
		Shadow.SetActive(false);
		
	}
	
	public virtual void RagDoll_Force(Transform ragdoll){
		// Assumes the ragdoll has at least four children; each gets an impulse equal to the bike's
		// velocity if it has a Rigidbody.
		if(ragdoll.GetChild(0).GetComponent(typeof(Rigidbody)) as Rigidbody !=null)
		(ragdoll.GetChild(0).GetComponent(typeof(Rigidbody))as Rigidbody).AddForce(this.gameObject.rigidbody.velocity,ForceMode.Impulse );
		
		if(ragdoll.GetChild(1).GetComponent(typeof(Rigidbody)) as Rigidbody !=null)
		(ragdoll.GetChild(1).GetComponent(typeof(Rigidbody))as Rigidbody).AddForce(this.gameObject.rigidbody.velocity,ForceMode.Impulse );
		
		if(ragdoll.GetChild(2).GetComponent(typeof(Rigidbody)) as Rigidbody !=null)
		(ragdoll.GetChild(2).GetComponent(typeof(Rigidbody))as Rigidbody).AddForce(this.gameObject.rigidbody.velocity,ForceMode.Impulse );

		if(ragdoll.GetChild(3).GetComponent(typeof(Rigidbody)) as Rigidbody !=null)
		(ragdoll.GetChild(3).GetComponent(typeof(Rigidbody))as Rigidbody).AddForce(this.gameObject.rigidbody.velocity,ForceMode.Impulse );

	
	}
	
	/*Top Speed*/	
	public virtual void TopSpeed () {
		int Car_Number = PlayerPrefs.GetInt("Select_Car");
		
		
			// Mode 2 starts at 35 with a floor of 35; mode 1 starts at 50 and leaves minSpeed
			// unchanged.
			if(PlayerPrefs.GetInt("Game_mode")==2)
			{
			minSpeed = 35;
			speed = 35;
			}
			else if(PlayerPrefs.GetInt("Game_mode")==1)speed = 50;
		
		// Top speed is 100 plus 2 per car for cars 0 to 10, and 124 for car 11, the same in both
		// modes; any other car number or mode leaves topSpeed unchanged.
		if(Car_Number == 0){
		
			if(PlayerPrefs.GetInt("Game_mode")==2) topSpeed = 100;	
			else if(PlayerPrefs.GetInt("Game_mode")==1) topSpeed = 100;	
		}
		else if(Car_Number == 1){
			
			if(PlayerPrefs.GetInt("Game_mode")==2) topSpeed =102;
			else if(PlayerPrefs.GetInt("Game_mode")==1) topSpeed = 102;
		}
		else if(Car_Number == 2){
			
			if(PlayerPrefs.GetInt("Game_mode")==2) topSpeed =104;
			else if(PlayerPrefs.GetInt("Game_mode")==1) topSpeed = 104;

			
		}
		else if(Car_Number == 3){
			
			if(PlayerPrefs.GetInt("Game_mode")==2) topSpeed = 106;
			else if(PlayerPrefs.GetInt("Game_mode")==1) topSpeed = 106;

		}
		else if(Car_Number == 4){
			
			if(PlayerPrefs.GetInt("Game_mode")==2) topSpeed =  108;
			else if(PlayerPrefs.GetInt("Game_mode")==1) topSpeed =  108;

		}
		
		else if(Car_Number == 5){

			if(PlayerPrefs.GetInt("Game_mode")==2) topSpeed =  110;
			else if(PlayerPrefs.GetInt("Game_mode")==1) topSpeed =  110;

		}
		else if(Car_Number == 6){
		
		if(PlayerPrefs.GetInt("Game_mode")==2) topSpeed = 112;
			else if(PlayerPrefs.GetInt("Game_mode")==1) topSpeed = 112;

		}
		else if(Car_Number == 7){
		
		if(PlayerPrefs.GetInt("Game_mode")==2) topSpeed = 114;
			else if(PlayerPrefs.GetInt("Game_mode")==1) topSpeed = 114;

		}
		else if(Car_Number == 8){
		if(PlayerPrefs.GetInt("Game_mode")==2) topSpeed = 116;
			else if(PlayerPrefs.GetInt("Game_mode")==1) topSpeed = 116;

		}
		else if(Car_Number == 9){
		if(PlayerPrefs.GetInt("Game_mode")==2) topSpeed = 118;
			else if(PlayerPrefs.GetInt("Game_mode")==1) topSpeed = 118;

		}
		else if(Car_Number == 10){
		if(PlayerPrefs.GetInt("Game_mode")==2) topSpeed = 120;
			else if(PlayerPrefs.GetInt("Game_mode")==1) topSpeed = 120;

		}
		else if(Car_Number == 11){
		if(PlayerPrefs.GetInt("Game_mode")==2) topSpeed = 124;
			else if(PlayerPrefs.GetInt("Game_mode")==1) topSpeed = 124;

		}
		
		else
		{
		print(string.Empty);
		}

	}
	
	/*Choose Ragdoll*/
	public virtual void Ragdoll () {
	int Car_Number = PlayerPrefs.GetInt("Select_Car");
	
		// Picks the prefab at the selected car's index; if that index is beyond the array,
		// Ragdoll_Active keeps its previous value.
		for(int i=0;i<RagDoll_Array.Length;i++)
		{
		if(i==Car_Number){
		print("Assign");
		Ragdoll_Active = RagDoll_Array[Car_Number];
		}
		}
	}
	
	/*Coin Print*/
	public virtual void Deposit () {
		// Counts up one per frame, so a 100 cash pickup takes 100 frames to show in full.
		if(display_amount< Cash_Count){
		display_amount+=1;
		}
		gui_script.display_Cash = display_amount;
		
		
	}
	
	public virtual void KeepGoing () {
	
		// The GUI raises isRestart; this undoes GameOver's visible changes, clears the flag and
		// resets speed through TopSpeed, but not TotalPlayTime.
		if(gui_script.isRestart==true)
		{
			isCrash = false;
			Destroy(Rag_clone);
			
			Bike_Obj.SetActive(true);	
			Shadow.SetActive(true);
			
			animator.SetInteger("transition", 0);	
			
			Dirt_particle.SetActive(true);
			FxSpeed_color.SetActive(true);
			
			gui_script.isRestart=false;
			isDisable_Speed = false ;
			
		isEnable_GameOver = false;
		isEnable_GameOver_T = false;
		TopSpeed();
		
		isNeutral = false;
			
		}
	}
}
