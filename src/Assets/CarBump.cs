/*
 * When a trigger is entered, applies speed-based damage to the taxi and plays a bump or splash
 * sound whose volume grows with that damage.
 */
using System;
using UnityEngine;

[Serializable]
public class CarBump : MonoBehaviour {
	
	public float damage = 1.0f;
	private float damageFactor = 0.5f;
	
	public AudioClip bumpFX;
	public AudioClip splashFX;
	
	private Taxi taxi;
	
	public void Awake (){
		taxi = (Taxi)FindObjectOfType(typeof(Taxi));
		if (!taxi) Debug.Log ("No link to Taxi Script"); 
	}
	public void Start (){}
	
	public void OnTriggerEnter ( Collider col ){
		// For example, speed 20 with damage 1 gives 20 * 1 * 0.5 = 10 damage, and volume 10 * 0.06
		// = 0.6.
		int speedDmg = Mathf.RoundToInt (Mathf.Abs(Taxi.speed) * damage * damageFactor);
		taxi.AddDamage( speedDmg );
		if(Taxi.onWater) audio.clip = splashFX;
		else audio.clip = bumpFX;
		audio.volume = Mathf.Clamp01(speedDmg * 0.06f);
		audio.Play();
	}
}
