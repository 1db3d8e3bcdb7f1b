/*
 * Hides the trail while Taxi.speed is negative by setting its time to 0, and restores the time it
 * had at Start once speed is positive; at zero speed the trail is left as it is.
 */
using UnityEngine;

public class LightTrail : MonoBehaviour {
		private float trailTime;
		private TrailRenderer tr;
		
		public void Start(){
			tr = (TrailRenderer)GetComponent(typeof(TrailRenderer));
			trailTime = tr.time;
		}
		public void Update () {
			if(Taxi.speed<0 && tr.time>0)tr.time=0;
			else if(Taxi.speed>0 && tr.time == 0)tr.time=trailTime;
		}
}
