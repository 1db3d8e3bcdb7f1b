/*
 * Plays named clips on this object's Animation and falls back to a numbered sitting clip after a
 * land or cheer clip ends. Start reads the number from the object's name and attaches end-of-clip
 * events to land1-3 and cheer1-3. Those events call LandFinish or CheerFinish, which play "sat"
 * plus that number. In DEBUG mode PlayAnim also parents the object onto the taxi or detaches it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AnimationController : MonoBehaviour {
	
	private int num = 0;
	public bool DEBUG = false;
	public Transform taxi;
	private AnimationControllerGUI gui;
	private AnimationState animPlaying;
	private AnimationState prevAnim;
	
	public void Start (){
		if(DEBUG)
			gui = (AnimationControllerGUI)GetComponent(typeof(AnimationControllerGUI));
		
		// The fifth character of the object's name must be a digit, because it picks which sat
		// clip the finish handlers play.
		num = UnityBuiltins.parseInt(gameObject.name.Substring(4,1));
		animation.wrapMode = WrapMode.Once;
		animPlaying = animation[animation.clip.name];
		
		// need to add events dynamically
		AnimationEvent e;
		for(int i=1; i <= 3; i++){
			foreach(string[] events in new string[][] { new string[] {"land","LandFinish"}, new string[] {"cheer","CheerFinish"} }){
				e = new AnimationEvent();
				// Each event fires at the very end of its clip, so land2 calls LandFinish on its
				// last frame.
				e.time = animation[events[0]+i].clip.length;
				e.functionName = events[1];
				animation[events[0]+i].clip.AddEvent (e);
			}
		}
	}
	
	public string GetNum() {
		return (num.ToString());
	}
	public void  PlayAnim (string anim){
		prevAnim = animPlaying;
		animation.Play (anim);
		animPlaying = animation[anim];
		
		if(DEBUG){
			// The last letter chooses the branch: a numbered clip such as sat2 sets num and
			// attaches to the taxi, while "wave" ends in e and detaches.
			string lastAnim = anim.Substring(anim.Length - 1, 1);
			if(lastAnim != "e"){
				
				num = UnityBuiltins.parseInt (lastAnim);
				if(transform.parent != taxi){
					transform.position = taxi.position;
					transform.rotation = taxi.rotation;
					transform.parent = taxi;
				}
			}else{
				// unparent stuff
				if(transform.parent == taxi){
					transform.parent = null;
					transform.position = new Vector3(0.6f, 0, -1);
					Vector3 angles = transform.eulerAngles;
					angles.y = 90;
					transform.eulerAngles = angles;
				}
			}
		}
	}
	
	public void LandFinish(){
		// Ignores events that fire before 90% of the current clip has played, so a 2 s clip needs
		// time >= 1.8 s.
		if(animPlaying.time < (animPlaying.clip.length * 0.9f) ) return;

		animation.Play ("sat"+num);
	}
	public void CheerFinish(){
		if(animPlaying.time < (animPlaying.clip.length * 0.9f) ) return;
		
		animation.Play ("sat"+num);
	}
}
