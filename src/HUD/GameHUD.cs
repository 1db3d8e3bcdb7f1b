using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
[UnityEngine.ExecuteInEditMode()]
public class GameHUD : UnityEngine.MonoBehaviour
{
	public GUIClass GUIClass;
	public GameControl game;
	public Utility util;
	public Taxi taxi;
	public UnityEngine.GUISkin guiSkin;
	public float nativeVerticalResolution = 1200;
	public static int overlayIndex = -1;
	public static float overlayTime = (float)0;
	public static float overlayTimeInc = (float)0;
	public static int dudeCollected = (int)1;
	public static int overlayRankIndex = -1;
	public static bool rankOverlayReady = false;
	public static float rankTime = (float)0;
	public static UnityScript.Lang.Array perkPos = new UnityScript.Lang.Array(new object[]{(UnityEngine.Vector2)(new UnityEngine.Vector2((float)86, (float)136)), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)86, (float)206))), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)86, (float)276))), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)86, (float)346))), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)86, (float)416)))});
	public static bool paused = false;
	public static int updateHudData = -1;
	public UnityEngine.Texture2D dashboard;
	public UnityEngine.Texture2D speedo;
	public UnityEngine.Texture2D nitroBar;
	public UnityEngine.Texture2D damageBar;
	public UnityEngine.Texture2D dudeMarker;
	public UnityEngine.Texture2D dudeMarkerOff;
	public UnityEngine.Texture2D dropMarker;
	public UnityEngine.Texture2D dropMarkerOff;
	public UnityEngine.Texture2D taxiMarker;
	public UnityEngine.Texture2D btnEnter;
	public UnityEngine.Texture2D[] perks;
	public UnityEngine.Texture2D[] overlayImages;
	public UnityEngine.Texture2D[] overlayRanks;
	public UnityEngine.Texture2D areaClosed;
	private UnityScript.Lang.Array areaPos = new UnityScript.Lang.Array(new object[]{new UnityEngine.Vector2((float)166, (float)133), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)275, (float)133))), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)383, (float)133))), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)492, (float)133))), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)166, (float)219))), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)275, (float)219))), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)383, (float)219))), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)492, (float)219))), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)166, (float)308))), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)275, (float)308))), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)383, (float)308))), ((UnityEngine.Vector2)(new UnityEngine.Vector2((float)492, (float)308)))});
	private bool statsContinue = false;
	public static UnityScript.Lang.Array hudData;
	private int fare = (int)0;
	private int tip = (int)0;
	private int cost = (int)0;
	private string jump = (string)"";
	private string jumpLive = (string)"";
	private string landingLive = (string)"";
	private UnityScript.Lang.Array jumpMove = new UnityScript.Lang.Array(new object[]{"", "Text16Red", (int)0, (int)0});
	private int jumpMoveSpeed = (int)15;
	private int tipValue = (int)0;
	private UnityScript.Lang.Array dudes = new UnityScript.Lang.Array();
	private int dudeActive = (int)0;
	private UnityScript.Lang.Array cols;
	private int prevOverlay = (int)-1;
	private UnityScript.Lang.Array options;
	
	public virtual void Awake()
	{
		options = new UnityScript.Lang.Array(new object[]{true, true, true});
		jumpMove = new UnityScript.Lang.Array(new object[]{"", "Text16Red", (int)0, (int)0});
		cols = new UnityScript.Lang.Array(new object[]{new UnityEngine.Color((float)1, (float)0, (float)0, (float)0.5f), new UnityEngine.Color((float)0, (float)1, (float)0, (float)0.5f), new UnityEngine.Color((float)0, (float)0, (float)1, (float)0.5f)});
	}
	
	public virtual void Start()
	{
		dudes = (UnityScript.Lang.Array)((System.Array)UnityEngine.Object.FindObjectsOfType(typeof(DudeControl)));
		if ((object)dudes == null)
		{
			UnityEngine.Debug.Log((object)"No link to Dudes");
		}
	}
	
	public virtual void OnGUI()
	{
		if (!this.GUIClass)
		{
			return;
		}
		UnityEngine.GUI.skin = guiSkin;
		DrawOverlay();
		DrawRankOverlay();
		if ((GameHUD.overlayIndex >= (int)0 && GameHUD.overlayIndex <= (int)2) || (GameHUD.overlayIndex >= (int)5 && GameHUD.overlayIndex <= (int)8) || GameHUD.overlayIndex >= (int)10)
		{
			return;
		}
		DrawMarkerIcons();
		if (((UnityEngine.Camera)UnityEngine.Camera.current).name == "Map Camera")
		{
			return;
		}
		this.GUIClass.DrawImage(new UnityEngine.Vector2((float)0, (float)0), (int)0, dashboard);
		int angle = (int)UnityEngine.Mathf.Clamp(UnityEngine.Mathf.RoundToInt((float)(-88 + UnityEngine.Mathf.Abs(Taxi.speed * 2.2f))), (float)-88, (float)88);
		UnityEngine.Vector2 speedPos = new UnityEngine.Vector2((float)66, (float)431);
		UnityEngine.GUIUtility.RotateAroundPivot(angle, speedPos);
		this.GUIClass.DrawImage(speedPos - new UnityEngine.Vector2((float)11, (float)48), (int)0, speedo);
		UnityEngine.GUIUtility.RotateAroundPivot(angle * -1, speedPos);
		if ((int)Taxi.perkActive >= (int)0)
		{
			this.GUIClass.DrawImage(new UnityEngine.Vector2((float)533, (float)393), (int)0, perks[(int)Taxi.perkActive]);
			this.GUIClass.DrawProgressBar(new UnityEngine.Vector2((float)536, (float)385), (int)0, (int)Taxi.nitro, (int)56, (int)6, damageBar);
		}
		this.GUIClass.DrawProgressBar(new UnityEngine.Vector2((float)191, (float)438), (int)0, (int)Taxi.damage, (int)122, (int)6, damageBar);
		DrawTimer();
		this.GUIClass.DrawText(new UnityEngine.Vector2((float)440, (float)411), (int)0, (int)100, (int)100, "$" + GameControl.potential, "Text16Red");
		this.GUIClass.DrawText(new UnityEngine.Vector2((float)355, (float)428), (int)0, (int)100, (int)100, ((int)game.rank).ToString(), "Text16Yellow");
		this.GUIClass.DrawText(new UnityEngine.Vector2((float)426, (float)428), (int)0, (int)100, (int)100, "$" + GameControl.cash, "Text16Yellow");
		if (jumpLive != System.String.Empty)
		{
			this.GUIClass.DrawText(new UnityEngine.Vector2((float)290, (float)220), (int)0, (int)100, (int)100, jumpLive, "Text16Green");
		}
		if (landingLive != System.String.Empty)
		{
			this.GUIClass.DrawText(new UnityEngine.Vector2((float)290, (float)240), (int)0, (int)100, (int)100, landingLive, "Text16Red");
		}
		if (!RuntimeServices.EqualityOperator(jumpMove[(int)0], ""))
		{
			this.GUIClass.DrawText(new UnityEngine.Vector2(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", 290, jumpMove[(int)2])), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", 230, jumpMove[(int)3]))), (int)0, (int)100, (int)100, ((string)(RuntimeServices.Coerce(jumpMove[(int)0], typeof(string)))), ((string)(RuntimeServices.Coerce(jumpMove[(int)1], typeof(string)))));
			if (RuntimeServices.EqualityOperator(jumpMove[(int)1], "Text16Red"))
			{
				jumpMove[(int)2] = RuntimeServices.InvokeBinaryOperator("op_Addition", jumpMove[(int)2], UnityEngine.Time.deltaTime * 3 * jumpMoveSpeed);
			}
			else
			{
				jumpMove[(int)2] = RuntimeServices.InvokeBinaryOperator("op_Subtraction", jumpMove[(int)2], UnityEngine.Time.deltaTime * 1.2f * jumpMoveSpeed);
			}
			jumpMove[(int)3] = RuntimeServices.InvokeBinaryOperator("op_Addition", jumpMove[(int)3], UnityEngine.Time.deltaTime * 4 * jumpMoveSpeed);
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", jumpMove[(int)3], (int)170)))
			{
				game.addTip(tipValue);
				jumpMove[(int)0] = (object)(jumpLive = landingLive = System.String.Empty);
			}
		}
	}
	
	public virtual void updateOverlay(int index, int time, bool pause)
	{
	GameHUD.overlayIndex = index;
	if (time > (int)100)
	{
		time = (int)100000;
	}
	GameHUD.overlayTime = time;
	if (pause)
	{
		GameHUD.paused = true;
		GameHUD.overlayTimeInc = game.GetDelta();
		UnityEngine.Time.timeScale = (float)0;
		if (game)
		{
			game.PauseGame(true);
		}
	}
	}
	
	public virtual void updateRankOverlay(int index, int time)
	{
		GameHUD.overlayRankIndex = index;
		GameHUD.rankTime = time;
	}
	
	public virtual void updateInfo(object info, object data)
	{
		if (RuntimeServices.EqualityOperator(info, "fare"))
		{
			fare = RuntimeServices.UnboxInt32(data);
		}
		else
		{
			if (RuntimeServices.EqualityOperator(info, "tip"))
			{
				tip = RuntimeServices.UnboxInt32(data);
			}
			else
			{
				if (RuntimeServices.EqualityOperator(info, "cost"))
				{
					cost = (int)UnityEngine.Mathf.Clamp((float)(RuntimeServices.UnboxInt32(data)), (float)(int)0, (float)GameControl.cash);
				}
				else
				{
					if (RuntimeServices.EqualityOperator(info, "jump"))
					{
						jump = ((string)(RuntimeServices.Coerce(data, typeof(string))));
					}
				}
			}
		}
	}
	
	public virtual void SetDudeActive(int i)
	{
		dudeActive = i;
		UnityEngine.MonoBehaviour.print((object)("dude active : " + i));
	}
	
	public virtual void updateJump(object data)
	{
		jumpLive = ((string)(RuntimeServices.Coerce(data, typeof(string))));
	}
	
	public virtual void updateLanding(object data)
	{
		landingLive = ((string)(RuntimeServices.Coerce(data, typeof(string))));
	}
	
	public virtual void updateJumpMove(string str, string style, int tv)
	{
		if (!RuntimeServices.EqualityOperator(jumpMove[(int)0], ""))
		{
			game.addTip(tipValue);
		}
		jumpMove[(int)0] = str;
		jumpMove[(int)1] = style;
		jumpMove[(int)2] = (int)0;
		jumpMove[(int)3] = (int)0;
		tipValue = tv;
	}
	
	public virtual void clearJumpMove()
	{
		if (!RuntimeServices.EqualityOperator(jumpMove[(int)0], ""))
		{
			game.addTip(tipValue);
			jumpMove[(int)0] = System.String.Empty;
		}
	}
	
	public virtual void DrawTimer()
	{
		string time = "--:--:--";
		if (game)
		{
			time = util.timeToStr(game.timeLeft);
		}
		this.GUIClass.DrawText(new UnityEngine.Vector2((float)225, (float)411), (int)0, (int)100, (int)100, time.ToString(), "Text16Green");
	}
	
	public virtual void DrawOverlay()
	{
		if (GameHUD.overlayIndex < (int)0)
		{
			return;
		}
		this.GUIClass.DrawImage(new UnityEngine.Vector2((float)0, (float)0), (int)0, overlayImages[(int)GameHUD.overlayIndex]);
		if (GameHUD.overlayIndex == (int)0)
		{
			UnityEngine.GUI.color = (UnityEngine.Color)(cols[(int)(3 - (int)dudeActive)]);
			this.GUIClass.DrawImage(new UnityEngine.Vector2((float)312, (float)258), (int)-8, dropMarker);
			UnityEngine.GUI.color = new UnityEngine.Color((float)1, (float)1, (float)1, (float)1);
			DrawMapBtn();
			DrawEnterBtn(new UnityEngine.Vector2((float)340, (float)340));
		}
		else
		{
			if (GameHUD.overlayIndex == (int)1)
			{
				this.GUIClass.DrawText(new UnityEngine.Vector2((float)199, (float)212), (int)-8, (int)100, (int)100, "$" + fare.ToString(), "Text36Green");
				this.GUIClass.DrawText(new UnityEngine.Vector2((float)218, (float)242), (int)-8, (int)100, (int)100, "$" + tip.ToString(), "Text36Green");
				DrawEnterBtn(new UnityEngine.Vector2((float)350, (float)390));
			}
			else
			{
				if (GameHUD.overlayIndex == (int)2)
				{
					DrawMapBtn();
					DrawEnterBtn(new UnityEngine.Vector2((float)290, (float)320));
				}
				else
				{
					if (GameHUD.overlayIndex == (int)3)
					{
						this.GUIClass.DrawText(new UnityEngine.Vector2((float)344, (float)85), (int)-5, (int)100, (int)100, "$" + cost.ToString(), "Text36Green");
					}
					else
					{
						if (GameHUD.overlayIndex == (int)4)
						{
							this.GUIClass.DrawText(new UnityEngine.Vector2((float)416, (float)53), (int)1, (int)100, (int)100, "$" + cost.ToString(), "Text36Green");
						}
						else
						{
							if (GameHUD.overlayIndex == (int)5)
							{
								DrawInsOptStatsBtns();
								DrawMapBtn();
								DrawEnterBtn(new UnityEngine.Vector2((float)190, (float)356));
							}
							else
							{
								if (GameHUD.overlayIndex == (int)6)
								{
									this.GUIClass.DrawText(new UnityEngine.Vector2((float)195, (float)310), (int)-19, (int)100, (int)100, "$2000", "Text36Red");
									DrawInsOptStatsBtns();
									if (this.GUIClass.DrawButton(new UnityEngine.Vector2((float)448, (float)385), (int)0, (int)161, (int)43, "PLAY AGAIN", "BtnGreen"))
									{
										game.updateCash((int)-2000, (int)1);
										game.newGame();
									}
								}
								else
								{
									if (GameHUD.overlayIndex == (int)7)
									{
										DrawStats();
									}
									else
									{
										if (GameHUD.overlayIndex == (int)8)
										{
											this.GUIClass.DrawText(new UnityEngine.Vector2((float)200, (float)105), (int)-19, (int)100, (int)100, GameControl.drink.ToString() + "/23", "Text36Yellow");
											DrawEnterBtn(new UnityEngine.Vector2((float)350, (float)390));
										}
										else
										{
											if (GameHUD.overlayIndex == (int)9)
											{
												this.GUIClass.DrawImageFlashing(new UnityEngine.Vector2((float)368, (float)404), (int)0, (int)10, btnEnter);
												if (this.GUIClass.DrawButton(new UnityEngine.Vector2((float)540, (float)9), (int)0, (int)49, (int)43, System.String.Empty, "BtnX"))
												{
													game.switchCamera();
													if (prevOverlay >= (int)0)
													{
														updateOverlay(prevOverlay, (int)5000, true);
													}
													else
													{
														ClearOverlay();
													}
												}
											}
											else
											{
												if (GameHUD.overlayIndex == (int)10)
												{
													DrawOptions();
												}
												else
												{
													if (GameHUD.overlayIndex >= (int)11 && GameHUD.overlayIndex <= (int)14)
													{
														DrawInsBits(GameHUD.overlayIndex);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		if ((GameHUD.overlayIndex <= (int)2) || (GameHUD.overlayIndex == (int)5) || (GameHUD.overlayIndex == (int)7 && statsContinue) || (GameHUD.overlayIndex == (int)8) || (GameHUD.overlayIndex == (int)9))
		{
			if (UnityEngine.Input.GetKeyDown("return"))
			{
				if (GameHUD.overlayIndex == (int)9)
				{
					game.switchCamera();
				}
				ClearOverlay();
			}
		}
		GameHUD.overlayTime -= overlayTimeInc;
		if (GameHUD.overlayTime <= (int)0)
		{
			ClearOverlay();
		}
	}
	
	public virtual void ClearOverlay()
	{
		jumpLive = System.String.Empty;
		GameHUD.overlayTime = (int)-1;
		GameHUD.rankTime = (int)-1;
		GameHUD.overlayIndex = prevOverlay = -1;
		if (GameHUD.paused)
		{
			UnityEngine.Time.timeScale = (float)1;
			GameHUD.paused = false;
			if (game)
			{
				game.PauseGame(false);
			}
		}
	}
	
	public virtual void OpenMap()
	{
		if (GameHUD.overlayIndex == (int)9)
		{
			return;
		}
		if (!GameHUD.paused)
		{
			prevOverlay = (int)-1;
		}
		updateOverlay((int)9, (int)5000, true);
		game.switchCamera();
	}
	
	public virtual void DrawEnterBtn(UnityEngine.Vector2 pos)
	{
		this.GUIClass.DrawImageFlashing(pos, (int)0, GameHUD.overlayTimeInc * 1000, btnEnter);
	}
	
	public virtual void DrawMapBtn()
	{
		if (this.GUIClass.DrawButton(new UnityEngine.Vector2((float)448, (float)385), (int)0, (int)161, (int)43, "VIEW MAP (M)", "BtnGreen"))
		{
			if (GameHUD.overlayIndex != (int)9)
			{
				prevOverlay = GameHUD.overlayIndex;
			}
			updateOverlay((int)9, (int)5000, true);
			game.switchCamera();
		}
	}
	
	public virtual void DrawInsOptStatsBtns()
	{
		if (this.GUIClass.DrawButton(new UnityEngine.Vector2((float)448, (float)250), (int)0, (int)161, (int)43, "INSTRUCTIONS", "BtnGreen"))
		{
			if (GameHUD.overlayIndex != (int)11)
			{
				prevOverlay = GameHUD.overlayIndex;
			}
			updateOverlay((int)11, (int)5000, true);
		}
		if (this.GUIClass.DrawButton(new UnityEngine.Vector2((float)448, (float)295), (int)0, (int)161, (int)43, "OPTIONS", "BtnGreen"))
		{
			if (GameHUD.overlayIndex != (int)10)
			{
				prevOverlay = GameHUD.overlayIndex;
			}
			updateOverlay((int)10, (int)5000, true);
		}
		if (this.GUIClass.DrawButton(new UnityEngine.Vector2((float)448, (float)340), (int)0, (int)161, (int)43, "STATISTICS", "BtnGreen"))
		{
			if (GameHUD.overlayIndex != (int)7)
			{
				prevOverlay = GameHUD.overlayIndex;
			}
			SetStatsContinue(false);
			updateOverlay((int)7, (int)5000, true);
		}
	}
	
	public virtual void DrawInsBits(int frm)
	{
		if (frm < (int)14)
		{
			if (this.GUIClass.DrawButton(new UnityEngine.Vector2((float)490, (float)340), (int)0, (int)71, (int)57, System.String.Empty, "BtnArrow"))
			{
				updateOverlay((int)(frm + 1), (int)5000, true);
			}
		}
		if (frm > (int)11)
		{
			if (this.GUIClass.DrawButton(new UnityEngine.Vector2((float)100, (float)397), (int)180, (int)71, (int)57, System.String.Empty, "BtnArrow"))
			{
				updateOverlay((int)(frm - 1), (int)5000, true);
			}
		}
		if (this.GUIClass.DrawButton(new UnityEngine.Vector2((float)518, (float)33), (int)0, (int)49, (int)43, System.String.Empty, "BtnX"))
		{
			updateOverlay(prevOverlay, (int)5000, true);
		}
	}
	
	public virtual void DrawOptions()
	{
		GameControl.options[(int)0] = (object)UnityEngine.GUI.Toggle(new UnityEngine.Rect((float)200, (float)150, (float)100, (float)16), RuntimeServices.UnboxBoolean(GameControl.options[(int)0]), "MUSIC", "Toggle");
		GameControl.options[(int)1] = (object)UnityEngine.GUI.Toggle(new UnityEngine.Rect((float)200, (float)180, (float)100, (float)16), RuntimeServices.UnboxBoolean(GameControl.options[(int)1]), "SOUND FX", "Toggle");
		GameControl.options[(int)2] = (object)UnityEngine.GUI.Toggle(new UnityEngine.Rect((float)200, (float)210, (float)100, (float)16), RuntimeServices.UnboxBoolean(GameControl.options[(int)2]), "HIGH QUALITY", "Toggle");
		game.SetOptions();
		if (this.GUIClass.DrawButton(new UnityEngine.Vector2((float)518, (float)33), (int)0, (int)49, (int)43, System.String.Empty, "BtnX"))
		{
			game.SaveOptions();
			updateOverlay(prevOverlay, (int)5000, true);
		}
	}
	
	public virtual void DrawStats()
	{
		this.GUIClass.DrawText(new UnityEngine.Vector2((float)260, (float)10), (int)0, (int)100, (int)100, ((int)game.rank).ToString(), "Text23Yellow");
		this.GUIClass.DrawText(new UnityEngine.Vector2((float)442, (float)10), (int)0, (int)100, (int)100, "$" + GameControl.cash.ToString(), "Text23Yellow");
		this.GUIClass.DrawText(new UnityEngine.Vector2((float)173, (float)390), (int)0, (int)100, (int)100, GameControl.drink.ToString() + "/23", "Text36Yellow");
		if ((int)game.rank < (int)12)
		{
			for (int i = (int)game.rank; i < (int)12; i++)
			{
				this.GUIClass.DrawImage(((UnityEngine.Vector2)(areaPos[i])), (int)0, areaClosed);
			}
		}
		for (int i = (int)0; i < GameControl.perkPowers.length; i++)
		{
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", GameControl.perkPowers[i], (int)0)))
			{
				this.GUIClass.DrawProgressBar(((UnityEngine.Vector2)(perkPos[i])), (int)0, (int)(RuntimeServices.UnboxInt32(GameControl.perkPowers[i])), (int)50, (int)13, damageBar);
			}
		}
		if (this.GUIClass.DrawButton(new UnityEngine.Vector2((float)538, (float)4), (int)0, (int)49, (int)43, System.String.Empty, "BtnX"))
		{
			if (statsContinue)
			{
				ClearOverlay();
			}
			else
			{
				updateOverlay(prevOverlay, (int)5000, true);
			}
		}
		if (statsContinue)
		{
			DrawEnterBtn(new UnityEngine.Vector2((float)360, (float)392));
		}
	}
	
	public virtual void SetStatsContinue(bool s)
	{
		statsContinue = s;
	}
	
	public virtual void DrawRankOverlay()
	{
		if (GameHUD.overlayRankIndex < (int)0 || ((UnityEngine.Camera)UnityEngine.Camera.current).name == "Map Camera")
		{
			return;
		}
		this.GUIClass.DrawImage(new UnityEngine.Vector2((float)0, (float)0), (int)0, overlayRanks[(int)GameHUD.overlayRankIndex]);
		GameHUD.rankTime -= overlayTimeInc;
		if (GameHUD.rankTime < (int)0)
		{
			GameHUD.overlayRankIndex = (int)-1;
		}
	}
	
	public virtual void DrawMarkerIcons()
	{
		object pos = null;
		object angle = (int)0;
		object localPos = null;
		object max = (int)1;
		object distance = (int)0;
		int[] extra = new int[]{(int)0, (int)25, (int)29, (int)33, (int)38, (int)43};
		int dudeIndex = 0;
		if ((int)dudes.length > 0)
		{
			if (((UnityEngine.Camera)UnityEngine.Camera.current).name == "Map Camera")
			{
				pos = (object)UnityEngine.Camera.current.WorldToViewportPoint(taxi.transform.position);
				RuntimeServices.SetProperty(pos, "x", RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.GetProperty(pos, "x"), UnityEngine.Screen.width));
				RuntimeServices.SetProperty(pos, "y", RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.GetProperty(pos, "y"), UnityEngine.Screen.height));
				localPos = (object)(new UnityEngine.Vector2(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "x")), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityEngine.Screen.height, RuntimeServices.GetProperty(pos, "y")))));
				angle = (object)(taxi.transform.eulerAngles.y - (int)90);
				UnityEngine.GUIUtility.RotateAroundPivot(RuntimeServices.UnboxSingle(angle), ((UnityEngine.Vector2)(localPos)));
				this.GUIClass.DrawImage(((UnityEngine.Vector2)(RuntimeServices.InvokeBinaryOperator("op_Subtraction", localPos, new UnityEngine.Vector2((float)8, (float)8)))), (int)0, taxiMarker);
				UnityEngine.GUIUtility.RotateAroundPivot(RuntimeServices.UnboxSingle(RuntimeServices.InvokeUnaryOperator("op_UnaryNegation", angle)), ((UnityEngine.Vector2)(localPos)));
			}
			foreach (DudeControl d in dudes as System.Collections.IEnumerable)
			{
				if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(d, "state"), "waiting") || RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(d, "state"), "intaxi"))
				{
					if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(d, "state"), "waiting"))
					{
						distance = (object)UnityEngine.Mathf.RoundToInt(UnityEngine.Vector3.Distance(UnityEngine.Camera.current.transform.position, ((UnityEngine.Vector3)(RuntimeServices.GetProperty(RuntimeServices.GetProperty(d, "transform"), "position")))));
						pos = (object)UnityEngine.Camera.current.WorldToViewportPoint(((UnityEngine.Vector3)(RuntimeServices.GetProperty(RuntimeServices.GetProperty(d, "transform"), "position")))
						);
					}
					else
					{
						distance = (object)UnityEngine.Mathf.RoundToInt(UnityEngine.Vector3.Distance(UnityEngine.Camera.current.transform.position, ((UnityEngine.Vector3)(RuntimeServices.GetProperty(d, "dropPos")))
						));
						pos = (object)UnityEngine.Camera.current.WorldToViewportPoint((UnityEngine.Vector3)(RuntimeServices.GetProperty(d, "dropPos")));
					}
					RuntimeServices.SetProperty(pos, "x", UnityEngine.Mathf.Clamp01(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "x"))));
					RuntimeServices.SetProperty(pos, "y", UnityEngine.Mathf.Clamp01(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "y"))));
					if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.GetProperty(pos, "z"), (int)0)))
					{
						RuntimeServices.SetProperty(pos, "x", RuntimeServices.InvokeBinaryOperator("op_Subtraction", (int)1, RuntimeServices.GetProperty(pos, "x")));
						RuntimeServices.SetProperty(pos, "y", RuntimeServices.InvokeBinaryOperator("op_Subtraction", (int)1, RuntimeServices.GetProperty(pos, "y")));
						if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetProperty(pos, "y"), UnityEngine.Mathf.Clamp(((float)(0.5f)), (float)0, (float)1))))
						{
							RuntimeServices.SetProperty(pos, "y", (int)1);
						}
						if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", RuntimeServices.GetProperty(pos, "y"), UnityEngine.Mathf.Clamp(((float)(0.5f)), (float)0, (float)1))))
						{
							RuntimeServices.SetProperty(pos, "y", (int)0);
						}
					}
					RuntimeServices.SetProperty(pos, "x", UnityEngine.Mathf.Clamp01(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "x"))));
					RuntimeServices.SetProperty(pos, "y", UnityEngine.Mathf.Clamp01(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "y"))));
					if (((UnityEngine.Camera)UnityEngine.Camera.current).name == "Map Camera")
					{
						max = (object)0.5f;
					}
					else
					{
						max = (object)1;
					}
					angle = (object)0;
					UnityEngine.Texture2D mark = default(UnityEngine.Texture2D);
					if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(pos, "x"), (int)0) || RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(pos, "x"), (int)1) || RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(pos, "y"), (int)0) || RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(pos, "y"), (int)1))
					{
						if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(d, "state"), "waiting"))
						{
							mark = dudeMarkerOff;
						}
						else
						{
							mark = dropMarkerOff;
						}
						if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(pos, "x"), (int)0))
						{
							angle = (object)(-90);
						}
						if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(pos, "x"), (int)1))
						{
							angle = (object)90;
						}
						if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(pos, "y"), (int)0))
						{
							angle = (object)180;
						}
					}
					else
					{
						if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(d, "state"), "waiting"))
						{
							mark = dudeMarker;
						}
						else
						{
							mark = dropMarker;
						}
					}
					RuntimeServices.SetProperty(pos, "x", UnityEngine.Mathf.Clamp(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "x")), (float)0.06f, (float)0.94f));
					RuntimeServices.SetProperty(pos, "y", UnityEngine.Mathf.Clamp(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "y")), (float)0.23f, (float)0.94f));
					RuntimeServices.SetProperty(pos, "x", RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.GetProperty(pos, "x"), UnityEngine.Screen.width));
					RuntimeServices.SetProperty(pos, "y", RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.GetProperty(pos, "y"), UnityEngine.Screen.height));
					localPos = (object)(new UnityEngine.Vector2(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "x")), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityEngine.Screen.height, RuntimeServices.GetProperty(pos, "y")))));
					UnityEngine.GUI.color = (UnityEngine.Color)(cols[dudeIndex]);
					if (!RuntimeServices.EqualityOperator(angle, (int)0))
					{
						UnityEngine.GUIUtility.RotateAroundPivot(RuntimeServices.UnboxSingle(angle), ((UnityEngine.Vector2)(localPos)));
					}
					if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", max, (int)1)))
					{
						UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(RuntimeServices.UnboxSingle(max), RuntimeServices.UnboxSingle(max)), ((UnityEngine.Vector2)(localPos)));
					}
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(localPos, "x"), (int)32)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(localPos, "y"), (int)32)), (int)64, (int)64), ((UnityEngine.Texture)(mark)));
					if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", max, (int)1)))
					{
						UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Division", (int)1, max)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Division", (int)1, max))), ((UnityEngine.Vector2)(localPos)));
					}
					if (!RuntimeServices.EqualityOperator(angle, (int)0))
					{
						UnityEngine.GUIUtility.RotateAroundPivot(RuntimeServices.UnboxSingle(RuntimeServices.InvokeUnaryOperator("op_UnaryNegation", angle)), ((UnityEngine.Vector2)(localPos)));
					}
					if (((UnityEngine.Camera)UnityEngine.Camera.current).name != "Map Camera")
					{
						if ((UnityEngine.Object)mark == (UnityEngine.Object)dudeMarker || (UnityEngine.Object)mark == (UnityEngine.Object)dropMarker)
						{
							this.GUIClass.DrawText(new UnityEngine.Vector2(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(localPos, "x"), (int)extra[RuntimeServices.NormalizeArrayIndex(extra, distance.ToString().Length)])), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(localPos, "y"), (int)8))), (int)0, (int)100, (int)100, distance.ToString(), "Text16White");
						}
					}
				}
				dudeIndex++;
			}
		}
		UnityEngine.GUI.color = new UnityEngine.Color((float)1, (float)1, (float)1, (float)1);
	}
}
