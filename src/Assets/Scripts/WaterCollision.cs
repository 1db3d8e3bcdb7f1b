using UnityEngine;

[System.Serializable]
public class WaterCollision : MonoBehaviour {
	public float dragFactor = 10;
	private Taxi taxi;
	public void Awake() {
		taxi = (Taxi)FindObjectOfType(typeof(Taxi));
		if (!taxi) Debug.Log("No link to Taxi Script");
	}
	// the taxi lands in the water: it is slowed until Taxi puts its drag back
	public void hitWater() {
		taxi.rigidbody.drag = Taxi.drag * dragFactor;
	}
}
