/*
 * Debug panel that draws one 20-pixel-tall button per clip name; each button calls PlayAnim on the
 * AnimationController on the same object, and a label shows its current number.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
[Serializable]
public class AnimationControllerGUI : MonoBehaviour {
	private AnimationController anim;

	public void Start (){
		anim = (AnimationController)GetComponent(typeof(AnimationController));
	}
	public void Update (){}
	
	public void OnGUI () {
		string[] arr = new string[] {"wave","sat1","sat2","sat3","land1","land2","land3","cheer1","cheer2","cheer3"};
		
		for(int i=0;i<arr.Length;i++)
			if(GUI.Button (new Rect(10,10+(i*20),100,20),arr[i]))
				anim.PlayAnim(arr[i]);
		
		GUI.Label (new Rect(10,430,200,20), anim.GetNum());
	}
}
