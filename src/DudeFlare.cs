/*
 * Runs a pooled flare that rises at 30 units per second while fire is set and goes out after 5
 * seconds, about 150 units up. setOff launches it and die resets it. DudeControl.setFlare reads
 * fire to find an idle flare, so fire doubles as the "in use" flag.
 */
using System;
using UnityEngine;
using UnityScript;

[Serializable]
public class DudeFlare : MonoBehaviour
{
	internal  bool  fire = false;
	private  ParticleEmitter  pe;
	private  Light  lt;
	private  float  timeInAir;
	public virtual void  Start()
	{
		pe = (ParticleEmitter) gameObject.GetComponentInChildren(typeof(ParticleEmitter));
		lt = (Light) gameObject.GetComponentInChildren(typeof(Light));
		// Particles and light start off until setOff turns them on.
		pe.emit = false;
		lt.enabled = false;
	}
	
	public virtual void  Update()
	{
		if ( fire )
		{
			Vector3 pos = transform.position;
			pos.y = transform.position.y + Time.deltaTime * 30;
			transform.position = pos;
			timeInAir += Time.deltaTime;
			if( timeInAir > 5 )
				die();
		}
	}
	
	public virtual void  setOff( Vector3 pos )
	{
		transform.position = pos;
		pe.emit = true;
		lt.enabled = true;
		// Resetting timeInAir lets a relaunched flare get a full 5 seconds again.
		timeInAir = 0;
		fire = true;
	}
	
	public virtual void  die()
	{
		pe.emit = false;
		lt.enabled = false;
		fire = false;
	}

}
