/*
 * StartDestroy plays the attached sound and destroys the object 1.8 seconds later.
 */
using System;
using UnityEngine;
using UnityScript;

[Serializable]
[RequireComponent( typeof(AudioSource) )]
public class ExplosionDestroy : MonoBehaviour
{
	private  float  timeOut = 1.8f;
	/// <summary>
	/// While false, the children are destroyed with the parent; when true, they are unparented
	/// first and survive.
	/// </summary>
	private  bool  detachChildren = false;
	public virtual void  DestroyNow()
	{
		if ( detachChildren )
			transform.DetachChildren();
		Destroy( gameObject );
	}
	
	public virtual void  StartDestroy()
	{
		audio.Play(  );
		// Invoke finds the method by name, so renaming DestroyNow would stop the delayed destroy.
		Invoke( "DestroyNow", timeOut );
	}

}
