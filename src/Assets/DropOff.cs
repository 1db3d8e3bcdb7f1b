/*
 * Drop-off marker for one passenger. initiliaze binds it to index i and names it, setup moves it
 * into place and starts its particles, and die parks it 100 units below the origin. When an object
 * whose name begins with "Taxi" enters while that passenger's state is "intaxi", the passenger is
 * dropped and the marker parked.
 */
using System;
using UnityEngine;

[Serializable]
public class DropOff : MonoBehaviour {
	
	private GameData gameData;
	private GameHUD hud;
	public Taxi taxi;
	public GameControl game;
	
	private DudeControl dude;
	private int dudeNum;
	private int num = 0;
	private ParticleEmitter pe;
	
	
	private bool dropped = false;
	private bool inRange = false;
	
	
	public void Awake (){
		hud = (GameHUD)FindObjectOfType(typeof(GameHUD));
		if (!hud) Debug.Log ("No link to Game HUD"); 
		
		gameData = (GameData)FindObjectOfType(typeof(GameData));
		if (!gameData) Debug.Log ("No link to Game Data"); 
		
		game = (GameControl)FindObjectOfType(typeof(GameControl));
		if (!game) Debug.Log ("No link to Game Control"); 
	}
	
	public void Start (){
		// Start must run before setup or die, because both use pe.
		pe = gameObject.GetComponentInChildren (typeof(ParticleEmitter)) as ParticleEmitter;
		pe.emit = false;
	}
	public void initiliaze(int i){
		num = i;
		name = "Drop" + i;
	}
	public void setup(Vector3 pos){
		transform.position = pos;
		pe.emit = true;
	}
	public void die(){
		transform.position = new Vector3(0, -100, 0);
		pe.emit = false;
	}
	
	public void OnTriggerEnter (Collider other){
		// Substring(0,4) requires the entering object's name to have at least four characters.
		if(other.name.Substring(0,4) == "Taxi"){
			if(((DudeControl)GameControl.dudes[num]).state == "intaxi"){
				((DudeControl)GameControl.dudes[num]).dropDude();
				die();
			}
		}
	}
}
