/*
 * Turns the particle emitter on and switches it off timeOut seconds later; Awake must run before
 * StartEmit.
 */
using UnityEngine;

[System.Serializable]
public class OneShotParticles : MonoBehaviour {
  public float timeOut = 0.5f;
  private ParticleEmitter pe;
  public void Awake() { pe = (ParticleEmitter)GetComponent(typeof(ParticleEmitter)); }
  public void StopEmit() { pe.emit = false; }
  public void StartEmit() { pe.emit = true; Invoke("StopEmit", timeOut); }
}
