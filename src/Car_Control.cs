using UnityEngine;
using System.Collections;
using System;

[System.Serializable]	
public class Car_Control : MonoBehaviour {
	public bool isPC;
	public AudioClip sound_Time_Over;
	public float GivenTime;
	public float TotalPlayTime;
	public float GameOverFactor;
	public float BonusTime;
	//! transform of vehicle
	public Transform Vehicle;
	//! transform of vehicle wheels
	public Transform Wheels;
	//! camera object
	public GameObject cameraObj;
	//! coin ParticleSystem object
	public GameObject FX_pickup_coin;
	//! Boost ParticleSystem object
	public GameObject FX_pickup_bolt;
	//! SpeedPowerUP Boost ParticleSystem object
	public GameObject Fx_TurboBoost;
	//! Speed ParticleSystem object
	public GameObject FxSpeed_color;
	//! Colored speed ParticleSystem object
	public GameObject FxSpeedFrontTurbo;
	//! Shield ParticleSystem object
	public GameObject FX_pickup_shield;//To trigger Pick up particles
	//! Player Boost ParticleSystem object
	public GameObject FxShield_front;//To play while PowerUP
	//! Player Shield ParticleSystem object
	public GameObject FxShield;// attached to car's shield object
	//! SuperBoost ParticleSystem object
	public GameObject Fx_TurboBoost_green;//Lightning Super Boost
	public GameObject FxSpeedFrontTurbo_green;//Colored speed Super Boost
	//! MegaBoost ParticleSystem object
	public GameObject Fx_TurboBoost_red;//Lightning Super Boost
	public GameObject FxSpeedFrontTurbo_red;//Colored speed Super Boost
	//! SuperShield ParticleSystem object
	public GameObject FxShield_front_red;//To play while PowerUP
	public GameObject FxShield_red;// attached to car's shield object
	//! ------SPEED ------//
	//! wheel transforms
	public Transform[] Wheel_transform;
	//! top Speed
	public float topSpeed;
	//! minimum initial player cars Speed
	public float minSpeed = 12.5f;
	//! current Speed
	public int currentSpeed;
	//! Brake Factor
	public float BrakeFactor = 1;
	//! Race Factor
	public float RaceFactor = 0.1f;
	//! Deceleration Factor
	public float DecelerationFactor = 0.1f;
	//! Acceleration Factor
	public float AccelerationFactor = 0.15f;
	//! ------SPEED ------//
	//! acceleration
	public float axoSpeed = 50;
	//! vehicle direction
	public float Vehicle_direction;
	public float vehicle_position;
	//! score label
	public GUIStyle label_1; //To display Score
	//! Brake button
	public Rect BrakeZone; //*** For mobile touches
	//! Race button
	public Rect RaceZone;//*** For mobile touches
	//! aspect ratio used for touch zones
	public Vector2 ratio;//Screen.width/ ratio.x
	//! tilt up and down vehicle transform
	public float tilt_UD;
	//! tilt left and right vehicle transform
	public float tilt_LR;
	//! Rotation of vehicle transform
	public float Rotate_LR; 
	//! current speed
	public float speed;
	public bool isreduce_speed;
	public Rigidbody rb;//Vehicle's Rigidbody Component
	//! ------Boolean logics -------
	public bool isNotTopSpeed;
	//! time interval of Boost and Shield
	public float time_interval;
	//! Shield interval
	public float Shield_interval; //Untill the Shield is ON,this will count,max count FxShield_interval
	public bool isGameOver_CountDown;
	//! ------Boolean logics -------
	public object Player_car; //*** Enables PC controls for Debug purp
	public float displayspeed;
	public bool gameover; //To over all Player car movement
	public bool isDisable_Speed; //To controll Player car speed*on getting hit it set to 'true' and back to 'false'after animation
	public gameplayGUI gui_script;//Attach gameplayGUI object
	public traffic_fwd traffic_script;//To controll AI traffic car's speed
	public coin_pack_instantiation Coin_Script;
	public bool isNotHitting; //Not hits with other AI traffic
	//! raceButton texture
	public GUIStyle raceBtn; //*** For Ui
	//! brakeButton texture 
	public GUIStyle brakeBtn; //*** For Ui
	//! coin count
	public float coin_count;
	//! boost count
	public float Boost_count; //boost count index 
	//! toogle is Boost is on
	public bool isPowerBoost_car;//*** Player Boost
	//! toogle is Shield is on
	public bool isPowerShield_car;//*** Player Shield
	public bool isEnable_playTime;
	//! vehicles collection
	public int x; //Within Array list
	//! index amount of vehicle collection 
	public int y; //To Access vehicle selection 
	public instantiation Inst_Script;//link instantiation script
	//! toggle audio
	public bool soudOff;//To Shutdown all audios
	private Vector3 euler = new Vector3 (0,0,0);
	private Vector3 euler_wheels = new Vector3 (0,0,0);
	//! Accelerator
	public Vector3 accelerator; ////Liner control for Android and >left,<right for testing at PC
	//! count to reduce the speed at car impact
	public float HitFactor;
	//! toogle is Boost is on
	public bool isBoost; //*** Player Boost
	//! toogle is Shield is on
	public bool isShield;//*** Player Shield
	//! count for collected boost_pickup
	public float Boost_interval;
	public bool is_true;
	//! toogle is coin is on
	public bool isPickup_coin; //*** Player Coin
	public float car_HitCount;
	public bool isTwinkle_Boost;//To Twinkle all Boost particles during last second
	public bool isTwinkle_Shield;
	public bool isScore;
	public float _Score;
	public int Player_Score;
	public int HItBonus;
	public float ShieldHit;//*** Enables particle movement and validation for Shield count(0 to 15)
	public bool isCount; //*** Enables particle movement and validation for Shield destroy
	//! brake calculation
	public bool isTriggerCount;//*** Shield count to destroy cars
	//! To set the Brake button state
	public bool isBrake_Btn_down;
	//! To set the Race button state
	public bool isRace_Btn_down;
	//! Brake button fingerId
	public int Brake_FingerId = -1;
	//! Race button fingerId
	public int Race_FingerId = -1;
	//! CarSpeedBoost_button state
	public bool isSB_Btn_down;
	public bool isMB_Btn_down;
	public bool isSS_Btn_down; 
	public bool isMS_Btn_down;
	public void Awake (){ 
		ratio = new Vector2 ((Screen.width/1280f),(Screen.height/800f));//*** Aspect ratio for-->Touch zones
		// Both zones scale by ratio.x only, heights included, so button shapes keep their
		// proportions. The x term is always 0, since 1280*ratio.x equals Screen.width. On a
		// 1920-wide screen ratio.x is 1.5, giving a 240x195 brake zone at the left edge, 201 px
		// above the bottom.
		BrakeZone = new Rect ((Screen.width-1280*ratio.x)*1f,Screen.height-134*ratio.x,160f*ratio.x,130f*ratio.x); //This should be inside Awake
		RaceZone = new Rect (Screen.width-(135*ratio.x),Screen.height-200*ratio.x,93f*ratio.x,192f*ratio.x); //This should be inside Awake
		raceBtn.hover.background=Resources.Load("Race_2")as Texture2D;//*** To load UI texture-->RaceBtn
		raceBtn.normal.background=Resources.Load("Race_1")as Texture2D;
		brakeBtn.hover.background=Resources.Load("Brake_2")as Texture2D;//*** To load UI texture-->BrakeBtn
		brakeBtn.normal.background=Resources.Load("Brake_1")as Texture2D;
	}

	public void Start(){
		isEnable_playTime = true;
		rb = GetComponent<Rigidbody>();//Get vehicle's rigidbody
		TopSpeed();//top speed of the chosen car
	}
	
	// Update is called once per frame
	//! called every frame
	public void Update () {
		// While paused, no speed, input or score updates happen.
		if(Time.timeScale==0)return;
		// Velocity magnitude is truncated to an int, so every later check against minSpeed (12.5)
		// or topSpeed compares whole numbers. For example, "currentSpeed <= minSpeed" holds up to
		// 12.
		currentSpeed = (int)(Vector3.Magnitude (rb.velocity));//*** To display Player car speed in Game play
		displayspeed = currentSpeed*2;
		gui_script.display_speed = displayspeed;//Speedometer
		// Truncates distance to one decimal step: z/300 minus its remainder mod 0.1. For z = 1000,
		// 3.333 - 0.0333 gives 3.3. C# % keeps the sign, so a negative z truncates toward zero.
		gui_script.display_distance = transform.position.z/300 - transform.position.z/300 % 0.1f;//*** To display Score constantly on gameplay
		if(isPC) 
			PC_Controls();
		VehicleMinimumSpeed ();//Always the Player Car moves
		Accelerometer ();//*** Ui*** Returns float(Right = 1,Left = -1,Zero = 0)
		// Applied after Accelerometer has translated the car, so the car never renders past ±8.5.
		transform.position = new Vector3 (Mathf.Clamp(transform.position.x,-8.5f,8.5f),transform.position.y,transform.position.z);//limit the Player car's movement
		// Touch state is read before RaceBrake_Functionality so this frame's presses take effect.
		// PC_Controls runs earlier in the frame.
		Race_Brake ();//Multi touch both Race & Brake
		RaceBrake_Functionality ();//! function of brake and race 
		WheelTransformRotation ();//Player Car wheel rotation
		Deceleration ();//To decrease Player car speed
		MultipleBoosts_functionality ();//Boost effects, ended after their time
		MultipleShields_Functionality ();//Shield effects, ended after their time or hits
		
		//-------PLAYER SCORE CALCULATION BY Distance Traveled---------//
		Score ();//! Count and display on the Ui
		//-------PLAYER SCORE CALCULATION BY Distance Traveled---------//
	}

	public void	WheelTransformRotation (){//This is the only thing that happens to show the vehicles are moving, wheels rotation
		for(int i = 0;i<Wheel_transform.Length;i++)Wheel_transform[i].Rotate(Vector3.right*currentSpeed);//To Display slow or fast rotation of wheel transform
	}//Wheel_transform

	public void	VehicleMinimumSpeed (){
		// With minSpeed 12.5 this only accelerates while currentSpeed is 11 or less. The gap below
		// minSpeed keeps it from fighting Deceleration, which stops at 12. The step is per frame,
		// so the ramp depends on frame rate.
		if(!isDisable_Speed && currentSpeed < minSpeed-1){//To have a minimum speed of Player car
			speed+=AccelerationFactor;
			// speed is the source of truth. Velocity is rebuilt from it along the car's forward
			// axis.
			rb.velocity = transform.forward * speed;
		}
	}

	public void	Deceleration (){//To decrease Player car speed
		// Coasting applies only with neither button held, above minSpeed, and outside boosts or
		// hit recovery.
		if(!isBrake_Btn_down && !isRace_Btn_down && currentSpeed > minSpeed && !isBoost && !isDisable_Speed){//For deceleration reset to initial speed
			speed-=DecelerationFactor;
			rb.velocity = transform.forward * speed;
		}
	}

	public void	Accelerometer (){
		if(!isPC)accelerator = Input.acceleration;
		else accelerator.x = Input.GetAxis("Horizontal");
		//! For vector3 normalize(i.e, all its component cannot exceed 1.0)
		accelerator.Normalize ();
		Vehicle_direction = accelerator.x;//Route of Player car(Left or Right)
		vehicle_position = transform.position.x;
		
		// Inside ±8 the body follows the tilt. In the last half unit before the ±8.5 clamp, it
		// eases back level.
		if((vehicle_position < 8f)&&(vehicle_position > -8f)){
			euler.z = tilt_LR * accelerator.x*2;//z movement of vehicle transform
			euler.y = Rotate_LR * accelerator.x*2;//y movement of vehicle transform
			euler_wheels.y = Rotate_LR * accelerator.x*2;//Disable this line to over lap the wheels automatically
		}
		else{
			euler.y = Mathf.Lerp(euler.y,0f,Time.deltaTime*10);
			euler_wheels.y = Mathf.Lerp(euler_wheels.y,0f,Time.deltaTime*10);
			// With factor 150, Lerp's t clamps to 1 at frame times above 1/150 s, so roll snaps to
			// level.
			euler.z = Mathf.Lerp(euler.z,0*tilt_LR,Time.deltaTime*150);		
		}

		if(isRace_Btn_down && !isDisable_Speed){//To check whether Player car crossed maximum limit of speed
			if(currentSpeed < topSpeed){
				// In these speed bands the nose dips 4 degrees less than the full tilt_UD.
				if(currentSpeed >= 15 && currentSpeed <= 17)euler.x = Mathf.Lerp(euler.x,-tilt_UD+4,Time.deltaTime*2);//For static tilt down to control the volocity
				else if(currentSpeed >= 25 && currentSpeed <= 27)euler.x = Mathf.Lerp(euler.x,-tilt_UD+4,Time.deltaTime*2);//For static tilt down to control the volocity
				else if(currentSpeed >= 40 && currentSpeed <= 42)euler.x = Mathf.Lerp(euler.x,-tilt_UD+4,Time.deltaTime*2);//For static tilt down to control the volocity
				else if(currentSpeed >= 60 && currentSpeed <= 62)euler.x = Mathf.Lerp(euler.x,-tilt_UD+4,Time.deltaTime*2);//For static tilt down to control the volocity
				else euler.x = Mathf.Lerp(euler.x,-tilt_UD,Time.deltaTime*2);//x movement of vehicle transform
			}
			else euler.x = Mathf.Lerp(euler.x,0f,Time.deltaTime*2);
		}
		else if(isBrake_Btn_down && !isDisable_Speed){//To check whether Player car crossed maximum limit of brake
			if(currentSpeed > minSpeed)euler.x = Mathf.Lerp(euler.x,tilt_UD,Time.deltaTime*2);//x movement of vehicle transform
			else euler.x = Mathf.Lerp(euler.x,0f,Time.deltaTime*2);
		}
		else euler.x = Mathf.Lerp(euler.x,0f,Time.deltaTime*2);
		
		// 0.9 per frame makes the body follow the target almost immediately.
		Quaternion qut_vehicle = Quaternion.Euler(euler);Vehicle.transform.rotation = Quaternion.Lerp(Vehicle.transform.rotation,qut_vehicle,0.9f);
		// The Lerp starts from the root transform's rotation, not the wheels' own, so no smoothing
		// carries over between frames.
		Quaternion qut_wheel = Quaternion.Euler(euler_wheels);Wheels.transform.rotation = Quaternion.Lerp(transform.rotation,qut_wheel,0.9f);
		
		// At full tilt the car moves axoSpeed units per second sideways.
		transform.Translate (accelerator.x*Time.deltaTime*axoSpeed,0f,0f);//x movement of Player car
	}

	//Foolowing path limits[nither less than the path limit(left and right) nor right more than 9.2](NO use)
	public void FoothPathLimits(){
		//limit the path limits by used mathf.clamp , instead of clamping here
		if((vehicle_position > 8) && (Vehicle_direction > 0)){//When Player car is in the position of 8 and it's trying to move towads more left(high contact cannot be seen
			axoSpeed = 0;//When collition with left path, set axoSpead to zero so that no more movement towards left side is possible
			vehicle_position = 8; //When collition with left path, set position value as 8 instead of 8.4(so that fixing max left path limit)
		}

		else if((vehicle_position < -8) && (Vehicle_direction < 0)){
			axoSpeed = 0;//When collition with right path, set axoSpead to zero so that no more movement towards right side is possible
			vehicle_position = -8; //When collition with right path, set position value as -8 instead of -8.4(so that fixing max right path limit)
		}

		else axoSpeed = 50f;
		
		if((vehicle_position >= 8.5f) && (vehicle_position <= 8f)){
			gui_script.play_LoCrash = true;
			print ("left hit");
		}
		
		else if((vehicle_position <= -8.5f) && (vehicle_position >= -8f)){
			print ("right hit");
		}
	}
	
	public void PC_Controls (){
		if(Input.GetKey ("up"))isRace_Btn_down = true;
		else isRace_Btn_down = false;
		if(Input.GetKey ("down"))isBrake_Btn_down = true;
		else isBrake_Btn_down = false;
	}

	//! Collision dynamics of the player car
	public IEnumerator OnTriggerEnter (Collider other){
		// Hit penalties apply only when no power-up is active, whether flagged by the car or by
		// gui_script.
		if(!gui_script.isPowerShield_gui && !isPowerShield_car && !gui_script.isPowerBoost_gui && !isPowerBoost_car){
			if (other.gameObject.tag == "back"){//! To avoid Reduce speed while POWER UP
				gui_script.play_LoCrash = true;
				// A rear contact costs speed only above 40. Below that it just plays the crash
				// sound.
				if(currentSpeed > 40){
					speed -= HitFactor; 		//To reduce speed
					rb.velocity = transform.forward * speed;
				}
			}
			
			// Frontal contacts slow the car only in two-way traffic (Traffic_mode 2).
			if(PlayerPrefs.GetInt("Traffic_mode") == 2 && other.gameObject.tag == "front"){//Going forward with the Player car
				gui_script.play_LoCrash = true;
				speed -= HitFactor; 		//To reduce speed
				rb.velocity = transform.forward * speed;
			}
				
		}
		//! Player car destroying vehicles on contact
		if(gui_script.isPowerShield_gui || isPowerShield_car || gui_script.isPowerBoost_gui || isPowerBoost_car){
			// isCount is set before HitCount, which clears it. This way each trigger contact
			// awards exactly one bonus.
			if (other.gameObject.tag == "back"){
				print("OnTriggerEnter");
				isTriggerCount = true;//To control the shield count
				isCount = true;//To control the single bonus while hit
				HitCount();//To count number of vehicle destroyed
			}
		}
		
		//! Vehicle collecting pick ups 
		if(other.gameObject.tag == "coin_Normal"){
			// The total is read back from PlayerPrefs on each pickup, so coins add to the stored
			// count. Normal gives +1, special gives +5.
			coin_count = PlayerPrefs.GetInt("coin_count");
			coin_count = coin_count + 1;
			PlayerPrefs.SetInt("coin_count",(int)coin_count);
			gui_script.play_Coin = true;
			isPickup_coin = true;
		}
	
		else if(other.gameObject.tag == "coin_Special"){
			coin_count = PlayerPrefs.GetInt("coin_count");
			coin_count = coin_count + 5;
			PlayerPrefs.SetInt("coin_count",(int)coin_count);
			gui_script.play_Coin = true;
			isPickup_coin = true;
		}

		if(isPickup_coin){
			FX_pickup_coin.SetActive(true);
			other.gameObject.SetActive(false);
			Destroy(other.gameObject,2);
			isPickup_coin = false;
			// is_true lets only one pending coroutine hide the coin effect. Coins taken within the
			// 0.3 s window don't extend it.
			if(!is_true){
				is_true = true;
				yield return new WaitForSeconds(0.3f);
				FX_pickup_coin.SetActive(false);
				is_true = false;
				isPickup_coin = false;
			}
		}
		
		if(other.gameObject.tag == "Boost"){
			gui_script.play_BoostPickup = true;
			FX_pickup_bolt.SetActive(true);//Boost Instantiation
			Destroy(other.gameObject);//Destroying the Boost object
			// Unity runs this handler as a coroutine, so the count rises only after this delay.
			yield return new WaitForSeconds(0.5f);
			FX_pickup_bolt.SetActive(false);//Boost off
			Boost_count += 1;//Increasing the value by 1(max=2)
			gui_script.BoostCount = Boost_count;
			print("Boost : "+Boost_count);
			// Two boost pickups start a power boost and reset the count to 0.
			if(Boost_count >= 2){//Boost Max count check
				isPowerBoost_car = true;
				isBoost = true;
				Boost_count = 0;
				gui_script.play_Boost_ON = true;
				gui_script.play_Rock = true;
			}
		}
		
		//! power shield pickup
		else if(other.gameObject.tag == "Shield"){
			gui_script.play_ShieldPickup = true;
			FX_pickup_shield.SetActive(true);//Shield pickup Activity
			Destroy(other.gameObject);//Destroying the Shield object
			yield return new WaitForSeconds(0.5f);
			FX_pickup_shield.SetActive(false);
			isShield = true;//Trigger Shield_particles
			isPowerShield_car = true;//Car is now in power-ups
		} 

		//! clock pickup
		else if(other.gameObject.tag == "clock"){
			gui_script.play_ClockPickup = true;
			FX_pickup_bolt.SetActive(true);
			print ("clock");
			Destroy(other.gameObject);//Destroying the clock
			yield return new WaitForSeconds(0.5f);
			FX_pickup_bolt.SetActive(false);//Boost off
			// Bonus time is added only after the 0.5 s effect delay.
			TotalPlayTime += BonusTime;
		}
	}
	
	//! vanishing boost particles
	public IEnumerator Twinkle_Boost (){
		gui_script.play_Boost_OFF = true;
		yield return new WaitForSeconds(0.2f);
		FxSpeed_color.SetActive(false);///*For TwinkleBoost
		if(isBoost){
			Fx_TurboBoost.SetActive(false);
			FxSpeedFrontTurbo.SetActive(false);
		}
		else if(gui_script.isSuperBoost){
			Fx_TurboBoost_green.SetActive(false);
			FxSpeedFrontTurbo_green.SetActive(false);
		}
		else if(gui_script.isMegaBoost){
			Fx_TurboBoost_red.SetActive(false);
			FxSpeedFrontTurbo_red.SetActive(false);
		}
		StartCoroutine (OFF_BoostParticles());
	}

	//! on boost particles
	public IEnumerator OFF_BoostParticles (){
		yield return new WaitForSeconds(0.1f);
		// This re-enables the particles that Twinkle_Boost hid. Clearing the flag allows the next
		// blink.
		FxSpeed_color.SetActive(true);///*For TwinkleBoost
		if(isBoost){
			Fx_TurboBoost.SetActive(true);
			FxSpeedFrontTurbo.SetActive(true);
		}
		else if(gui_script.isSuperBoost){
			Fx_TurboBoost_green.SetActive(true);
			FxSpeedFrontTurbo_green.SetActive(true);
		}
		else if(gui_script.isMegaBoost){
			Fx_TurboBoost_red.SetActive(true);
			FxSpeedFrontTurbo_red.SetActive(true);
		}
		isTwinkle_Boost = false;
	}

	//! vanishing Shield particles
	public IEnumerator Twinkle_Shield (){
		yield return new WaitForSeconds(0.2f);
		// Plain and super shields share the same particle objects. The mega shield uses the red
		// set.
		if(isShield || gui_script.isSuperShield){//*For power shield functionality
			FxShield.SetActive(false);
			FxShield_front.SetActive(false);
		}
		else if(gui_script.isMegaShield){//*For power shield functionality
			FxShield_red.SetActive(false);
			FxShield_front_red.SetActive(false); 
			}	
		StartCoroutine (OFF_ShieldParticles());
	}

	//! on Shield particles 
	public IEnumerator OFF_ShieldParticles (){
		yield return new WaitForSeconds(0.1f);
		if(isShield || gui_script.isSuperShield){//*For power shield functionality
			FxShield.SetActive(true);
			FxShield_front.SetActive(true);
		}
		else if(gui_script.isMegaShield){//*For power shield functionality
			FxShield_red.SetActive(true);
			FxShield_front_red.SetActive(true); 
		}
		isTwinkle_Shield = false;
	}

	public void OnGUI (){
		// The buttons are drawn only. Their return values are ignored, and presses come from the
		// touch hit tests in Race_Brake.
		GUI.Button(RaceZone, string.Empty, raceBtn);
		GUI.Button(BrakeZone, string.Empty, brakeBtn);
		// Set after both buttons are drawn, so the 1280x800 scaling does not apply to them. Their
		// zones are already in screen pixels.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 800f, 1f));
	}

	//! score calculation
	public void Score (){
		// Hysteresis: scoring starts above 15 and stops below 15. Exactly 15 keeps the current
		// state.
		if(!isScore && currentSpeed > 15)isScore = true;
		if(isScore){
			if(currentSpeed < 15)isScore = false;
			// Points are added per frame, 0.4 above 40 and 0.2 otherwise, so the score rate
			// depends on frame rate.
			if(currentSpeed > 40)_Score += 0.4f;
			else _Score += 0.2f;
		}
		Player_Score = (int)(Mathf.Abs(_Score));
		gui_script.PlayerScore = Player_Score;
		gui_script.Collected_Coins = PlayerPrefs.GetInt("coin_count");
	}

	//! single bonus upon vehicle hit
	public void HitCount (){
		if(isTriggerCount){//! single time bonus upon hit
			if(isCount){
				isCount = false;
				car_HitCount+=1;
				gui_script.cars_destroyed = car_HitCount;
				// Only super and mega shields count hits toward their end. The plain shield and
				// boosts do not.
				if(gui_script.isSuperShield || gui_script.isMegaShield)ShieldHit+=1;
				// Every destroyed car adds 10 coins to the stored total.
				HItBonus = PlayerPrefs.GetInt("coin_count")+10;
				PlayerPrefs.SetInt("coin_count",HItBonus);
			}
		}
	}

	public void EndBoost (){
		print ("Boost_EndBoost");
		FxSpeed_color.SetActive(false);///*SpeedSurface color
		Fx_TurboBoost.SetActive(false);//*TopSpeedFast boost
		FxSpeedFrontTurbo.SetActive(false);//*Streak particles
		Fx_TurboBoost_green.SetActive(false);//*For super power shield functionality
		FxSpeedFrontTurbo_green.SetActive(false);//*For super boost and shield functionality
		Fx_TurboBoost_red.SetActive(false);//*For mega power shield functionality
		FxSpeedFrontTurbo_red.SetActive(false);//*For mega boost and shield functionality
		Boost_interval = 0;
		ShieldHit = 0;
		gui_script.isPowerBoost_gui = false;//Reset Powerbst condition
		isPowerBoost_car = false;//Reset playcarBoost condition
		isBoost = false;//Reset Boost condition
		gui_script.isSuperBoost = false;//*Super Boost disabling
		gui_script.isMegaBoost = false;
		// speed still holds the BoostSpeed value here, above topSpeed. Race then adds nothing, and
		// Deceleration eases the car back down.
		rb.velocity = transform.forward * speed;
		gui_script.play_Boost_ON = false;
		gui_script.play_Shield_ON = false;//When the shield hit the game object,the sound stops(else if above will have if below care is not in shield)
		}

		public void EndShield (){
			print ("Boost_EndBoost");
			gui_script.stop_Shield_ON = true;
			FxShield.SetActive(false);//*For power shield functionality
			FxShield_front.SetActive(false);//*For power shield functionality
			FxShield_red.SetActive(false);//*For power shield functionality
			FxShield_front_red.SetActive(false);//*For power shield functionality
			ShieldHit = 0;
			Shield_interval = 0;
			gui_script.isPowerShield_gui = false;//Reset power shield condition
			isPowerShield_car = false;//Reset playcar shield condition
			isShield = false;//Reset shield condition
			gui_script.isSuperShield = false;
			gui_script.isMegaShield = false;
			rb.velocity = transform.forward * speed;			
	}

	//! To increase speed during powerup
	public void BoostSpeed (){
		int car = PlayerPrefs.GetInt("Select_Car");
		// Boost speed is always 5 above the same car's top speed in TopSpeed (car 0: 55 vs 50, car
		// 11: 67 vs 62). Any other index leaves speed unchanged.
		if 		(car == 0)speed=55.0f; 
		else if (car == 1)speed=56.0f; 
		else if (car == 2)speed=57.0f; 
		else if (car == 3)speed=58.0f;
		else if (car == 4)speed=59.0f;
		else if (car == 5)speed=60.0f;
		else if (car == 6)speed=61.0f;
		else if (car == 7)speed=62.0f;
		else if (car == 8)speed=63.0f;
		else if (car == 9)speed=64.0f;
		else if (car == 10)speed=65.0f;
		else if (car == 11)speed=67.0f;
		else print(string.Empty);
		rb.velocity = transform.forward * speed;	
	}

	public void TopSpeed (){
		int car = PlayerPrefs.GetInt("Select_Car");
		// Indices outside 0-11 leave topSpeed at its previous value.
		if 		(car == 0)topSpeed=50.0f; 
		else if (car == 1)topSpeed=51.0f; 
		else if (car == 2)topSpeed=52.0f; 
		else if (car == 3)topSpeed=53.0f;
		else if (car == 4)topSpeed=54.0f;
		else if (car == 5)topSpeed=55.0f;
		else if (car == 6)topSpeed=56.0f;
		else if (car == 7)topSpeed=57.0f;
		else if (car == 8)topSpeed=58.0f;
		else if (car == 9)topSpeed=59.0f;
		else if (car == 10)topSpeed=60.0f;
		else if (car == 11)topSpeed=62.0f;
		else print(string.Empty);
	}

	//! for multi touch impl
	public void Race_Brake (){
		int i = 0;
		int touchCount = Input.touchCount;
		while (i < touchCount) {
			Touch touch = Input.GetTouch(i);
			bool isRace_Btn_Touch = false;
			Vector2 touchpos = touch.position;
			// Touch positions have their origin at the bottom left, while the GUI Rects count from
			// the top. Y is flipped before the hit test.
			touchpos.y = Screen.height - touchpos.y;
			if(RaceZone.Contains(touchpos))isRace_Btn_Touch = true;//If touch is within race button
			if(isRace_Btn_Touch){
				// Whichever finger is in the zone takes ownership. The button then stays held for
				// that finger even if it slides out of the zone, until that finger ends or is
				// canceled.
				if(Race_FingerId == -1 || Race_FingerId != touch.fingerId)Race_FingerId = touch.fingerId;//If touch is within race button,then track finger ID
			}
			if(Race_FingerId == touch.fingerId){
				if(TouchPhase.Ended == touch.phase || TouchPhase.Canceled == touch.phase){
					isRace_Btn_down = false;//Touch with Race button
					Race_FingerId = -1;//Reset the field if touch ends
				}
				else isRace_Btn_down = true;//Touch with Race button
			}
			bool isBrake_Btn_Touch = false;
			if(BrakeZone.Contains(touchpos))isBrake_Btn_Touch = true;//If touch is within brake button
			if(isBrake_Btn_Touch){
				if(Brake_FingerId == -1 || Brake_FingerId != touch.fingerId)Brake_FingerId = touch.fingerId;//If touch is within brake button,then track finger ID
			}
			if(Brake_FingerId == touch.fingerId){
				if(TouchPhase.Ended == touch.phase || TouchPhase.Canceled == touch.phase){
					isBrake_Btn_down = false;//Touch with Brake button
					Brake_FingerId = -1;//Reset the field if touch ends
				}
				else isBrake_Btn_down = true;//Touch with Brake button
			}
			i++;
		}
	}

	public void PowerUps_ButtonResponse(){
		// A request is accepted only when exactly one of the four flags is set and no pickup boost
		// is running. The flag is consumed and the request goes to gui_script. With two or more
		// flags set, nothing is consumed or requested.
		if(isSB_Btn_down && !isMB_Btn_down && !isSS_Btn_down && !isMS_Btn_down && !isBoost){//! few functionality for PowerUps_ButtonResponse
			isSB_Btn_down = false;
			gui_script.SuperBoost_Activity = true;
		}
		else if(!isSB_Btn_down && isMB_Btn_down && !isSS_Btn_down && !isMS_Btn_down && !isBoost){
			isMB_Btn_down = false;
			gui_script.MegaBoost_Activity = true;
		}
		else if(!isSB_Btn_down && !isMB_Btn_down && isSS_Btn_down && !isMS_Btn_down && !isBoost){
			isSS_Btn_down = false;
			gui_script.SuperShield_Activity = true;
		}
		else if(!isSB_Btn_down && !isMB_Btn_down && !isSS_Btn_down && isMS_Btn_down && !isBoost){
			isMS_Btn_down = false;
			gui_script.MegaShield_Activity = true;
		}
	}

	//! function of brake and race 
	public void RaceBrake_Functionality (){

		// When both buttons are held, brake wins.
		if(isBrake_Btn_down && isRace_Btn_down){//! race and brake cannot be executed at a time so only brake is executed
			isRace_Btn_down = false;
		}
		if(isRace_Btn_down){
			// Race adds RaceFactor per frame while below topSpeed. It has no effect during a boost
			// or while speed is disabled.
			if(!isBoost && !isDisable_Speed && currentSpeed < topSpeed){//To check whether Player car crossed maximum limit of speed
				speed+=RaceFactor;
				rb.velocity = transform.forward*speed;
			}
		}
		else if(isBrake_Btn_down && !isBoost && !isDisable_Speed && currentSpeed > minSpeed){//To check whether Player car crossed maximum limit of brake
			speed -= BrakeFactor;
			rb.velocity = transform.forward * speed;
		}
	}
	
	//! function of multiple boost
	public void MultipleBoosts_functionality (){
		if(gui_script.isPowerBoost_gui || isPowerBoost_car){
			print ("isPowerBoost_gui_in<< : "+gui_script.isPowerBoost_gui);
			FxSpeed_color.SetActive(true);//*SpeedSurface color
			// Runs on every call, so velocity stays pinned to the boost speed for the whole
			// power-up.
			BoostSpeed();
			Boost_interval += Time.deltaTime;
			if(isBoost){
				Fx_TurboBoost.SetActive(true);//*TopSpeedFast boost
				FxSpeedFrontTurbo.SetActive(true);//*Streak particles
				// Boost_interval is shared by all three boost kinds. Each kind blinks in a 2 s
				// window and ends 1 s after it: base at 7-9/10 s, super at 12-14/15 s, mega at
				// 22-24/25 s.
				if((Boost_interval > 7f) && (Boost_interval < 9f)){//To twinkle Boost
					// The flag is cleared by OFF_BoostParticles after about 0.3 s, so the blink
					// restarts repeatedly through the window.
					if(!isTwinkle_Boost){
						isTwinkle_Boost = true;
						StartCoroutine (Twinkle_Boost());
					}
				}//For twinkle
				else if(Boost_interval >= 10f)EndBoost();
			}

			if(gui_script.isSuperBoost){//*Super power boost functionality
				print ("isSuperBoost_gui_in<< : "+gui_script.isSuperBoost);
				Fx_TurboBoost_green.SetActive(true);//*For power shield functionality
				FxSpeedFrontTurbo_green.SetActive(true);//*For super boost and shield functionality
				if((Boost_interval > 12f) && (Boost_interval < 14f)){//To twinkle Boost
					if(!isTwinkle_Boost){
						isTwinkle_Boost = true;
						StartCoroutine (Twinkle_Boost());
					}
				}//For twinkle
				else if(Boost_interval >= 15f)EndBoost();//Reset Player car boost condition
			}

			if(gui_script.isMegaBoost){//*Mega power boost functionality
				Fx_TurboBoost_red.SetActive(true);//*For power shield functionality
				FxSpeedFrontTurbo_red.SetActive(true);//*For mega boost and shield functionality
				if((Boost_interval > 22f) && (Boost_interval < 24f)){//To twinkle Boost
					if(!isTwinkle_Boost){
						isTwinkle_Boost = true;
						StartCoroutine (Twinkle_Boost());
					}
				}//For twinkle
				else if(Boost_interval >= 25f)EndBoost();//Reset Player car boost condition
			}
		}
	}
	
	//! function of multiple Shield
	public void MultipleShields_Functionality (){
		if(gui_script.isPowerShield_gui || isPowerShield_car){//Trigger when On
			if(isShield){
				FxShield.SetActive(true);//*For power shield functionality
				FxShield_front.SetActive(true);//*For power shield functionality
				gui_script.play_Shield_ON = true;//this should play before throb
				Shield_interval += Time.deltaTime;
				// The plain shield is timed: it blinks from 7 to 9 s and ends at 10 s.
				if((Shield_interval > 7f) && (Shield_interval < 9f)){//To twinkle Shield
					if(!isTwinkle_Shield){
						isTwinkle_Shield = true;
						StartCoroutine (Twinkle_Shield());
					}
				}//for twinkle Shield
				else if(Shield_interval >= 10f)EndShield();//to stop the shield particles(booleans are reset)
			}

			if(gui_script.isSuperShield){//*Super power shield functionality
				FxShield.SetActive(true);//*For power shield functionality
				FxShield_front.SetActive(true);//*For power shield functionality
				// Super and mega shields have no timer. They end by destroyed cars counted in
				// HitCount: 1 for super, 15 for mega.
				if(ShieldHit >= 1)EndShield();//to stop the shield particles(booleans are reset)
			}

			if(gui_script.isMegaShield){//*Super power shield functionality
				FxShield_red.SetActive(true);//*For power shield functionality
				FxShield_front_red.SetActive(true);//*For power shield functionality 
				if(ShieldHit >= 15)EndShield();//to stop the shield particles(booleans are reset)
			}
		}
	}

}
