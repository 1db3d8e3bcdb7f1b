/*
 * Holds player progress in static fields that other scripts read and change, and moves it to and
 * from PlayerPrefs as compact strings. Outside the editor it checks the page address on Awake and
 * loads the saved user. Its OnGUI draws a full-screen texture whose alpha fadeIn and fadeOut move
 * over time. Other scripts run loadLevel as a coroutine on it: for level 2 it starts a fade-out
 * and waits a second, then keeps this object across the load so the fade texture keeps drawing.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

public class GameStorage : MonoBehaviour {

		public static string gameMode = "loading";
		public static string playerName;
		public static int rank;
		public static int cash;
		public static string drinks;
		public static int drink = 0;
		public static Array options;
		
		public Texture2D fadeOutTexture;
		public float fadeSpeed = 0.3f;
		public int drawDepth = -1000;
		
		private float alpha = 0;
		private int fadeDir = 0;
	
		public void Awake(){
 			Array whitelist = new Array(
              "ralsalor.com",
              "www.ralsalor.com",
              "shockwave.com",
              "www.shockwave.com",
              "dev.shockwave.com",
              "sandbox.shockwave.com",
              "dimerocker.com",
              "www.dimerocker.com");
          	// The address is checked before saved data is loaded; if the host is not in the list,
          	// jumpURL is opened.
          	CheckURL(whitelist, "http://ralsalor.com/");
   			LoadUser();
		}
    	public IEnumerator loadLevel(int level){
    		if(level==2){
    			this.fadeOut(0.7f);
    			yield return new WaitForSeconds(1.0f);
    		}
		    DontDestroyOnLoad(this);
		    Application.LoadLevel (level);
		    yield return null; 		 
		}
	public void CheckURL(Array checkURL,string jumpURL){			
			if(Application.isEditor)return;	
			string url = Application.absoluteURL;						
			if(url.Substring(0,4)!="http")return;
			int from = 7;
			if(url.Substring(0,5)=="https")from=8;					
			for(int i=0; i<checkURL.length; i++)
				if(url.Substring(from).StartsWith((string)checkURL[i])) return;
			Application.OpenURL(jumpURL); 
   		}
		public void LoadUser(){
			rank = PlayerPrefs.GetInt("rank",1);			
			cash = PlayerPrefs.GetInt("cash",1000);
			// Drinks are kept as a 23-character string of 0 and 1 flags, and drink counts the 1s;
			// "0100...1" with two 1s gives 2.
			drinks = PlayerPrefs.GetString("drinks","00000000000000000000000");
			drink = 0;			
			int i;
			for(i=0;i<drinks.Length;i++)if(drinks.Substring(i,1)=="1")drink++;
			string opts = PlayerPrefs.GetString("options","111");
			options = new Array();
			// Each character of the options string becomes one bool, so "101" gives true, false,
			// true.
			for(i=0;i<opts.Length;i++)options.Push(opts.Substring(i,1)=="1"?true:false);
		}
		public void SaveUser(int rank,int cash,Array drinkList,Array options){
			// The entries are joined with no separator, so the string keeps one flag per character
			// only while each entry is a single character.
			drinks = drinkList.join("");
			string opts = "";
			// Equals(options[i], true) writes "1" only for a boxed true; any other value is
			// written as "0".
			for(int i=0;i<options.length;i++)opts+=Equals(options[i],true)?"1":"0";
   			PlayerPrefs.SetInt("rank",rank);
			PlayerPrefs.SetInt("cash",cash);
			PlayerPrefs.SetString("drinks",drinks);
			PlayerPrefs.SetString("options",opts);
			
		}
		public void SaveUserOptions(Array options){
			string opts = "";
			for(int i=0;i<options.length;i++)opts+=Equals(options[i],true)?"1":"0";
			PlayerPrefs.SetString("options",opts);		
		}
		public void ResetUser(){
			PlayerPrefs.SetInt("rank",1);
			PlayerPrefs.SetInt("cash",1000);
			PlayerPrefs.SetString("drinks","00000000000000000000000");
			PlayerPrefs.SetString("options","111");
		}
		
		public void OnGUI () {
			// With fadeOut(0.7), fadeSpeed is about 1.43 per second, so alpha reaches 1 after
			// about 0.7 seconds, inside loadLevel's one-second wait; the clamp keeps alpha within
			// 0 to 1.
			if(Event.current.type==EventType.Repaint)alpha += fadeDir * fadeSpeed * Time.deltaTime;  
			alpha = Mathf.Clamp01 (alpha);  
			Color col = GUI.color;
  			col.a = alpha;
              GUI.color = col;
			// A depth of -1000 draws this texture in front of GUI drawn at higher depth.
			GUI.depth = drawDepth; 
			GUI.DrawTexture ( new Rect(0,0,Screen.width,Screen.height), fadeOutTexture );
		}
		public void fadeIn (float t) {
			// t is a duration in seconds and must not be zero.
			fadeSpeed = 1 / t; 
			fadeDir = -1 ; 
		}
		public void fadeOut (float t) {
			fadeSpeed = 1 / t; 
			fadeDir = 1 ; 
		}
}
