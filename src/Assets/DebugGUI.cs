/*
 * Shows debug messages in a GUIText, toggled with the = key. LogStatic entries persist between
 * frames, while Log is replaced after each displayed frame, so dynamic lines must be added every
 * frame to stay visible.
 */
using System;
using UnityEngine;

[Serializable]
public class DebugGUI : MonoBehaviour {
	
	private bool guiOn = false;

	public static UnityScript.Lang.Array Log = new UnityScript.Lang.Array();	
	public static UnityScript.Lang.Array LogStatic = new UnityScript.Lang.Array();
	
	public void Start (){
		if (!guiText) {
			print ("DebugGUI needs a GUIText component!");
			enabled = false;
	    	return;
		}
	}
	
	public void LateUpdate () {
		if(Input.GetKeyDown ("=")) guiOn = !guiOn;
		if(!guiOn){
			if(guiText.text != String.Empty) guiText.text = String.Empty;
			return;
		}
	
		string LogString = "*** Static ***";
		
		foreach (object e in LogStatic)
			LogString += "\n" + e;
		
		LogString += "\n*** Dynamic ***";
			
		foreach (object e in Log)
			LogString += "\n" + e;
	
		guiText.text = LogString;

		// Log is replaced only while the display is on; while it is off, Log keeps growing.
		Log = new UnityScript.Lang.Array();
	}
}
