/*
 * Plays an Ogg Vorbis music track named by file on the attached AudioSource. In the editor it
 * loads the clip from Assets/Sounds; in a build it fetches the file with WWW from the data folder,
 * so Start runs as a coroutine.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class Music : MonoBehaviour {
  public string file;
  
  public Music() { file = "ElectrofunkCabbie.ogg"; }
  
  public IEnumerator Start() {
    AudioClip clip = null;
    // check if i'm in the editor
    if (Application.isEditor) {
      clip = (AudioClip)Resources.LoadAssetAtPath("Assets/Sounds/"+file, typeof(AudioClip));
    } else {
      string path = Application.dataPath;
      WWW www = new WWW(path+"/"+file);
      yield return www;
      clip = www.oggVorbis;
      DebugGUI.LogStatic.Push("Path: "+Application.dataPath);
    }
    
    if (clip!=null) {
      // The music is not scaled by the listener's global volume, so only SetVolume changes it.
      audio.ignoreListenerVolume = true; // set music volume
      audio.clip = clip;
      audio.Play();
    } else { Debug.Log("Ogg vorbis download failed. (Incorrect link?)"); }
  }
  
  // Javascript translation of SetVolume (change from parent audiosource)
  public void SetVolume(float v) { audio.volume = v; }
  public float GetVolume() { return audio.volume; }
}
