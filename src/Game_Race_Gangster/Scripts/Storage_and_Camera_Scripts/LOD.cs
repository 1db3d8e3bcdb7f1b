/*
 * Records the position and Renderer of each object tagged "LOD" at Start. Every interval seconds
 * it turns each renderer off while the main camera is farther than cullDistance from that
 * position, and back on once the camera is within it.
 */
using UnityEngine;
using UnityScript.Lang;

public class LOD : MonoBehaviour {

		public float cullDistance = 500;
		public float interval = 5;
		private Array gos;
		private Array pos;
		private Array meshes;
		public void Start(){
			pos = new Array();
			meshes = new Array();
			gos = new Array(GameObject.FindGameObjectsWithTag("LOD"));
			for(int i=0;i<gos.length;i++){
				// Positions are captured once, so an object that moves later is still judged by
				// its starting position.
				pos.Push(((GameObject)gos[i]).transform.position);
				meshes.Push(((GameObject)gos[i]).GetComponent(typeof(Renderer)));
			}	
			Invoke ("UpdateLOD", interval);
		}
		public void UpdateLOD(){
			float distance;
			// Entries with no Renderer are skipped; enabled is changed only when the side of
			// cullDistance has changed.
			for(int i=0;i<gos.length;i++)if((Renderer)meshes[i]!=null){
				Renderer mesh = (Renderer)meshes[i];
				distance = Vector3.Distance ( Camera.main.transform.position ,  (Vector3)pos[i]);
				if(distance > cullDistance && mesh.enabled)mesh.enabled = false;
				else if(distance <= cullDistance && !mesh.enabled)mesh.enabled = true;
			}
			Invoke ("UpdateLOD", interval);
		
		}
}
