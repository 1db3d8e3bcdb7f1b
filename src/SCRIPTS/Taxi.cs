/*
 * Drives a player car on a Unity Rigidbody using four WheelColliders built at startup, and layers
 * on perks that all draw from one shared nitro pool, water and lava handling, damage, and airborne
 * jump scoring. Start creates the colliders from the visible wheel transforms and places the car.
 * FixedUpdate reads input every physics step, applies the active perk, and rewrites sideways
 * friction stiffness for water, fast reversing, handbrake and overspeed before driving, braking
 * and steering each collider. Update calls GetInfo to refresh the public static speed, height,
 * roll and water state, then GetJumpInfo to score airtime, then handles totalling and engine
 * sound. Bool flags make each friction change happen only when the car enters or leaves that
 * state.
 */
using System;
using System.Collections;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Taxi : MonoBehaviour
{
	public GameControl game;
	public GameData gameData;
	public GameHUD hud;
	/// <summary>
	/// When false, FixedUpdate ignores steering, throttle and handbrake. resetCar clears it and
	/// sets it back to true one second later through Invoke.
	/// </summary>
	public bool inControl = true;
        
	/// <summary>
	/// Visible wheel meshes. Start places a generated collider at each one, and FixedUpdate moves
	/// and spins them to follow their colliders.
	/// </summary>
	public Transform wheelFR;
	public Transform wheelFL;
	public Transform wheelBR;
	public Transform wheelBL;

	public float suspensionDistance = 0.2f;
	public float springs = 1000f;
	public float dampers = 200f;
	public float wheelRadius = 0.25f;
	/// <summary>
	/// Drive torque per wheel. motorTorque is vel times this value, so a boost with boostMultiplier
	/// 1.2 gives 1.2 × 400 = 480.
	/// </summary>
	public float torque = 400f;
	public float brakeTorque = 80f;
	public float boostMultiplier = 1.2f;
	public float wheelWeight = 2f;
		
	/// <summary>
	/// Added once to the rigidbody's computed center of mass in Start. The result is kept in
	/// massCenter so it can be restored after stuck handling lowers it.
	/// </summary>
	public Vector3 shiftCenter = new Vector3(0f,-1f,0f);
	public float maxSpeed = 30f;
	public float maxSteerAngle = 10f;
	/// <summary>
	/// Sideways friction stiffness. FixedUpdate scales it for water (×0.2), fast reversing (front
	/// ×0.1), handbrake (rear 0) and overspeed (maxSpeed/speed).
	/// </summary>
	public float frontWheelGrip = 0.05f;
	public float rearWheelGrip = 0.05f;
	/// <summary>
	/// Start writes these four curve points into every collider's sideways friction, after it has
	/// set the stiffness.
	/// </summary>
	public float extremumSlip = 1.0f;
	public float extremumValue = 20000;
	public float asymptoteSlip = 2.0f;
	public float asymptoteValue = 10000;
	private bool handBraking = false;
	private bool jTurning = false;
	private bool stuck = false;
	private float stuckTime = 0f;
	private Vector3 massCenter = new Vector3(0, 0, 0);
	
	/// <summary>
	/// These statics are refreshed by GetInfo every frame. speed is signed and goes negative when
	/// the car moves against the way it faces.
	/// </summary>
	public static Vector3 velocity = new Vector3(0f, 0f, 0f);
	public static float speed =0f;
	/// <summary>
	/// Raycast distance below the car minus a fixed offset. The code checks it against 0.5 (near
	/// ground or water), 1 (airborne) and 1.5 (jump start).
	/// </summary>
	public static float height = 0f;
	public static float drag = 0f;
	public static int damage  = 0;
	/// <summary>
	/// One pool shared by all perks. collectPerk fills it from GameControl.perkPowers, active perks
	/// drain it each second, and reaching zero clears the perk.
	/// </summary>
	public static float nitro = 0;
	public static bool onWater = false;
	public static bool floating = false;
	public static bool boosting = false;
	public static float roll = 0f;
	public static bool pickupDude = false; 
		
	/// <summary>
	/// Perk codes follow collectPerk: 0 nitro, 1 shield, 2 jump, 3 hover, 4 glide, and -1 for none.
	/// </summary>
	public static int perkActive = 4;
	public static bool gliding = false;
	public static bool shielding = false;
	
	private bool jumping = false;
	private float jumpScore = 0f;
	private Vector3 jumpRot = new Vector3(0,0,0);
	private Array jumpAngles;
	private Array jumpAngleStates = new Array(false,false,false);
	private Array jumpAngleScores = new Array(50,50,100);
	/// <summary>
	/// Counts down one second after landing. The jump is scored when it reaches zero.
	/// </summary>
	private float jumpEndTime = 0f;
	/// <summary>
	/// Holds the damage value at takeoff. At scoring time it is reused for the points taken off.
	/// </summary>
	private int jumpDamage = 0;
	private bool jumpOkToRotate = false;
	
	/// <summary>
	/// Reward for the last jump. It is seconds when tipIsTime is true and money otherwise.
	/// </summary>
	private int tipValue = 0;
	private bool tipIsTime = false;
	
	/// <summary>
	/// resetPos and resetRot are paired by index, and resetCar reads both with the same index.
	/// </summary>
	public static Array resetPos = new Array(new Vector3(617.3f,45.8f,277.4f),new Vector3(627.9f,43.6f,293.0f),new Vector3(640.9f,43.0f,312.3f),new Vector3(735.7f,21.1f,1066.2f));
	
	public static Array resetRot = new Array(new Vector3(0.4f,34.7f,360f),
									new Vector3(1.3f,28.3f,359.9f),
									new Vector3(2.7f,29.3f,0f),
									new Vector3(0.7f,138f,0));
										
	/// <summary>
	/// Smoothed frame-to-frame change in how far the visible wheels sit from their rest height. It
	/// sets the fxRumble volume.
	/// </summary>
	private float rumble = 0f;			
	private float wheelsDY = 0f;
	
	public AudioSource fxEngine;
	public AudioSource fxRumble;
	public AudioSource fxBoost;
	public AudioSource fxJumpBoost;

	public int minRPM= 700;
	public int maxRPM= 6000;
	public int shiftDownRPM= 2500;
	public int shiftUpRPM= 5500;
	
	/// <summary>
	/// Index 0 is the negative ratio. SetGear only moves between indices 1 and Length-1.
	/// </summary>
	public float[] gearRatios = new float[] {-2.66f, 2.66f, 1.78f, 1.30f, 1.0f};
	public float finalDriveRatio= 3.4f;
	
	private float engineRPM= 0;
	private int    gear     = 1;
	private float revs      = 0.4f;
	
	//perks
	public GameObject[] perks;
	private bool jumpPerkReady = false;
	
	/// <summary>
	/// Creates a child object at the wheel's position and adds a WheelCollider to it. It records
	/// the starting local position so the visible wheel can later be snapped back to its rest
	/// height.
	/// </summary>
	public MyWheelData SetWheelParams(Transform wheel, float maxSteer, float torque)
	{
		GameObject colliderObject = null;
		WheelCollider collider = null;
		MyWheelData colData = null;
					
		colliderObject = new GameObject("WheelCollider");
		colliderObject.transform.parent = transform;
		colliderObject.transform.position = wheel.position;
			
		collider = (WheelCollider)(colliderObject.AddComponent(typeof(WheelCollider)));
		collider.motorTorque = 0;
		colData = new MyWheelData();
		colData.trans = wheel;
		colData.go = colliderObject;
		colData.col = collider;
		colData.startPos = colliderObject.transform.localPosition;
		colData.maxSteer = maxSteer;
		colData.torque = torque;
		return colData;
	}

	/// <summary>
	/// The wheels array must be filled before resetCar runs, because resetCar loops over it.
	/// </summary>
	public void Start ()
	{
		// Pimp the ride
		foreach (OneShotParticles flame in jumpFlames) flame.StopEmit();
		// Texture index 1 is used when GameControl.drink is at least 23, and index 0 otherwise.
		if (GameControl.drink >= 23) PimpTaxi(1);
		else PimpTaxi(0);
		
		// Setup wheels
		wheels = new MyWheelData[4];
		wheels[0] = SetWheelParams(wheelFR,maxSteerAngle,torque);
        wheels[1] = SetWheelParams(wheelFL,maxSteerAngle,torque);
        wheels[2] = SetWheelParams(wheelBL,0,torque);
        wheels[3] = SetWheelParams(wheelBR,0,torque);
		
		foreach (MyWheelData data in wheels)
		{
			WheelCollider wheelCollider = data.col;
			wheelCollider.suspensionDistance = suspensionDistance;
			JointSpring spring = wheelCollider.suspensionSpring;
			spring.spring = springs;
			spring.damper = dampers;
			wheelCollider.suspensionSpring = spring;
			wheelCollider.radius = wheelRadius;
			wheelCollider.mass = wheelWeight;
				
			// A maxSteer of 0 marks the rear wheels, both here and everywhere else in the class.
			if (data.maxSteer == 0) //back wheels
			{
				WheelFrictionCurve wfc = wheelCollider.sidewaysFriction;
				wfc.stiffness = rearWheelGrip;
				wheelCollider.sidewaysFriction = wfc;
			}
			else //front wheels
			{
				WheelFrictionCurve wfc = wheelCollider.sidewaysFriction;
				wfc.stiffness = frontWheelGrip;
				wheelCollider.sidewaysFriction = wfc;
			}
			
			// WheelFrictionCurve is a struct, so it is read again after the stiffness write and
			// assigned back; otherwise only one of the two changes would stick.
			WheelFrictionCurve wfc2 = wheelCollider.sidewaysFriction;
			wfc2.extremumSlip = extremumSlip;
			wfc2.extremumValue = extremumValue;
			wfc2.asymptoteSlip = asymptoteSlip;
			wfc2.asymptoteValue = asymptoteValue;
			wheelCollider.sidewaysFriction = wfc2;
		}
		
		rigidbody.centerOfMass = (rigidbody.centerOfMass + shiftCenter);
		massCenter = rigidbody.centerOfMass;
		
		// Base drag is saved so it can be restored after water and lava change it.
		drag = rigidbody.drag;
		resetCar("start");
	}
		
	public void FixedUpdate ()
	{
		float delta = Time.fixedDeltaTime;
		float steerVal = Input.GetAxis("Horizontal");
		// Steering shrinks as speed rises. At speed 35 it is 0.5 and at 70 it is 0. When
		// reversing, speed is negative, so it goes above 1 (at -14 it is 1.2).
		float steerMultiply = 1-(speed/70);
		float UD = Input.GetAxis("Vertical");
		bool handB = Input.GetButton("Handbrake");
		
		if (!inControl) { steerVal = 0; UD = 0; handB = false; }
		
		boosting = false;
		
		if (!GameControl.paused && perkActive >= 0)
		{
			if (nitro>0)
			{
				bool pb0 = Input.GetButton("Boost");
				if (pb0  && inControl)
				{
					// The nitro perk only sets boosting here; the thrust is applied further down.
					if (perkActive==0) boosting = true; 
					
					else if (perkActive==4 && !gliding)
					{
						gliding = true;
						perks[1].animation.Play("WingsOpen");
					}
					else if (perkActive==2 && jumpPerkReady)
					{
						nitro-=20;
						jumpPerkReady = false;
						for (int c=0;c<wheels.Length;c++)
						{
							Vector3 lPos = wheels[c].trans.localPosition;
							lPos.y = wheels[c].startPos.y;
							wheels[c].trans.localPosition = lPos;
						}
						rigidbody.freezeRotation = true;
						int jumpForce = (1000 * 90);
						rigidbody.AddRelativeForce( 0, jumpForce, (jumpForce*0.6f) );
						foreach (OneShotParticles flame in jumpFlames) flame.StartEmit();
						fxJumpBoost.Play();
					}
				}
				else
				{
					if (!jumpPerkReady)
					{
						jumpPerkReady = true;
						rigidbody.freezeRotation = false;
					}
					if (gliding)
					{
						gliding = false;
						perks[1].animation.Play("WingsClose");
					}
				}
			}
			else
			{
				// Once nitro reaches zero, clearPerk runs and perkActive becomes -1, so this whole
				// block is skipped until another perk is collected.
				clearPerk();
				perkActive = -1;
			}
		}
		
		if (stuck == true) 
		{
			// When stuck, steering lifts the car and adds pitch torque. With no steering the
			// torque is 0.2 × -100 = -20.
			rigidbody.AddForce(Vector3.up * Mathf.Abs(steerVal*40));
			rigidbody.AddRelativeTorque((0.2f+steerVal)*(-100),0,0);
		}
		
		float vel = 0f;
		float brake = 0f;
		
		// Boost drains 10 nitro per second and replaces throttle with boostMultiplier, so the
		// maxSpeed cap below does not apply.
		if (boosting == true) 
		{
			nitro-=Time.deltaTime*10;
			vel = boostMultiplier;
			if (nitroFlames[0].emit==false) 
			{
				nitroFlames[0].emit = nitroFlames[1].emit = true;
				fxBoost.Play();
			}
		}
		else
		{
			if (nitroFlames[0].emit) 
			{
				nitroFlames[0].emit = nitroFlames[1].emit = false;
				fxBoost.Stop();
			}
			// At or above maxSpeed, vel stays 0, so the wheels get no motor torque.
			if (Mathf.Abs(speed)<maxSpeed) vel = UD;
		}
		
		// Gliding drains 5 nitro per second. It lifts by 1800 + speed×20 (2200 at speed 20) and
		// turns yaw by steerVal×0.2 degrees per step. It also eases the rotation toward a pose
		// that keeps only the yaw.
		if (gliding)
		{
			nitro-=Time.deltaTime*5;
			rigidbody.AddForce(Vector3.up * (1800 + speed*20));
			rigidbody.AddRelativeForce(Vector3.forward * vel * 2000);
			float angles = transform.eulerAngles.y + steerVal*0.2f;
			Vector3 euler = transform.eulerAngles;
			euler.y = angles;
			transform.eulerAngles = euler;
			Quaternion rotationY = Quaternion.Euler(0, transform.eulerAngles.y, 0);
			
			Quaternion quatIdentity = Quaternion.FromToRotation(Vector3.forward,rotationY * Vector3.forward);
			transform.rotation = Quaternion.Lerp(transform.rotation, quatIdentity, Time.deltaTime*2);
		}
		if (shielding) nitro-=Time.deltaTime*5;
		
		// The floating flag makes the grip drop happen once on entry. All wheels, rear ones
		// included, go to frontWheelGrip×0.2.
		if (onWater) //hovercraft
		{	
			if (perkActive == 3 ) nitro-=Time.deltaTime*5;
			if (!floating)
			{
				floating = true;
				foreach (MyWheelData data in wheels)
				{
					WheelFrictionCurve wfc = data.col.sidewaysFriction;
					wfc.stiffness = frontWheelGrip*0.2f;
					data.col.sidewaysFriction = wfc;
				}
				
				if (perkActive == 3)
				{
					perks[0].animation.Play("HovercraftOpen");
					hoverFroth.emit = true;
				}
			}
		}
		else if (floating) //dryland
		{
			floating = false;
			foreach (MyWheelData data in wheels)
			{
				if (data.maxSteer != 0) //front wheels
				{
					WheelFrictionCurve wfc = data.col.sidewaysFriction;
					wfc.stiffness = frontWheelGrip;
					data.col.sidewaysFriction = wfc;
				}
				else
				{
					WheelFrictionCurve wfc2 = data.col.sidewaysFriction;
					wfc2.stiffness = rearWheelGrip;
					data.col.sidewaysFriction = wfc2;
				}
			}
			
			if (perkActive == 3)
			{
				perks[0].animation.Play("HovercraftClose");
				hoverFroth.emit = false;
			}
		}
		
		// Reversing faster than 10 cuts front grip to 10% until speed rises to -10 or above.
		if (speed < -10) //JTURN
		{
			if (!jTurning)
			{
				jTurning = true;
				foreach (MyWheelData data in wheels)
				{
					if (data.maxSteer != 0) //front wheels
					{
						WheelFrictionCurve wfc = data.col.sidewaysFriction;
						wfc.stiffness = frontWheelGrip*0.1f;
						data.col.sidewaysFriction = wfc;
					}
				}
			}
		}
		else if (jTurning)
		{
			jTurning = false;
			foreach (MyWheelData data in wheels)
			{
				if (data.maxSteer != 0) //front wheels
				{
					WheelFrictionCurve wfc = data.col.sidewaysFriction;
					wfc.stiffness = frontWheelGrip;
					data.col.sidewaysFriction = wfc;
				}
			}
		}
		
		// The handbrake is ignored while floating or gliding. While held, the rear wheels have
		// zero sideways stiffness.
		if (!floating && !gliding)
		{
			if (handB) 
			{
				brake = brakeTorque;
				if (!handBraking)
				{
					handBraking = true;
					foreach (MyWheelData data in wheels)
					{
						if (data.maxSteer == 0) //back wheels
						{
							WheelFrictionCurve wfc = data.col.sidewaysFriction;
							wfc.stiffness = 0;
							data.col.sidewaysFriction = wfc;
						}
					}
				}
			}
			else if (handBraking)
			{
				handBraking = false;
				foreach (MyWheelData data in wheels)
				{
					if (data.maxSteer == 0) //back wheels
					{
						WheelFrictionCurve wfc = data.col.sidewaysFriction;
						wfc.stiffness = rearWheelGrip;
						data.col.sidewaysFriction = wfc;
					}
				}
			}		
		}
		
		// Once airborne and allowed to rotate, throttle forward multiplies spin by 1.03 each step,
		// and throttle back damps it by 0.95.
		if (height>1 && !gliding && jumpOkToRotate)
		{
			if (UD > 0) rigidbody.angularVelocity *= 1.03f;
			else if (UD < 0) rigidbody.angularVelocity *= 0.95f;
		}
				
		if (speed > maxSpeed)
		{
			// At speed 40 with maxSpeed 30, both axles get 0.75 of their base grip. This is
			// rewritten every step while over the limit.
			float grip = maxSpeed/speed;
			foreach (MyWheelData data in wheels)
			{
				if (data.maxSteer != 0) //front wheels
				{
					WheelFrictionCurve wfc = data.col.sidewaysFriction;
					wfc.stiffness = frontWheelGrip * grip;
					data.col.sidewaysFriction = wfc;
				}
				else
				{
					WheelFrictionCurve wfc2 = data.col.sidewaysFriction;
					wfc2.stiffness = rearWheelGrip * grip;
					data.col.sidewaysFriction = wfc2;
				}
			}			
		}
		
		// tH adds up each visible wheel's vertical distance from its rest height.
		float tH = 0;
		foreach (MyWheelData data in wheels)
		{
			WheelHit hit = new WheelHit();
			WheelCollider wheel = data.col;
			// rpm × 360 / 60 turns revolutions per minute into degrees per second, wrapped into
			// 0–360.
			data.rot = Mathf.Repeat(data.rot + Time.deltaTime*wheel.rpm*360/60,360);
			data.trans.localRotation = Quaternion.Euler(data.rot,wheel.steerAngle,0);
			
			// On the ground, dist is the height of the wheel center above the contact point along
			// the car's up axis, minus the radius. Subtracting it puts the bottom of the wheel on
			// the hit point.
			if (wheel.GetGroundHit(out hit) && height<1) 
			{
				float dist = Vector3.Dot(data.trans.position - hit.point, transform.up) - wheel.radius;
				Vector3 lPos = data.trans.localPosition;
				lPos.y -= dist;
				data.trans.localPosition = lPos;
			}
			else
			{
				Vector3 rLPos = data.trans.localPosition;
				rLPos.y = data.startPos.y;
				data.trans.localPosition = rLPos;
			}
			tH += Mathf.Abs(data.trans.localPosition.y - data.startPos.y);
				
			// The values set here take effect in the next physics step.
			data.col.motorTorque = vel * data.torque;
			data.col.brakeTorque = brake;
			data.col.steerAngle = steerVal * steerMultiply * data.maxSteer;
		} 
		
		// wheelsDY is first turned into the change since the last step and folded into rumble,
		// then it stores the current total for the next step.
		wheelsDY = Mathf.Abs(wheelsDY - tH);
		rumble = Mathf.Lerp(rumble,wheelsDY,Time.deltaTime*5);
		wheelsDY = tH;
	}
	
	public void Update()
	{
		// GetInfo must run first because GetJumpInfo reads the height and speed it refreshes.
		GetInfo();
		GetJumpInfo();
		// The inControl guard makes totalling happen only once. The 1500 charge is clamped to the
		// cash on hand, so a player with 900 pays 900. totalled runs two seconds later.
		if (damage>=100 && inControl) 
		{
			inControl = false;
			int cost = 1500;
			cost = Mathf.Clamp(cost, 0, GameControl.cash);
			hud.updateOverlay(4,5,false);
			hud.updateInfo("cost",cost);
			game.updateCash(cost*-1,4);
			Invoke("totalled",2);
		}
		SetGear();
		// A rumble of 0.03 gives a volume of 0.6, and anything at or above 0.05 gives full volume.
		float p = Mathf.Clamp01(rumble*20);
		fxRumble.volume = p;
	}
		
	/// <summary>
	/// In the air, RPM rises whenever throttle is above 0.3, by up to 17500 per second at full
	/// throttle, and is clamped to min and max. On the ground, the gear is chosen from the previous
	/// RPM, then RPM is worked out from speed. At speed 10 in gear 1 that is 300 × 2.66 × 3.4 ≈
	/// 2713.
	/// </summary>
	public void SetGear()
	{
		float speedFactor = rigidbody.velocity.magnitude* 30;
		float rpmFactor = Mathf.Abs(Input.GetAxis("Vertical"));
		if (height>0.5f && !gliding)
		{
			engineRPM += (rpmFactor-0.3f)*25000*Time.deltaTime;
			engineRPM = Mathf.Clamp(engineRPM, minRPM, maxRPM);
		}
		else
		{
			if (speed < 0) gear = 1;
			else if ( engineRPM > shiftUpRPM
			&& gear < gearRatios.Length - 1 )
				gear++;
			else if ( engineRPM < shiftDownRPM
			&&  gear > 1 )
				gear--;
			engineRPM = speedFactor * gearRatios[gear] * finalDriveRatio;
		}
		// At full throttle and maxRPM, pitch is 0.5 + 0.2 + 0.8 = 1.5.
		fxEngine.pitch = 0.5f + 0.2f*rpmFactor + 0.8f*engineRPM/maxRPM;
		fxEngine.volume = 0.1f + 0.4f*rpmFactor + 0.2f*engineRPM/maxRPM;
	}
	
	public void regainControl() { inControl = true; }
	/// <summary>
	/// Called through Invoke after a car is totalled. It clears damage and moves the car back to
	/// the reset point.
	/// </summary>
	public void totalled()
	{	
		damage = 0;
		resetCar("damage");
	}
	
	/// <summary>
	/// Reads entry 3 of both reset arrays and lifts the car 0.2 above that point. It zeroes all
	/// motion, restores base drag and settles the wheel visuals, then takes control away for one
	/// second.
	/// </summary>
	public void resetCar(string reason)
	{	
		int c = 3;
		Vector3 pos = (Vector3)resetPos[c];
		pos.y+=0.2f;
		transform.position = pos;
		transform.eulerAngles = (Vector3)resetRot[c];
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		rigidbody.drag = drag;
		foreach (MyWheelData data in wheels)
		{
			Vector3 rLPos = data.trans.localPosition;
			rLPos.y = data.startPos.y;
			data.trans.localPosition = rLPos;
		}
		onWater = false;
		inControl = false;
		Invoke("regainControl",1);
	}
	
	public void balanceCar()
	{
	}
	
	/// <summary>
	/// Only allowed when height is at most 1. It stops the car, gives it a random heading with no
	/// pitch or roll, and raises it by 2.
	/// </summary>
	public void flipCar()
	{
		if (height > 1) return;
		rigidbody.velocity = Vector3.zero;
		transform.eulerAngles = new Vector3(0, UnityEngine.Random.Range(0,360), 0);
		Vector3 pos = transform.position;
		pos.y+=2;
		transform.position = pos;
		foreach (MyWheelData data in wheels)
		{
			Vector3 rLPos = data.trans.localPosition;
			rLPos.y = data.startPos.y;
			data.trans.localPosition = rLPos;
		}
	}
	
	public void setControl(bool c) { inControl = c; }

	/// <summary>
	/// An unknown string maps to -1. Collecting the perk already held skips the open animations but
	/// still refills nitro. Hover and glide have no setup here; FixedUpdate opens them when they
	/// are used.
	/// </summary>
	public void collectPerk(string pu)
	{
		int newPerk;
		
		newPerk = (pu=="hover")?3 : (pu=="glide")?4 : (pu=="jump")?2 : (pu=="shield")?1 : (pu=="nitro")? 0 : -1;
		MonoBehaviour.print("perkActive : "+perkActive+", newPerk : "+newPerk);
		if (perkActive!=newPerk)
		{
			if (perkActive >= 0 ) clearPerk();
			
			if (newPerk==2) //jump
			{
				perks[2].animation.Play("JumpOpen");
				jumpPerkReady = true;
			}
			else if (newPerk==1) //shield
			{
				perks[3].animation.Play("ShieldOpen");
				shielding = true;
			}
			else if (newPerk==0)
			{
				perks[4].animation.Play("JumpOpen");
			}
		}
		perkActive = newPerk;
		nitro = (int)GameControl.perkPowers[perkActive];
	}
	
	/// <summary>
	/// Closes whichever perk visual is showing, unfreezes rotation and empties nitro. It leaves
	/// perkActive unchanged, so the caller sets it.
	/// </summary>
	public void clearPerk()
	{
		if (perkActive==0) perks[4].animation.Play("JumpClose");
		if (perkActive==3 && floating) 
		{
			perks[0].animation.Play("HovercraftClose");
			hoverFroth.emit = false;
		}
		if (perkActive==4 && gliding) 
		{
			gliding = false;
			perks[1].animation.Play("WingsClose");
		}
		if (perkActive==2) perks[2].animation.Play("JumpClose");
		if (perkActive==1) {
			shielding = false;
			perks[3].animation.Play("ShieldClose");
		}
		if (rigidbody.freezeRotation) rigidbody.freezeRotation = false;
		nitro = 0;
	}
	
	/// <summary>
	/// Damage is ignored while shielding and always kept between 0 and 100.
	/// </summary>
	public void AddDamage(int d)
	{
		if (!shielding) damage+=d;
		damage = Mathf.Clamp(damage, 0, 100);
	}
	
	public ParticleEmitter[] nitroFlames;
	public OneShotParticles[] jumpFlames;
	public Splash splash;
	public ParticleEmitter hoverFroth;
	
	/// <summary>
	/// Spawns a copy of the splash at the car's position and rotation, and tells it to start its
	/// own removal.
	/// </summary>
	public void StartSplash()
	{
		Splash nsplash = Instantiate(splash) as Splash;
		nsplash.transform.position = transform.position;
		nsplash.transform.rotation = transform.rotation;
		nsplash.StartDestroy();
	}
	
	public void GetInfo()
	{
		velocity = rigidbody.velocity;
		speed = velocity.magnitude;
		
		// f measures how far the velocity heading is from the facing. Facing 0 and moving at 180
		// gives f = 0, so speed turns negative. Facing 350 and moving at 10 gives f = 160, so
		// speed stays positive.
		float f = Mathf.Abs(180-Mathf.Abs(transform.eulerAngles.y-Quaternion.LookRotation(velocity).eulerAngles.y));
		if (f < 90) speed*=-1;
		
		// roll is 1 when upright (z = 0) and 0 when upside down (z = 180).
		roll = Mathf.Abs(180-transform.eulerAngles.z)/180;
				
		// After more than one second slow and tilted past 90°, the car is marked stuck. Each frame
		// while stuck, the center of mass is lowered a further 0.02, until speed goes above 3.
		if (Mathf.Abs(speed) < 5 && roll < 0.5f) //CHECK FOR STUCK PLAYER
		{
			stuckTime+=Time.deltaTime;
			if (stuckTime > 1)
			{
				stuck = true;
				rigidbody.centerOfMass = rigidbody.centerOfMass + new Vector3(0,-0.02f,0);
			}
		}
		else if (speed > 3)
		{
			if (stuckTime > 0) stuckTime = 0;
			if (stuck)
			{
				stuck = false;
				rigidbody.centerOfMass = massCenter;
			}
		}
		
		Vector3 playerPos = transform.position;
			playerPos.y+=3;
		RaycastHit hit = new RaycastHit();
		int layerMask = game.getLayer();
		
		// Casts straight down from 3 units above the car over unlimited distance, against the
		// layers returned by game.getLayer().
		if (Physics.Raycast(playerPos, -Vector3.up, out hit, Mathf.Infinity, layerMask)) 
		{
			height = hit.distance-3.35318f;
			// Water colliders are recognized by name. Entering below 0.5 splashes once, and rising
			// above 0.5 over water counts as leaving it.
			if (hit.collider.name == "SeaCol" || hit.collider.name == "RiverCol")
			{
				if (!onWater && height < 0.5f) 
				{
					StartSplash();
					((WaterCollision)hit.collider.GetComponent("WaterCollision")).hitWater();
					onWater = true;
				}
				else if (onWater && height > 0.5f) 
				{
					rigidbody.drag = drag;
					onWater = false;
				}
			}
			else if (onWater)
			{
				rigidbody.drag = drag;
				onWater = false;
			}
			else if (hit.collider.name == "LavaCol")
			{
				damage+=4;
				damage = Mathf.Clamp(damage, 0, 100);
				rigidbody.drag = drag*20;
			}
			else rigidbody.drag = drag;
		}
	}
	
	/// <summary>
	/// Called one second after scoring. A positive tip is shown as green seconds or as red money.
	/// </summary>
	public void clearJumpInfo()
	{
		hud.updateJump("");
		hud.updateLanding("");
		if (tipValue > 0)
		if (tipIsTime) hud.updateJumpMove("+"+tipValue+"s","Text16Green",tipValue);
		else hud.updateJumpMove("$"+tipValue,"Text16Red",tipValue);
	}
	
	/// <summary>
	/// Works in three states: a countdown after landing, takeoff once height is above 1.5, and
	/// scoring while airborne.
	/// </summary>
	public void GetJumpInfo()
	{
		if (jumpEndTime > 0)
		{
			jumpEndTime -= Time.deltaTime;
			if (jumpEndTime <= 0)
			{
				jumpScore = Mathf.RoundToInt(jumpScore);
				// The deduction uses damage taken during the jump minus 2. A score of 200 with 6
				// damage gained gives 4, so 200 − 50 = 150 is taken off, leaving a tip of 50.
				// Gaining 3 or less deducts nothing.
				jumpDamage = (damage-jumpDamage) - 2;
				if (jumpDamage > 1) jumpDamage = Mathf.FloorToInt(jumpScore - (jumpScore/jumpDamage));
				else jumpDamage = 0;
				hud.updateLanding("-"+jumpDamage);
				tipValue = (int)(jumpScore-jumpDamage);
				// A time tip is halved and clamped to 0–30, so 50 points become 25 seconds. A
				// money tip over 30 makes the passengers cheer.
				if (tipIsTime) tipValue = Mathf.RoundToInt(Mathf.Clamp(tipValue*0.5f, 0, 30));
				else if (tipValue > 30) game.dudesCheer();
				Invoke("clearJumpInfo",1);
			}
		}
		else if (height>1.5f && !jumping)
		{
			jumpRot = transform.eulerAngles;
			jumpAngleStates = new Array(false,false,false);
			jumpScore = 0;
			jumpDamage = damage;
			jumping = true;
			tipIsTime = false;
			// With no passengers, the jump pays time instead of money.
			if (game.dudesInCar==0) tipIsTime = true;
		}
		else if (jumping)
		{
			// Rotation control turns on only once throttle drops below 0.8, so holding full
			// throttle at takeoff does not spin the car.
			if (!jumpOkToRotate && Input.GetAxis("Vertical") < 0.8f) jumpOkToRotate = true;
			// r rewards rotation scaled by speed, and hh adds 10 points per second of airtime.
			float r = (jumpRot-transform.eulerAngles).magnitude*Time.deltaTime*Mathf.Abs(speed)*0.1f;
			float hh = Time.deltaTime*10;
			if (gliding) 
			{
				jumpScore += (r+hh)*0.5f;
			}
			else
			{
				jumpAngles = new Array(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
				for (int c=0;c<3;c++)
				{
					// Each angle maps 180 to 0 and 0/360 to 1. Passing within 36° of 180 arms that
					// axis, adding 50 on z. Coming back within 72° of 0 adds 100, so a full turn
					// on an axis scores 100, or 150 on z.
					jumpAngles[c] = Mathf.Abs(180-(float)jumpAngles[c])/180f;
					if (!(bool)jumpAngleStates[c] && (float)jumpAngles[c] < 0.2f) 
					{
						if (c==2) jumpScore += 50;
						jumpAngleStates[c] = true;
					}
					else if ((bool)jumpAngleStates[c] && (float)jumpAngles[c] > 0.6f) 
					{
						jumpScore += 100;
						jumpAngleStates[c] = false;
					}
				}
				jumpScore += r+hh;
			}
			
			hud.updateJump("+"+Mathf.RoundToInt(jumpScore));
			jumpRot = transform.eulerAngles;
			if (height < 0.5f)
			{
				// Landing in water makes jumpDamage very negative. With damage 10 and a score of
				// 100 it becomes -90, and the later deduction is floor(100 − 100/98) = 98, leaving
				// a tip of 2.
				if (onWater) jumpDamage = (int)(jumpDamage-jumpScore);
				jumpEndTime = 1;
				jumping = jumpOkToRotate = false;
				game.jumpLand();
			}
		}
	}
	
	/// <summary>
	/// Swaps the body and wheel textures to the same index p in each array.
	/// </summary>
	public void PimpTaxi(int p)
	{
		bodyMaterial.SetTexture("_MainTex", bodyTextures[p]);
		wheelsMaterial.SetTexture("_MainTex", wheelTextures[p]);
	}
	
	public Material bodyMaterial;
	public Material wheelsMaterial;
	public Texture2D[] bodyTextures;
	public Texture2D[] wheelTextures;
	
	/// <summary>
	/// Filled in Start in the order front right, front left, back left, back right.
	/// </summary>
	private MyWheelData[] wheels;
	
	/// <summary>
	/// timer runs from 1 down to 0 at 1/length per second, so the volume fades linearly over length
	/// seconds and is then set to exactly 0.
	/// </summary>
	public IEnumerator fadeFX(AudioSource fx, float length) {
	    float startVolume = fx.volume;
	    float timer = 1.0f;
	    while (timer >= 0) {
	        fx.volume = Mathf.Lerp(0.0f, startVolume, timer);
	        timer -= Time.deltaTime * (1/length);

	        yield return null;
	    }
	    fx.volume = 0.0f;
	    yield return null;
	}
    
}
