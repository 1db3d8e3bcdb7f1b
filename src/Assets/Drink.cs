/*
 * Spinning pickup that reports its number to GameControl and destroys itself when the object named
 * TaxiStock enters its trigger.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Drink : MonoBehaviour {
	private GameControl game;
	private int num;
	
	public void Awake (){
		game = (GameControl)FindObjectOfType(typeof(GameControl));
		if (!game) Debug.Log ("No link to Game Control"); 
	}
	
	public void Start (){
		// The number is everything after the first five characters of the name.
		num = UnityBuiltins.parseInt(name.Substring(5, name.Length -5));
	}
	
	public void Update (){
		Vector3 angles = transform.eulerAngles;
		// Spins at 40 degrees per second about the vertical axis.
		angles.y += Time.deltaTime * 40;
		transform.eulerAngles = angles;
	}
	
	public void OnTriggerEnter (Collider other){
		if(other.name == "TaxiStock"){
			game.collectDrink(num);
			
			Destroy(gameObject);
		}
	}
}
