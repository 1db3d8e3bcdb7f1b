/*
 * Runs one passenger: initiliaze names it and parks it out of view, and setup drops it onto the
 * ground and starts the "waiting" phase. While waiting it fires flares through the game controller
 * on a timer. Touching the object named "TaxiStock" seats it on the taxi in the "intaxi" phase,
 * where the tip drains over a window set by setFare. dropDude then reports the fare and the whole
 * tip to GameControl, while reset parks it as "limbo" without reporting. The num passed to
 * initiliaze picks the body texture and suffixes animation names, so initiliaze must run before
 * setup or playAnim.
 */
using System;
using UnityEngine;
using UnityScript;
using Boo.Lang.Runtime;

[Serializable]
public class DudeControl : MonoBehaviour
{
	public  Texture2D[]  texBody;
	public  Texture2D[]  texFace;
	public  AudioClip[]  cheers;
	/// <summary>
	/// Phase is kept as a string compared in Update and OnTriggerEnter; the values used here are
	/// "inactive", "waiting", "intaxi", "limbo" and "dropped".
	/// </summary>
	public  string  state = "inactive";
	private  bool  inRange = false;
	/// <summary>
	/// Static, so every passenger shares the one GameData found by whichever Awake runs last.
	/// </summary>
	public static  GameData  gameData;
	private  GameHUD  hud;
	private  GameControl  game;
	private  Taxi  taxi;
	private  FlareCamera  dudeFlare;
	private  int  num = 0;
	private  float  timeInTaxi = 0;
	private  float  timeAllowed = 0;
	private  float  tipReduction = 0;
	private  int  fare = 0;
	private  float  tip = 0;
	private  Vector3  dropPos = new Vector3(0,0,0);
	private  ParticleEmitter  pe;
	private  Light  lt;
	private  UnityScript.Lang.Array  bones;
	private  int  flareCount = 0;
	private  float  timeWaiting = 0;
	private  AnimationController  anim;
	public virtual void  Awake()
	{
		// Each lookup searches the whole scene by type; a missing object is only logged, and the
		// field stays null for later calls.
		hud = (GameHUD) FindObjectOfType(typeof(GameHUD));
		if ( ! hud ) {
			Debug.Log( "No link to Game HUD" );
		}
		gameData = (GameData) FindObjectOfType(typeof(GameData));
		if ( ! gameData ) {
			Debug.Log( "No link to Game Data" );
		}
		game = (GameControl) FindObjectOfType(typeof(GameControl));
		if ( ! game ) {
			Debug.Log( "No link to Game Control" );
		}
		taxi = (Taxi) FindObjectOfType(typeof(Taxi));
		if ( ! taxi ) {
			Debug.Log( "No link to Taxi Script" );
		}
		dudeFlare = (FlareCamera) FindObjectOfType(typeof(FlareCamera));
		if ( ! dudeFlare ) {
			Debug.Log( "No link to Flare Camera Script" );
		}
	}
	
	public virtual void  Start()
	{
		anim = (AnimationController) GetComponent(typeof(AnimationController));
		pe = (ParticleEmitter) gameObject.GetComponentInChildren(typeof(ParticleEmitter));
		lt = (Light) gameObject.GetComponentInChildren(typeof(Light));
	}
	
	public virtual void  Update()
	{
		if ( state == "waiting" )
		{
			timeWaiting += Time.deltaTime;
			if ( flareCount == 0 )
			{
				// The first flare waits longer for higher numbers, e.g. num 2 gives (2-1)*10+3 =
				// 13 seconds.
				int wait = (num - 1) * 10 + 3;
				if ( timeWaiting > wait )
				{
					game.setOffFlare( transform.position, false );
					flareCount++;
					// Setting the timer to -30 makes the second flare come 50 seconds after the
					// first (from -30 up past 20); after that one fires every 20 seconds.
					timeWaiting = -30;
				}
			}
			else if ( timeWaiting > 20 )
			{
				game.setOffFlare( transform.position, false );
				flareCount++;
				timeWaiting = 0;
			}
		}
		else if ( state == "intaxi" )
		{
			timeInTaxi += Time.deltaTime;
			// Tip drains at 5 per second only inside the allowed window. With fare 50 the window
			// is 10 s, and the drain reaches 50 exactly as tipReduction hits fare and zeroes the
			// window.
			if ( timeInTaxi < timeAllowed )
			{
				tip -= Time.deltaTime * 5;
				tipReduction +=  Time.deltaTime * 5;
				if ( tipReduction >= fare )
					timeAllowed = 0;
			}
		}
	}
	
	public virtual void  OnTriggerEnter( Collider other )
	{
		// The state check stops a second trigger contact from re-seating a passenger who is
		// already aboard.
		if ( other.name == "TaxiStock" && state == "waiting" )
			pickupDude();
	}
	
	public virtual void  setup( Vector3 pos )
	{
		// Casts down from 10 units above the requested point onto the game's ground layer; on a
		// miss it lands 0.64 above the original height (10 - 9.36).
		pos.y += 10;
		RaycastHit hit = new RaycastHit();
		if( Physics.Raycast( pos, -Vector3.up, out hit, Mathf.Infinity, game.getLayer() ) )
			transform.position = hit.point;			
		else
		{
			pos.y -= 9.36f;
			transform.position = pos;
		}
		
		pe.emit = lt.enabled = true;
		SkinnedMeshRenderer skin;
		skin = (SkinnedMeshRenderer) gameObject.GetComponentInChildren(typeof(SkinnedMeshRenderer));	
		skin.materials[0].SetTexture( "_MainTex", texFace[UnityEngine.Random.Range(0,texFace.Length)] );
		// num is 1-based here, so it must lie between 1 and texBody.Length.
		skin.materials[1].SetTexture( "_MainTex", texBody[num -1] );
		anim.PlayAnim("wave");
		state = "waiting";
	}
	
	public virtual void  initiliaze( int i )
	{
		num = i;
		name = "Dude" + i;
		transform.position = new Vector3(0,-100,0);
	}
	
	public virtual void  reset()
	{
		transform.parent = null;
		transform.position = new Vector3(0,-100,0);
		transform.eulerAngles = new Vector3(270,270,0);
		anim.PlayAnim("wave");	
		state = "limbo";
	}
	
	public virtual void  setFlare()
	{
		var  flares = FindObjectsOfType(typeof(DudeFlare));
		// Launches the first idle flare found and points the flare camera at it; if all are
		// firing, nothing happens.
		foreach( DudeFlare flare in flares )
		{
			if( !flare.fire )
			{
				flare.setOff(transform.position);
				dudeFlare.setup( flare.transform );		
				break;
			}
		}
	}
	
	public virtual void  pickupDude()
	{
		Transform t = taxi.transform;
		transform.position = t.position;
		transform.rotation = t.rotation;
		// Copies the taxi pose, then applies the same 270/270 tilt that reset and dropDude use,
		// nudged 0.05 forward.
		transform.Rotate(270,270,0);
		transform.Translate(0,0,0.05f);
		// Parenting makes the passenger follow the taxi until dropDude or reset clears the parent.
		transform.parent = t;		
		playAnim("sat");
		pe.emit = false;
		lt.enabled = false;
		state = "intaxi";
		timeInTaxi = 0;
		game.pickupDude(num);
	}

	public virtual void  setFare( int f, Vector3 dp )
	{
		tipReduction = 0;
		fare = f;
		tip = f;
		// Tip starts equal to fare and the drain window is fare * 0.2 seconds, so an unspent drain
		// can eat the whole base tip.
		timeAllowed = f * 0.2f;
		dropPos = dp;	
	}

	public virtual void  addTip( int t)
	{
		tip += t;
	}
	
	public virtual void  dudeCheer()
	{
		playAnim("cheer");
		int index = UnityEngine.Random.Range(0, cheers.Length);
		audio.clip = cheers[index];
		audio.Play();
	}

	public virtual void  dropDude()
	{
		transform.parent = null;		
		transform.position = new Vector3(0,-100,0);
		transform.eulerAngles = new Vector3(270,270,0);
		anim.PlayAnim("wave");	
		state = "dropped";
		// Only the whole part of the tip is paid, e.g. 12.7 becomes 12.
		game.dropDude(fare,Mathf.FloorToInt(tip));
	}

	public virtual void  playAnim( string a )
	{
		// Appends the passenger number, e.g. "sat" for passenger 3 plays "sat3"; the direct "wave"
		// calls skip this suffix.
		anim.PlayAnim( a + num );
	}

	public virtual void  endLand()
	{
		print( "****************** land anim ended ****************" );
	}

	public virtual  int getNum(){ return num; }
	
	public virtual void  addRB()
	{
		gameObject.AddComponent( typeof(Rigidbody) );
		rigidbody.mass = 2;
		rigidbody.drag = 0.25f;
		rigidbody.useGravity = true;
		// The new body is put to sleep, so it stays still until something wakes it.
		rigidbody.Sleep();
	}

}
