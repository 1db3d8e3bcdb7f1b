/*
 * Shows the splash images one after another from splashStart, four seconds each, cross-fading from
 * the previous image during the first second. After the last image it loads level 1 as soon as
 * that level can be loaded, and draws a loading bar until then.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GameSplash : MonoBehaviour {

		public GUISkin guiSkin;
		public GUIClass GUIClass;
		public Texture2D[] splashImages;
		public int splashStart = 0;
		public Texture2D bar;
		private int splashIndex = 0;
		private float splashTime = 0;
		public void Awake(){
			splashIndex = splashStart;
  		}
  		public void OnGUI(){
			if(!GUIClass)return;
			GUI.skin = guiSkin;			
			// In the first second after a switch, the previous image is drawn underneath and the
			// new one on top with alpha equal to splashTime.
			if(splashIndex>splashStart && splashTime<1)CrossFadeImages(splashImages[splashIndex-1],splashImages[splashIndex],splashTime);
			else if(splashIndex==splashStart || splashTime>=1)GUI.Label (new Rect(0,0,splashImages[splashIndex].width,splashImages[splashIndex].height),splashImages[splashIndex]);
			// Time is added only on Repaint events, because OnGUI runs more than once per frame
			// and adding on every event would speed the timing up.
			if(Event.current.type==EventType.Repaint)splashTime+=Time.deltaTime;
			if(splashTime>=4){
				// On the last image the timer is not reset, so this check runs again on every pass
				// until level 1 can be loaded.
				if(splashIndex==splashImages.Length-1){
					if(Application.CanStreamedLevelBeLoaded(1)) {
   						Application.LoadLevel(1);
					}else{
						GUIClass.DrawText(new Vector2(460,400),0,100,100,"LOADING: ","Text16Green");
						int prgs = Mathf.RoundToInt(Application.GetStreamProgressForLevel(1)*100);
						GUIClass.DrawProgressBar(new Vector2(460,420),0,prgs,122,6,bar);
					} 
				}else {
					splashIndex++;
					splashTime = 0;
				}
			}
		}
		public void CrossFadeImages(Texture2D bg,Texture2D fg,float fade){
			  GUI.Label (new Rect(0,0,bg.width,bg.height),bg); 
			  if(fade==0)return; 
			  Color col = GUI.color;
  			  col.a = fade;
              GUI.color = col;
              GUI.Label (new Rect(0,0,fg.width,fg.height),fg);
              // Alpha is set back to 1 so that GUI drawn afterwards is opaque.
              col = GUI.color;
  			  col.a = 1;
              GUI.color = col;               
   		}
}
