/*
 * Chase camera that follows the target in LateUpdate, with three modes cycled by the C key. Modes
 * 0 and 1 index the per-mode distance and height arrays, and mode 2 mounts the camera on the
 * target. In the follow modes, the yaw eases toward the rigidbody's velocity when the target moves
 * and toward its heading when it is nearly still. A raycast then pulls the camera in front of
 * obstacles. Boosting widens the field of view toward 120 and can enable motion blur, and the look
 * point is published in the static targetPos.
 */
using System;
using UnityEngine;

[Serializable]
public class CarCamera01 : MonoBehaviour {
	
	public int mode = 0;
	
	private MotionBlur motionBlur;
	public Taxi taxi;
	private float distanceFactor = 1.0f;
	public Transform bgmeteors;
	
	public Transform target;
	public float[] targetHeight = new float[] {0.0f,0.0f};
	public float[] distance = new float[] {20.0f, 3.0f};
	public float[] height = new float[] {0.0f,0.0f};
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float turnFromInput = 0.0f;
	
	private float yVelocity = 0.0f;
	private float rotationInc;
	private int followMode = 0;
	private float heightExtra = 0;
	public static Vector3 targetPos;
	
	/// <summary>
	/// rotationInc starts at full damping, so the camera turns at full rate from the first frame.
	/// </summary>
	public CarCamera01 (){
		rotationInc = rotationDamping;
	}
	
	public void Awake (){
		motionBlur = (MotionBlur)FindObjectOfType(typeof(MotionBlur));
		if (!motionBlur) Debug.Log ("No link to Motion Blur");
		
		motionBlur.enabled = false;
	}
	
	public void LateUpdate (){
		
		if(!target) return;
		
		if(Input.GetKeyDown ("c")){
			mode ++;
			if(mode > 2) mode = 0;
		}
		
		Vector3 wantedPosition = Vector3.zero;
		
		if(mode == 2){
			transform.position = target.position;
			transform.rotation = target.rotation;
			transform.Translate(0, 0.4f, 0.3f);
			transform.Rotate (10, 0, 0);
		}else{
			
			float wantedRotationAngle = 0.0f;
			float wantedHeight = 0.0f;
			
			float currentRotationAngle = 0.0f;
			
			Quaternion newRotation;
		
			int newFollowMode = 0;
		
			// A speed above 1 in either direction makes the camera follow the velocity direction;
			// otherwise it follows the target's own heading.
			if(Mathf.Abs(Taxi.speed) > 1){
				
				newFollowMode = 1;
				wantedRotationAngle = Quaternion.LookRotation(target.rigidbody.velocity).eulerAngles.y;
			//this follows the direction of the rigidbody...
		
			}else{
		
				wantedRotationAngle = target.eulerAngles.y;
			}
			
			// Switching between velocity and heading restarts the turn rate at 0, and it regains
			// 1% of rotationDamping per frame, so with damping 3 it takes 100 frames to reach full
			// rate.
			if(followMode != newFollowMode){
				followMode = newFollowMode;
				rotationInc = 0;
			}
			
			wantedRotationAngle += Input.GetAxis("Horizontal") * turnFromInput;
			
			float wantedRotationX;
			if(target.rigidbody.velocity.magnitude == 0) wantedRotationX = 0;
			else wantedRotationX = Quaternion.LookRotation(target.rigidbody.velocity).eulerAngles.x;
			// eulerAngles.x runs from 0 to 360, so a pitch above 90 is mapped to a negative value;
			// for example, 350 becomes -10, which targets heightExtra -0.5.
			if(wantedRotationX > 90) wantedRotationX -= 360;
			
			float wantedHeightExtra = wantedRotationX * 0.05f;
			
			currentRotationAngle = transform.eulerAngles.y;
			
			heightExtra = Mathf.Lerp(heightExtra, wantedHeightExtra ,heightDamping * Time.deltaTime);
		
			wantedHeight = height[mode] + heightExtra; 
		
			if(rotationInc < rotationDamping) rotationInc += rotationDamping * 0.01f;
			
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationInc * Time.deltaTime);
			
			newRotation = Quaternion.Euler(0, currentRotationAngle, 0);
			
			wantedPosition = target.position;
			wantedPosition.y += targetHeight[mode];
			transform.position = wantedPosition;
			// Puts the camera distance[mode] units behind the raised look point and wantedHeight
			// above it, along the smoothed yaw.
			transform.position = transform.position + (newRotation * new Vector3(0, wantedHeight, (distance[mode] * -1)));
			
			
			if(mode != 2) {
				object raycast = castFromTarget(wantedPosition, transform.position);
				if(raycast != null)
					transform.position = (Vector3)raycast;
			}
			
			transform.LookAt (wantedPosition);
		}
		
		targetPos = wantedPosition;
		
		// The field of view changes by 10 degrees per second, and distanceFactor is 60 divided by
		// it, for example 0.5 at 120.
		if(Taxi.boosting){
			if(camera.fieldOfView < 120){
				camera.fieldOfView = camera.fieldOfView+(Time.deltaTime*10); 
				distanceFactor = 60/camera.fieldOfView;
			}
			if(QualitySettings.currentLevel == QualityLevel.Fantastic ){
				if( !motionBlur.enabled) motionBlur.enabled = true;

			}
			
		}else if(!Taxi.boosting){
			if(camera.fieldOfView > 60){
				camera.fieldOfView = camera.fieldOfView-(Time.deltaTime*10); 
				distanceFactor = 60/camera.fieldOfView;
			}
			else{
				// Snaps to exactly 60 once the field of view reaches 60 or less, and motion blur
				// is turned off only in this branch.
				camera.fieldOfView = 60; 
				distanceFactor = 1;
				if(motionBlur.enabled) motionBlur.enabled = false;
			}
		}
		
		// Keeps the bgmeteors object centred on the camera.
		bgmeteors.transform.position = transform.position;
	}
	
	/// <summary>
	/// Casts from the look point toward the camera against layer 8 only, up to 100 units. Returns
	/// the hit point, boxed as object, when the hit is closer than the camera, and null otherwise.
	/// </summary>
	public object castFromTarget(Vector3 tnSource, Vector3 tnTarget){
		
		float dist = Vector3.Distance(tnSource,tnTarget);
		
		RaycastHit hit;
		hit = new RaycastHit();
		
		int ignoreLayer = 1 << 8;
		Vector3 dir = (tnTarget - tnSource).normalized;
		if (Physics.Raycast (tnSource, dir, out hit, 100.0f, ignoreLayer)){
			if(hit.distance < dist)
				return hit.point;
			else return null;
		}else return null;
	}
}
