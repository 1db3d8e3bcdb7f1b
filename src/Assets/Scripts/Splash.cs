/*
 * Destroys its own game object timeOut seconds (1.8) after StartDestroy is called.
 */
using UnityEngine;

[System.Serializable]
public class Splash : MonoBehaviour {
  private float timeOut = 1.8f;
  public void DestroyNow() {
      Object.DestroyObject(gameObject);
  }
  public void StartDestroy() {
      Invoke("DestroyNow", timeOut);
  }
}
