/*
 * Plays the same cross-faded splash sequence, but each image stays for its own time from
 * splashDurations. It never loads the next level by itself: after the last image it sets a flag
 * read through IsSplashFinished, and once level 1 can be loaded it shows a SKIP INTRO button that
 * calls LoadNextLevel. After VideoStarted is called, the images stop drawing, and the skip button
 * appears whenever level 1 can be loaded.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GameSplashVideo : MonoBehaviour {

		public GUISkin guiSkin;
		public GUIClass GUIClass;
		public Texture2D[] splashImages;
		public int splashStart = 0;
		/// <summary>
		/// Seconds to show each image, indexed like splashImages, so it needs at least as many
		/// entries; the one-second cross-fade counts toward each image's time.
		/// </summary>
		public float[] splashDurations;
		public Texture2D bar;
		private int splashIndex = 0;
		private float splashTime = 0;
		private bool splashFinished = false;
		private bool videoStarted = false;
		private bool skipActive = false;
		public void Awake(){splashIndex = splashStart;}
  		public void OnGUI(){
			if(!GUIClass)return;
			GUI.skin = guiSkin;
			if(!videoStarted){		
				if(splashIndex>splashStart && splashTime<1)CrossFadeImages(splashImages[splashIndex-1],splashImages[splashIndex],splashTime);
				else if(splashIndex==splashStart || splashTime>=1)GUI.Label (new Rect(0,0,splashImages[splashIndex].width,splashImages[splashIndex].height),splashImages[splashIndex]);
				if(Event.current.type==EventType.Repaint)splashTime+=Time.deltaTime;
				if(splashTime>=this.splashDurations[splashIndex]){
					if(splashIndex==splashImages.Length-1){
						if(!splashFinished)splashFinished = true;
						// skipActive latches to true once the last image has had its full time and
						// level 1 can be loaded, and nothing sets it back.
						if(!skipActive && Application.CanStreamedLevelBeLoaded(1))skipActive = true;
					} else {
						splashIndex++;
						splashTime = 0;
					}
				}
			}
			if(skipActive || (videoStarted && Application.CanStreamedLevelBeLoaded(1))){
				if(GUIClass.DrawButton(new Vector2(448,385),0,161,43,"SKIP INTRO","BtnGreen"))LoadNextLevel();
			}
		}
		public void CrossFadeImages(Texture2D bg,Texture2D fg,float fade){
			  GUI.Label (new Rect(0,0,bg.width,bg.height),bg); 
			  if(fade==0)return; 
			  Color col = GUI.color;
  			  col.a = fade;
              GUI.color = col;
              GUI.Label (new Rect(0,0,fg.width,fg.height),fg);
              col = GUI.color;
  			  col.a = 1;
              GUI.color = col;               
   		}
   		public bool IsSplashFinished(){
   			return splashFinished;
   		}
   		public void VideoStarted(){
   			videoStarted =true;
   		}
   		public void LoadNextLevel(){
			Application.LoadLevel (1);
   		}
}
