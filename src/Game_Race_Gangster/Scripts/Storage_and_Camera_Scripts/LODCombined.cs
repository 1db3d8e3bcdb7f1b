/*
 * Applies the same timed distance test to one object as a whole: the camera's distance from this
 * object's position turns all child MeshRenderers named "Combined mesh" off or on together.
 */
using UnityEngine;
using UnityScript.Lang;

public class LODCombined : MonoBehaviour {

		public float cullDistance = 500;
		public float interval = 5;
		private Array meshes;
		/// <summary>
		/// Whether the collected meshes are now enabled, so the renderers are changed only when the
		/// distance crosses cullDistance.
		/// </summary>
		private bool state;
		public void Start(){
			meshes = new Array();
			state = true;
			Component[] componentsInChildren = GetComponentsInChildren(typeof(MeshRenderer));
			foreach (MeshRenderer child in componentsInChildren){
				if (child.gameObject.name == "Combined mesh"){
	  				meshes.Push(child);
		 		}
			}
			// Invoke runs UpdateLOD once, and UpdateLOD schedules itself again, which keeps the
			// check repeating every interval seconds.
			Invoke ("UpdateLOD", interval);
		}
		public void UpdateLOD(){
			float distance = Vector3.Distance ( Camera.main.transform.position ,  transform.position );
			if(distance>cullDistance && state){
				foreach(MeshRenderer child in meshes){child.enabled = false;}
				state = false;
			}else if(distance<=cullDistance && !state){
				foreach(MeshRenderer child in meshes){child.enabled = true;}
				state = true;			
			}
			Invoke ("UpdateLOD", interval);
		}
}
