/*
 * Draws the main menu on every GUI pass: a background, a PLAY button that runs the shared
 * GameStorage loadLevel coroutine for level 2 once that level has streamed in (a loading bar until
 * then), and three buttons that open full-screen overlays. The single overlayIndex value chooses
 * what is drawn: -1 shows the menu buttons, 0 the statistics page, 1 the options page, and 2 to 5
 * the instruction pages. Each overlay's close button sets the index back to -1. Option changes
 * reach storage only when the options page is closed.
 */
using UnityEngine;
using UnityScript.Lang;

[ExecuteInEditMode]
public class GameMenu : MonoBehaviour {

		public GUISkin guiSkin;
		public GUIClass GUIClass;
		public GameStorage main;
		public Texture2D bg;
		public Texture2D[] overlayImages;
		public Texture2D bar;	
		public Texture2D barRed;
		private int overlayIndex = -1;
		private Array options;
		/// <summary>
		/// Index 0 is a header string, so row r holds the five perk levels for rank r in the
		/// header's order; rank 3, for example, gives {60,50,40,0,0}, which draws bars for nitro
		/// 60, shield 50 and jump 40.
		/// </summary>
		private Array rankPerks = new Array ("[nitro,shield,jump(must be increments of 20),hovercraft,glider]",new int[]{40,0,0,0,0},new int[]{50,40,0,0,0},new int[]{60,50,40,0,0},new int[]{70,60,60,40,0},new int[]{80,70,60,50,40},new int[]{90,80,80,60,50},new int[]{100,100,100,70,60},new int[]{100,100,100,80,70},new int[]{100,100,100,90,80},new int[]{100,100,100,95,90},new int[]{100,100,100,100,95},new int[]{100,100,100,100,100});
		public Texture2D areaClosed;
		/// <summary>
		/// Screen positions of the twelve area slots on the statistics page, four per row, indexed
		/// by area number.
		/// </summary>
		private Array areaPos = new Array(new Vector2(166,133),new Vector2(275,133),new Vector2(383,133),new Vector2(492,133),new Vector2(166,219),new Vector2(275,219),new Vector2(383,219),new Vector2(492,219),new Vector2(166,308),new Vector2(275,308),new Vector2(383,308),new Vector2(492,308));
		private Array perkPos = new Array(new Vector2(86,136),new Vector2(86,206),new Vector2(86,276),new Vector2(86,346),new Vector2(86,416));

		public void Start(){
			options = new Array(true,true,true);
		}
		
		public void OnGUI(){
			if(!GUIClass)return;
			GUI.skin = guiSkin;	
			GUI.Label (new Rect(0,0,bg.width,bg.height),bg);
			DrawOverlay();
			DrawInsOptStatsBtns();			
			if(Application.CanStreamedLevelBeLoaded(2)){
				// PLAY is hidden while an overlay is open, so it cannot be pressed through an
				// overlay.
				if(overlayIndex<0 && GUIClass.DrawButton(new Vector2(448,385),0,161,43,"PLAY","BtnGreen"))main.StartCoroutine (main.loadLevel(2));
			}else{
				GUIClass.DrawText(new Vector2(460,400),0,100,100,"LOADING: ","Text16Green");
				// Stream progress is a 0 to 1 fraction turned into a percentage; 0.456 becomes 46.
				int prgs = Mathf.RoundToInt(Application.GetStreamProgressForLevel(2)*100);
				GUIClass.DrawProgressBar(new Vector2(460,420),0,prgs,122,6,bar);
			}
		}
		public void DrawOverlay(){
			if(overlayIndex<0)return;
			GUIClass.DrawImage(new Vector2(0,0),  0, overlayImages[overlayIndex]);
			if(overlayIndex==0)DrawStats();
			else if(overlayIndex==1)DrawOptions();
			else if(overlayIndex>=2 && overlayIndex<=5)DrawInsBits(overlayIndex);
		}
		public void ClearOverlay(){
			overlayIndex = -1;
		}
		public void DrawInsOptStatsBtns(){
			if(overlayIndex>=0)return;
			if(GUIClass.DrawButton(new Vector2(448,250),0,161,43,"INSTRUCTIONS","BtnGreen"))overlayIndex = 2;
			if(GUIClass.DrawButton(new Vector2(448,295),0,161,43,"OPTIONS","BtnGreen"))overlayIndex = 1;
			if(GUIClass.DrawButton(new Vector2(448,340),0,161,43,"STATISTICS","BtnGreen"))overlayIndex = 0;
		}
		public void DrawStats(){
			GUIClass.DrawText(new Vector2(260,10),0,100,100,GameStorage.rank.ToString(),"Text23Yellow");
			GUIClass.DrawText(new Vector2(442,10),0,100,100,"$"+GameStorage.cash.ToString(),"Text23Yellow");
			GUIClass.DrawText(new Vector2(173,390),0,100,100,GameStorage.drink.ToString()+"/23","Text36Yellow");
			int i;
			if(GameStorage.rank<12){
				// Areas from index rank up to 11 get the closed image, so rank 1 leaves only the
				// first area open and rank 12 closes none.
				for(i=GameStorage.rank;i<12;i++)GUIClass.DrawImage((Vector2)areaPos[i],0,areaClosed);
			}
			// Rank is capped at 12, the last row of the perk table; only perks above zero get a
			// bar.
			int[] perks = (int[])rankPerks[Mathf.Min(GameStorage.rank, 12)];
			for(i=0;i<perks.Length;i++)if(perks[i]>0)GUIClass.DrawProgressBar((Vector2)perkPos[i],0,perks[i],50,13,barRed);			
			if(GUIClass.DrawButton(new Vector2(538,4),0,49,43,"","BtnX"))ClearOverlay();
		}
		public void DrawOptions(){
			// The toggles write straight into the shared static options array on each pass, so
			// other scripts see a change at once, but PlayerPrefs is written only by the close
			// button below.
			GameStorage.options[0] = GUI.Toggle (new Rect(200, 150, 100, 16), (bool)GameStorage.options[0], "MUSIC","Toggle");
			GameStorage.options[1] = GUI.Toggle (new Rect(200, 180, 100, 16), (bool)GameStorage.options[1], "SOUND FX","Toggle");
			GameStorage.options[2] = GUI.Toggle (new Rect(200, 210, 100, 16), (bool)GameStorage.options[2], "HIGH QUALITY","Toggle");
			if(GUIClass.DrawButton(new Vector2(518,33),0,49,43,"","BtnX")){
				main.SaveUserOptions(GameStorage.options);
				ClearOverlay();
			}
		}
		public void DrawInsBits(int frm){
			// The arrows keep the index within the instruction pages 2 to 5: forward is offered
			// below 5 and back above 2, and the back arrow is the same button drawn at a rotation
			// of 180.
			if(frm<5 && GUIClass.DrawButton(new Vector2(490,340),0,71,57,"","BtnArrow"))overlayIndex+=1;
			if(frm>2 && GUIClass.DrawButton(new Vector2(100,397),180,71,57,"","BtnArrow"))overlayIndex-=1;
			if(GUIClass.DrawButton(new Vector2(518,33),0,49,43,"","BtnX"))ClearOverlay();
		}
}
