/*
 * Shows the frame rate, averaged over half-second windows, in the attached GUIText, and turns
 * itself off if there is none.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class FPSCounter : MonoBehaviour
{
	public  float updateInterval = 0.5f;
	private  float  accum = 0;
	private  int  frames = 0;
	private  float  timeleft;
	public virtual void  Start()
	{
		if( !guiText )
		{
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
	
	public virtual void  Update()
	{
		if ( Time.deltaTime == 0)
			return;
		timeleft -= Time.deltaTime;
		// Sums per-frame rates and divides by the frame count, the same averaging FPSChecker uses.
		accum += Time.timeScale/Time.deltaTime;
		frames++;
		if( timeleft <= 0.0 )
		{
			// Rounds and pads to two digits, e.g. 7.6 shows as "08".
			guiText.text = "" + Mathf.RoundToInt(accum/frames).ToString("d2");
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}

}
