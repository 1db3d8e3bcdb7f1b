/*
 * Lengthens the exhaust trail while Taxi.boosting is set and shortens it otherwise by scaling the
 * renderer's starting trail time.
 */
using System;
using UnityEngine;
using UnityScript;
using Boo.Lang.Runtime;

[Serializable]
public class ExhaustTrail : MonoBehaviour
{
	private  float  trailTime;
	private  float  t = 0;
	private  TrailRenderer  tr;
	public virtual void  Start()
	{
		tr = (TrailRenderer) GetComponent(typeof(TrailRenderer));
		trailTime = tr.time;
	}
	
	public virtual void  Update()
	{
		if ( Taxi.boosting )
		{
			// Steps of 0.05 per frame take 20 frames to go from 0 to full, so the fade rate
			// depends on frame rate.
			if ( t < 1  )
				t += 0.05f;
		}
		else
		{
			if ( t > 0 )
				t -= 0.05f;
		}
		tr.time = trailTime  * t;
	}

}
