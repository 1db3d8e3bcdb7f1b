/*
 * Reads a clip number from the fifth character of the object's name and sets the child Animation
 * to play clips once. It then attaches an event at the end of the matching land clip, which calls
 * LandFinish; LandFinish only prints a message.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DudeAnimation : MonoBehaviour {
	private DudeControl control;
	private Animation anim;
	private int num;
	
	public void Awake (){ }
	public void Start (){
		control = (DudeControl)GetComponent(typeof(DudeControl));
		if (!control) Debug.Log ("No link to Dude Control");
		
		anim= (Animation)transform.GetComponentInChildren (typeof(Animation));
		num = UnityBuiltins.parseInt(gameObject.name.Substring(4,1));
		
		anim.animation.wrapMode = WrapMode.Once;

		AnimationEvent landEvent = new AnimationEvent();
		landEvent.time = anim.animation["land"+num].clip.length;
		landEvent.functionName = "LandFinish";
		anim.animation["land"+num].clip.AddEvent (landEvent);
	}
	public void Update (){}
	public void LandFinish(){
		print ("finished the land");
	}
}
