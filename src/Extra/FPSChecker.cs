/*
 * Averages frame rate over 10-second windows and lowers quality through the GameControl found on
 * the same GameObject. Below fpsCrapLevel at Good it calls CrapQuality; below fpsDropLevel at
 * Fantastic it calls ToggleQuality.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class FPSChecker : MonoBehaviour
{
	public  float updateInterval = 10;
	public  int fpsDropLevel = 15;
	public  int fpsCrapLevel = 15;
	private  float  accum = 0;
	private  int  frames = 0;
	private  float  timeleft;
	private  GameControl  game;
	public virtual void  Start()
	{
		timeleft = updateInterval;
		game = (GameControl) GetComponent(typeof(GameControl));
	}
	
	public virtual void  Update()
	{
		// Skips frames with zero delta time, such as while paused, which would otherwise divide by
		// zero.
		if ( Time.deltaTime == 0)
			return;
		timeleft -= Time.deltaTime;
		// Adds each frame's instantaneous rate scaled by timeScale, so the later division gives a
		// mean per frame rather than frames divided by seconds.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if( timeleft <= 0.0 )
		{
			// With one frame or fewer the window is not reset, so sampling carries on until a
			// second frame arrives.
			if ( frames > 1 )
			{
				float fps = accum / frames;
				if ( fps < fpsCrapLevel && QualitySettings.currentLevel == QualityLevel.Good )
					game.CrapQuality();
				else if ( fps < fpsDropLevel && QualitySettings.currentLevel == QualityLevel.Fantastic )
					game.ToggleQuality();
				timeleft = updateInterval;
				accum = 0f;
				frames = 0;
			}
		}
	}

}
