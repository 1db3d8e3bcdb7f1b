/*
 * Scrolls the main and bump texture offsets vertically. The offset is Time.time * scrollSpeed, for
 * example 4 after 16 seconds at the default speed.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimateUV : MonoBehaviour {
	
	public float scrollSpeed = 0.25F;
	public void FixedUpdate(){
		float offset = Time.time * scrollSpeed;
		renderer.material.mainTextureOffset = new Vector2 (0, offset);
		renderer.material.SetTextureOffset ("_BumpMap", new Vector2(0,offset) );
	}
}
