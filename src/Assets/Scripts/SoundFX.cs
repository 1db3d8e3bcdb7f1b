/*
 * Plays named sound effects as one-shots on the attached AudioSource, which ignores listener
 * volume.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class SoundFX : MonoBehaviour {
  public GameControl game;
  public AudioClip collect;
  public AudioClip pickupDude;
  public AudioClip radioCollect;
  public AudioClip radioDrop;
  
  public void Start() {
    audio.ignoreListenerVolume = true;
  }
  
  public void PlaySFX(string fx, float vol) {
    // options[1] is cast to bool, so it must hold a boxed bool or this throws; false mutes every
    // effect.
    if (!(bool)GameControl.options[1]) { return; }
    AudioClip clip = null;
    // get file
    if (fx == "collect") clip = collect;
    if (fx == "radioCollect") clip = radioCollect;
    if (fx == "radioDrop") clip = radioDrop;
    if (fx == "pickupDude") clip = pickupDude;
    // The volume is set on the shared source before each shot.
    audio.volume = vol;
    audio.PlayOneShot(clip);
  }
}
