/*
 * Each D press records the tracked transform's position, lowered by 0.3 units, and its Euler
 * angles as text lines. P prints both accumulated strings.
 */
using System;
using UnityEngine;

[Serializable]
public class DataDump : MonoBehaviour {
	//attach to object you want to pull data from
	public Transform trans;
	public static string dataString1 = "";
	public static string dataString2 = "";
	public void Start (){
	}
	public void Update (){
		if(Input.GetKeyDown ("d")){
			Vector3 tnPos = trans.position;
			tnPos.y = tnPos.y - 0.3f;
			dataString1 += "Vector3" + tnPos + ",\n";
			dataString2 += "Vector3" + trans.eulerAngles + ",\n";
		}
		
		if(Input.GetKeyDown("p")){
			print(dataString1);
			print (dataString2);
		}
	}
}
