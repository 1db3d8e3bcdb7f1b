/*
 * A serializable bundle of one wheel's references and tuning values, editable in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class MyWheelData {

  public Transform trans;
  public GameObject go;
  public WheelCollider col;
  public Vector3 startPos;
  public float rot = 0.0f;
  public float maxSteer;
  public float torque;
} 
