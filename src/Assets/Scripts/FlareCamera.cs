/*
 * Each LateUpdate, places this object at offset from the transform given to setup, aimed at it.
 */
using UnityEngine;

[System.Serializable]
public class FlareCamera : MonoBehaviour {
	public Vector3 offset = new Vector3(0, -10, -20);
	private Transform flare;
	public void setup(Transform f) {
		flare = f;
	}
	public void LateUpdate() {
		if (!flare) return;
		transform.position = flare.position + offset;
		transform.LookAt(flare);
	}
}
