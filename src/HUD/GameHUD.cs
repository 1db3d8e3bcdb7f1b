/*
 * Draws a taxi game's driving HUD and full-screen overlays with Unity's immediate-mode GUI. OnGUI
 * runs on every GUI event. It draws the current overlay and the rank banner first. Unless the
 * overlay covers the view, it then draws the passenger and drop-off markers, and, outside the map
 * camera, the dashboard, gauges, money, timer and floating jump texts. Overlay state lives in
 * static fields set through updateOverlay and updateRankOverlay; each draw subtracts
 * overlayTimeInc from their timers, and ClearOverlay ends the overlay and undoes any pause.
 * Overlay buttons switch between overlays and keep in prevOverlay the one to return to.
 */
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
	/// <summary>
	/// Index into overlayImages of the overlay now shown; -1 means none. Being static, it is shared
	/// by every GameHUD instance.
	/// </summary>
	public static int overlayIndex = -1;
	/// <summary>
	/// Remaining overlay time, reduced by overlayTimeInc on every DrawOverlay call. The overlay is
	/// cleared once it reaches zero or below.
	/// </summary>
	public static float overlayTime = 0;
	/// <summary>
	/// Amount taken off overlayTime and rankTime per draw. It is only refreshed from
	/// game.GetDelta() when an overlay is opened with pause set.
	/// </summary>
	public static float overlayTimeInc = 0;
	public static int dudeCollected = 1;
	/// <summary>
	/// Index into overlayRanks of the rank banner; -1 hides it. It is counted down independently of
	/// overlayIndex through rankTime.
	/// </summary>
	public static int overlayRankIndex = -1;
	public static bool rankOverlayReady = false;
	public static float rankTime = 0;
	/// <summary>
	/// GUI positions of the perk progress bars on the statistics overlay, one per entry of
	/// GameControl.perkPowers.
	/// </summary>
	public static UnityScript.Lang.Array perkPos = new UnityScript.Lang.Array(new object[]{new UnityEngine.Vector2(86, 136), new UnityEngine.Vector2(86, 206), new UnityEngine.Vector2(86, 276), new UnityEngine.Vector2(86, 346), new UnityEngine.Vector2(86, 416)});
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
	/// <summary>
	/// Twelve tile positions on the statistics overlay, indexed by rank. Tiles from the current
	/// rank up to index 11 are covered with areaClosed.
	/// </summary>
	private UnityScript.Lang.Array areaPos = new UnityScript.Lang.Array(new object[]{new UnityEngine.Vector2(166, 133), new UnityEngine.Vector2(275, 133), new UnityEngine.Vector2(383, 133), new UnityEngine.Vector2(492, 133), new UnityEngine.Vector2(166, 219), new UnityEngine.Vector2(275, 219), new UnityEngine.Vector2(383, 219), new UnityEngine.Vector2(492, 219), new UnityEngine.Vector2(166, 308), new UnityEngine.Vector2(275, 308), new UnityEngine.Vector2(383, 308), new UnityEngine.Vector2(492, 308)});
	/// <summary>
	/// When true, the statistics overlay acts as a step to dismiss: Enter and its X button both
	/// clear it. When false, X returns to prevOverlay.
	/// </summary>
	private bool statsContinue = false;
	public static UnityScript.Lang.Array hudData;
	private int fare = 0;
	private int tip = 0;
	private int cost = 0;
	private string jump = "";
	private string jumpLive = "";
	private string landingLive = "";
	/// <summary>
	/// Floating bonus text, stored as [text, style name, x offset, y offset]. An empty text means
	/// nothing is floating.
	/// </summary>
	private UnityScript.Lang.Array jumpMove = new UnityScript.Lang.Array(new object[]{"", "Text16Red", 0, 0});
	private int jumpMoveSpeed = 15;
	/// <summary>
	/// Tip paid through game.addTip when the current jumpMove text finishes or is replaced.
	/// </summary>
	private int tipValue = 0;
	/// <summary>
	/// Filled once in Start, so DrudeControl objects created later never get markers.
	/// </summary>
	private UnityScript.Lang.Array dudes = new UnityScript.Lang.Array();
	private int dudeActive = 0;
	private UnityScript.Lang.Array cols;
	/// <summary>
	/// Overlay to return to when the map, instructions, options or statistics overlay is closed; -1
	/// means clear instead.
	/// </summary>
	private int prevOverlay = -1;
	private UnityScript.Lang.Array options;
	
	public virtual void Awake()
	{
		options = new UnityScript.Lang.Array(new object[]{true, true, true});
		// Resets the floating text to the four-slot layout that OnGUI and updateJumpMove index
		// into.
		jumpMove = new UnityScript.Lang.Array(new object[]{"", "Text16Red", 0, 0});
		// Three half-transparent tints: red, green and blue. DrawMarkerIcons picks one by a dude's
		// place in the list, and overlay 0 picks one from dudeActive.
		cols = new UnityScript.Lang.Array(new object[]{new UnityEngine.Color(1, 0, 0, 0.5f), new UnityEngine.Color(0, 1, 0, 0.5f), new UnityEngine.Color(0, 0, 1, 0.5f)});
	}
	
	public virtual void Start()
	{
		// Collects every DrudeControl in the scene once. DrawMarkerIcons walks this list on each
		// GUI event.
		dudes = (UnityScript.Lang.Array)UnityEngine.Object.FindObjectsOfType(typeof(DudeControl));
		if (dudes == null)
		{
			UnityEngine.Debug.Log("No link to Dudes");
		}
	}
	
	public virtual void OnGUI()
	{
		// Unity's object truth test: if the GUIClass reference is missing or destroyed, nothing is
		// drawn.
		if (!this.GUIClass)
		{
			return;
		}
		UnityEngine.GUI.skin = guiSkin;
		// Overlays and the rank banner are drawn before the early returns, so they appear on every
		// camera, including the map camera.
		DrawOverlay();
		DrawRankOverlay();
		// Overlays 0–2, 5–8 and 10 and above cover the screen, so the markers and dashboard are
		// skipped. With no overlay (-1), or with overlay 3, 4 or 9, drawing goes on.
		if ((GameHUD.overlayIndex >= 0 && GameHUD.overlayIndex <= 2) || (GameHUD.overlayIndex >= 5 && GameHUD.overlayIndex <= 8) || GameHUD.overlayIndex >= 10)
		{
			return;
		}
		DrawMarkerIcons();
		// The map camera shows only the markers; the dashboard and gauges are left out.
		if (UnityEngine.Camera.current.name == "Map Camera")
		{
			return;
		}
		this.GUIClass.DrawImage(new UnityEngine.Vector2(0, 0), 0, dashboard);
		// Maps speed to a needle angle between -88 and 88 degrees. For example, speed 20 gives -88
		// + 44 = -44, and speed 80 gives 88 after clamping.
		int angle = UnityEngine.Mathf.Clamp(UnityEngine.Mathf.RoundToInt(-88 + UnityEngine.Mathf.Abs(Taxi.speed * 2.2f)), -88, 88);
		UnityEngine.Vector2 speedPos = new UnityEngine.Vector2(66, 431);
		// Rotates the GUI matrix around the needle pivot for the speedo image only. The opposite
		// rotation two lines down restores the matrix for everything drawn after it.
		UnityEngine.GUIUtility.RotateAroundPivot(angle, speedPos);
		this.GUIClass.DrawImage(speedPos - new UnityEngine.Vector2(11, 48), 0, speedo);
		UnityEngine.GUIUtility.RotateAroundPivot(angle * -1, speedPos);
		// A perkActive of -1 or below means no perk, which hides the perk icon and the nitro bar.
		if (Taxi.perkActive >= 0)
		{
			this.GUIClass.DrawImage(new UnityEngine.Vector2(533, 393), 0, perks[Taxi.perkActive]);
			this.GUIClass.DrawProgressBar(new UnityEngine.Vector2(536, 385), 0, (int)Taxi.nitro, 56, 6, damageBar);
		}
		this.GUIClass.DrawProgressBar(new UnityEngine.Vector2(191, 438), 0, Taxi.damage, 122, 6, damageBar);
		DrawTimer();
		this.GUIClass.DrawText(new UnityEngine.Vector2(440, 411), 0, 100, 100, "$" + GameControl.potential, "Text16Red");
		this.GUIClass.DrawText(new UnityEngine.Vector2(355, 428), 0, 100, 100, game.rank.ToString(), "Text16Yellow");
		this.GUIClass.DrawText(new UnityEngine.Vector2(426, 428), 0, 100, 100, "$" + GameControl.cash, "Text16Yellow");
		if (jumpLive != System.String.Empty)
		{
			this.GUIClass.DrawText(new UnityEngine.Vector2(290, 220), 0, 100, 100, jumpLive, "Text16Green");
		}
		if (landingLive != System.String.Empty)
		{
			this.GUIClass.DrawText(new UnityEngine.Vector2(290, 240), 0, 100, 100, landingLive, "Text16Red");
		}
		// A floating jump-bonus text is still in flight, so it is drawn at its moving offset from
		// (290, 230).
		if (!RuntimeServices.EqualityOperator(jumpMove[0], ""))
		{
			this.GUIClass.DrawText(new UnityEngine.Vector2(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", 290, jumpMove[2])), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", 230, jumpMove[3]))), 0, 100, 100, ((string)(RuntimeServices.Coerce(jumpMove[0], typeof(string)))), ((string)(RuntimeServices.Coerce(jumpMove[1], typeof(string)))));
			// Offsets only advance on Repaint events, so the text moves once per frame rather than
			// once per GUI event. Because deltaTime is zero while timeScale is 0, it also freezes
			// while the game is paused.
			if (UnityEngine.Event.current.type == UnityEngine.EventType.Repaint)
			{
				// Red texts drift right at 3 × 15 = 45 units per second, other styles drift left
				// at 18, and all of them move down at 60.
				if (RuntimeServices.EqualityOperator(jumpMove[1], "Text16Red"))
				{
					jumpMove[2] = RuntimeServices.InvokeBinaryOperator("op_Addition", jumpMove[2], UnityEngine.Time.deltaTime * 3 * jumpMoveSpeed);
				}
				else
				{
					jumpMove[2] = RuntimeServices.InvokeBinaryOperator("op_Subtraction", jumpMove[2], UnityEngine.Time.deltaTime * 1.2f * jumpMoveSpeed);
				}
				jumpMove[3] = RuntimeServices.InvokeBinaryOperator("op_Addition", jumpMove[3], UnityEngine.Time.deltaTime * 4 * jumpMoveSpeed);
			}
			// At 60 units per second, the y offset passes 170 after about 2.8 seconds. The tip is
			// then paid and all jump texts are cleared. Emptying jumpMove[0] ensures the same tip
			// is not paid again by updateJumpMove or clearJumpMove.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", jumpMove[3], 170)))
			{
				game.addTip(tipValue);
				jumpMove[0] = jumpLive = landingLive = System.String.Empty;
			}
		}
	}
	
	public virtual void updateOverlay(int index, int time, bool pause)
	{
	GameHUD.overlayIndex = index;
	// Any time above 100 is raised to 100000, which keeps such overlays up until they are
	// dismissed; smaller values count down by overlayTimeInc.
	if (time > 100)
	{
		time = 100000;
	}
	GameHUD.overlayTime = time;
	// Pausing freezes game time and takes the per-draw countdown step from game.GetDelta().
	// Without pause, overlayTimeInc keeps whatever value it last had.
	if (pause)
	{
		GameHUD.paused = true;
		GameHUD.overlayTimeInc = game.GetDelta();
		UnityEngine.Time.timeScale = 0;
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
	
	/// <summary>
	/// Stores one HUD value picked by a string key. Unknown keys are ignored.
	/// </summary>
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
					// The displayed cost never exceeds the player's cash. For example, with cash
					// 300, a cost of 500 shows as 300, and a negative cost shows as 0.
					cost = UnityEngine.Mathf.Clamp(RuntimeServices.UnboxInt32(data), 0, GameControl.cash);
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
		UnityEngine.MonoBehaviour.print("dude active : " + i);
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
		// An unfinished floating text is paid out before being replaced, so its tip is not lost.
		// The new text then starts again from offset (0, 0).
		if (!RuntimeServices.EqualityOperator(jumpMove[0], ""))
		{
			game.addTip(tipValue);
		}
		jumpMove[0] = str;
		jumpMove[1] = style;
		jumpMove[2] = 0;
		jumpMove[3] = 0;
		tipValue = tv;
	}
	
	public virtual void clearJumpMove()
	{
		// Pays and removes an in-flight text straight away; if nothing is floating, this does
		// nothing.
		if (!RuntimeServices.EqualityOperator(jumpMove[0], ""))
		{
			game.addTip(tipValue);
			jumpMove[0] = System.String.Empty;
		}
	}
	
	public virtual void DrawTimer()
	{
		// The placeholder is shown when no game object is linked.
		string time = "--:--:--";
		if (game)
		{
			time = util.timeToStr(game.timeLeft);
		}
		this.GUIClass.DrawText(new UnityEngine.Vector2(225, 411), 0, 100, 100, time.ToString(), "Text16Green");
	}
	
	public virtual void DrawOverlay()
	{
		// With no overlay, nothing is drawn and the overlay timer is not counted down.
		if (GameHUD.overlayIndex < 0)
		{
			return;
		}
		this.GUIClass.DrawImage(new UnityEngine.Vector2(0, 0), 0, overlayImages[GameHUD.overlayIndex]);
		if (GameHUD.overlayIndex == 0)
		{
			// Tint by dudeActive: values 1, 2 and 3 select cols indices 2, 1 and 0.
			UnityEngine.GUI.color = (UnityEngine.Color)(cols[3 - dudeActive]);
			this.GUIClass.DrawImage(new UnityEngine.Vector2(312, 258), -8, dropMarker);
			UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, 1);
			DrawMapBtn();
			DrawEnterBtn(new UnityEngine.Vector2(340, 340));
		}
		else
		{
			if (GameHUD.overlayIndex == 1)
			{
				this.GUIClass.DrawText(new UnityEngine.Vector2(199, 212), -8, 100, 100, "$" + fare.ToString(), "Text36Green");
				this.GUIClass.DrawText(new UnityEngine.Vector2(218, 242), -8, 100, 100, "$" + tip.ToString(), "Text36Green");
				DrawEnterBtn(new UnityEngine.Vector2(350, 390));
			}
			else
			{
				if (GameHUD.overlayIndex == 2)
				{
					DrawMapBtn();
					DrawEnterBtn(new UnityEngine.Vector2(290, 320));
				}
				else
				{
					if (GameHUD.overlayIndex == 3)
					{
						this.GUIClass.DrawText(new UnityEngine.Vector2(344, 85), -5, 100, 100, "$" + cost.ToString(), "Text36Green");
					}
					else
					{
						if (GameHUD.overlayIndex == 4)
						{
							this.GUIClass.DrawText(new UnityEngine.Vector2(416, 53), 1, 100, 100, "$" + cost.ToString(), "Text36Green");
						}
						else
						{
							if (GameHUD.overlayIndex == 5)
							{
								DrawInsOptStatsBtns();
								DrawMapBtn();
								DrawEnterBtn(new UnityEngine.Vector2(190, 356));
							}
							else
							{
								if (GameHUD.overlayIndex == 6)
								{
									this.GUIClass.DrawText(new UnityEngine.Vector2(195, 310), -19, 100, 100, "$2000", "Text36Red");
									DrawInsOptStatsBtns();
									// Charges 2000 through game.updateCash and starts a new game
									// when clicked.
									if (this.GUIClass.DrawButton(new UnityEngine.Vector2(448, 385), 0, 161, 43, "PLAY AGAIN", "BtnGreen"))
									{
										game.updateCash(-2000, 1);
										game.newGame();
									}
								}
								else
								{
									if (GameHUD.overlayIndex == 7)
									{
										DrawStats();
									}
									else
									{
										if (GameHUD.overlayIndex == 8)
										{
											this.GUIClass.DrawText(new UnityEngine.Vector2(200, 105), -19, 100, 100, GameControl.drink.ToString() + "/23", "Text36Yellow");
											DrawEnterBtn(new UnityEngine.Vector2(350, 390));
										}
										else
										{
											if (GameHUD.overlayIndex == 9)
											{
												this.GUIClass.DrawImageFlashing(new UnityEngine.Vector2(368, 404), 0, 10, btnEnter);
												// Closing the map switches the camera back, then
												// either reopens, paused, the overlay the map was
												// opened from, or clears the overlay if there was
												// none.
												if (this.GUIClass.DrawButton(new UnityEngine.Vector2(540, 9), 0, 49, 43, System.String.Empty, "BtnX"))
												{
													game.switchCamera();
													if (prevOverlay >= 0)
													{
														updateOverlay(prevOverlay, 5000, true);
													}
													else
													{
														ClearOverlay();
													}
												}
											}
											else
											{
												if (GameHUD.overlayIndex == 10)
												{
													DrawOptions();
												}
												else
												{
													// Overlays 11–14 are the instruction pages.
													if (GameHUD.overlayIndex >= 11 && GameHUD.overlayIndex <= 14)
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
		// Only these overlays can be dismissed with Enter; statistics only when statsContinue is
		// set. On the map, the camera is switched back first, and the map is cleared rather than
		// returning to prevOverlay.
		if ((GameHUD.overlayIndex <= 2) || (GameHUD.overlayIndex == 5) || (GameHUD.overlayIndex == 7 && statsContinue) || (GameHUD.overlayIndex == 8) || (GameHUD.overlayIndex == 9))
		{
			if (UnityEngine.Input.GetKeyDown("return"))
			{
				if (GameHUD.overlayIndex == 9)
				{
					game.switchCamera();
				}
				ClearOverlay();
			}
		}
		// This runs on every OnGUI call, and Unity can send several GUI events per frame, so the
		// countdown goes by GUI events rather than frames.
		GameHUD.overlayTime -= overlayTimeInc;
		if (GameHUD.overlayTime <= 0)
		{
			ClearOverlay();
		}
	}
	
	public virtual void ClearOverlay()
	{
		jumpLive = System.String.Empty;
		GameHUD.overlayTime = -1;
		// Also ends the rank banner: DrawRankOverlay, which runs right after DrawOverlay, hides it
		// as soon as rankTime falls below zero.
		GameHUD.rankTime = -1;
		GameHUD.overlayIndex = prevOverlay = -1;
		// Game time is only restored if an overlay paused it, so clearing a non-pausing overlay
		// leaves timeScale alone.
		if (GameHUD.paused)
		{
			UnityEngine.Time.timeScale = 1;
			GameHUD.paused = false;
			if (game)
			{
				game.PauseGame(false);
			}
		}
	}
	
	public virtual void OpenMap()
	{
		// Opening the map while it is already shown does nothing, so the camera is not switched
		// twice.
		if (GameHUD.overlayIndex == 9)
		{
			return;
		}
		// If nothing is paused, the map has nothing to return to and closes to no overlay. If the
		// game is paused, the remembered prevOverlay is kept.
		if (!GameHUD.paused)
		{
			prevOverlay = -1;
		}
		updateOverlay(9, 5000, true);
		game.switchCamera();
	}
	
	public virtual void DrawEnterBtn(UnityEngine.Vector2 pos)
	{
		this.GUIClass.DrawImageFlashing(pos, 0, GameHUD.overlayTimeInc * 1000, btnEnter);
	}
	
	public virtual void DrawMapBtn()
	{
		if (this.GUIClass.DrawButton(new UnityEngine.Vector2(448, 385), 0, 161, 43, "VIEW MAP (M)", "BtnGreen"))
		{
			// The current overlay is remembered only if it is not the map itself, so a repeated
			// click cannot make the map return to itself.
			if (GameHUD.overlayIndex != 9)
			{
				prevOverlay = GameHUD.overlayIndex;
			}
			updateOverlay(9, 5000, true);
			game.switchCamera();
		}
	}
	
	public virtual void DrawInsOptStatsBtns()
	{
		// Each button remembers the current overlay as the return target unless that overlay is
		// already the one being opened.
		if (this.GUIClass.DrawButton(new UnityEngine.Vector2(448, 250), 0, 161, 43, "INSTRUCTIONS", "BtnGreen"))
		{
			if (GameHUD.overlayIndex != 11)
			{
				prevOverlay = GameHUD.overlayIndex;
			}
			updateOverlay(11, 5000, true);
		}
		if (this.GUIClass.DrawButton(new UnityEngine.Vector2(448, 295), 0, 161, 43, "OPTIONS", "BtnGreen"))
		{
			if (GameHUD.overlayIndex != 10)
			{
				prevOverlay = GameHUD.overlayIndex;
			}
			updateOverlay(10, 5000, true);
		}
		if (this.GUIClass.DrawButton(new UnityEngine.Vector2(448, 340), 0, 161, 43, "STATISTICS", "BtnGreen"))
		{
			if (GameHUD.overlayIndex != 7)
			{
				prevOverlay = GameHUD.overlayIndex;
			}
			// Statistics opened from here return to the previous overlay on X and cannot be
			// dismissed with Enter.
			SetStatsContinue(false);
			updateOverlay(7, 5000, true);
		}
	}
	
	public virtual void DrawInsBits(int frm)
	{
		// The forward arrow appears on pages 11–13 and the back arrow (rotated 180°) on pages
		// 12–14. Paging leaves prevOverlay alone, so X returns to the overlay that opened the
		// instructions.
		if (frm < 14)
		{
			if (this.GUIClass.DrawButton(new UnityEngine.Vector2(490, 340), 0, 71, 57, System.String.Empty, "BtnArrow"))
			{
				updateOverlay(frm + 1, 5000, true);
			}
		}
		if (frm > 11)
		{
			if (this.GUIClass.DrawButton(new UnityEngine.Vector2(100, 397), 180, 71, 57, System.String.Empty, "BtnArrow"))
			{
				updateOverlay(frm - 1, 5000, true);
			}
		}
		if (this.GUIClass.DrawButton(new UnityEngine.Vector2(518, 33), 0, 49, 43, System.String.Empty, "BtnX"))
		{
			updateOverlay(prevOverlay, 5000, true);
		}
	}
	
	public virtual void DrawOptions()
	{
		// The toggles are read and written back on every GUI event, and SetOptions applies them
		// straight away. SaveOptions runs only when the overlay is closed with X.
		GameControl.options[0] = UnityEngine.GUI.Toggle(new UnityEngine.Rect(200, 150, 100, 16), RuntimeServices.UnboxBoolean(GameControl.options[0]), "MUSIC", "Toggle");
		GameControl.options[1] = UnityEngine.GUI.Toggle(new UnityEngine.Rect(200, 180, 100, 16), RuntimeServices.UnboxBoolean(GameControl.options[1]), "SOUND FX", "Toggle");
		GameControl.options[2] = UnityEngine.GUI.Toggle(new UnityEngine.Rect(200, 210, 100, 16), RuntimeServices.UnboxBoolean(GameControl.options[2]), "HIGH QUALITY", "Toggle");
		game.SetOptions();
		if (this.GUIClass.DrawButton(new UnityEngine.Vector2(518, 33), 0, 49, 43, System.String.Empty, "BtnX"))
		{
			game.SaveOptions();
			updateOverlay(prevOverlay, 5000, true);
		}
	}
	
	public virtual void DrawStats()
	{
		this.GUIClass.DrawText(new UnityEngine.Vector2(260, 10), 0, 100, 100, game.rank.ToString(), "Text23Yellow");
		this.GUIClass.DrawText(new UnityEngine.Vector2(442, 10), 0, 100, 100, "$" + GameControl.cash.ToString(), "Text23Yellow");
		this.GUIClass.DrawText(new UnityEngine.Vector2(173, 390), 0, 100, 100, GameControl.drink.ToString() + "/23", "Text36Yellow");
		// Covers the locked tiles. For example, at rank 4 the tiles at indices 4 through 11 get
		// areaClosed; at rank 12 or above none do.
		if (game.rank < 12)
		{
			for (int i = game.rank; i < 12; i++)
			{
				this.GUIClass.DrawImage(((UnityEngine.Vector2)(areaPos[i])), 0, areaClosed);
			}
		}
		for (int i = 0; i < GameControl.perkPowers.length; i++)
		{
			// Only perks with power above zero get a progress bar, drawn at the perk's matching
			// perkPos entry.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", GameControl.perkPowers[i], 0)))
			{
				this.GUIClass.DrawProgressBar(((UnityEngine.Vector2)(perkPos[i])), 0, RuntimeServices.UnboxInt32(GameControl.perkPowers[i]), 50, 13, damageBar);
			}
		}
		if (this.GUIClass.DrawButton(new UnityEngine.Vector2(538, 4), 0, 49, 43, System.String.Empty, "BtnX"))
		{
			if (statsContinue)
			{
				ClearOverlay();
			}
			else
			{
				updateOverlay(prevOverlay, 5000, true);
			}
		}
		if (statsContinue)
		{
			DrawEnterBtn(new UnityEngine.Vector2(360, 392));
		}
	}
	
	public virtual void SetStatsContinue(bool s)
	{
		statsContinue = s;
	}
	
	public virtual void DrawRankOverlay()
	{
		// The banner is hidden on the map camera, and its countdown also pauses there because the
		// decrement below is skipped.
		if (GameHUD.overlayRankIndex < 0 || UnityEngine.Camera.current.name == "Map Camera")
		{
			return;
		}
		this.GUIClass.DrawImage(new UnityEngine.Vector2(0, 0), 0, overlayRanks[GameHUD.overlayRankIndex]);
		GameHUD.rankTime -= overlayTimeInc;
		if (GameHUD.rankTime < 0)
		{
			GameHUD.overlayRankIndex = -1;
		}
	}
	
	public virtual void DrawMarkerIcons()
	{
		object pos = null;
		object angle = 0;
		object localPos = null;
		object max = 1;
		object distance = 0;
		// Pixel shift that centres the distance label, indexed by its digit count. For example, a
		// distance of 57 has two digits and is shifted 29 left.
		int[] extra = new int[]{0, 25, 29, 33, 38, 43};
		int dudeIndex = 0;
		if (dudes.length > 0)
		{
			// On the map, the taxi marker is placed at the taxi's screen point and rotated by its
			// heading minus 90 degrees. Viewport y is flipped because GUI y runs downward.
			if (UnityEngine.Camera.current.name == "Map Camera")
			{
				pos = UnityEngine.Camera.current.WorldToViewportPoint(taxi.transform.position);
				RuntimeServices.SetProperty(pos, "x", RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.GetProperty(pos, "x"), UnityEngine.Screen.width));
				RuntimeServices.SetProperty(pos, "y", RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.GetProperty(pos, "y"), UnityEngine.Screen.height));
				localPos = new UnityEngine.Vector2(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "x")), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityEngine.Screen.height, RuntimeServices.GetProperty(pos, "y"))));
				angle = taxi.transform.eulerAngles.y - 90;
				UnityEngine.GUIUtility.RotateAroundPivot(RuntimeServices.UnboxSingle(angle), ((UnityEngine.Vector2)(localPos)));
				this.GUIClass.DrawImage(((UnityEngine.Vector2)(RuntimeServices.InvokeBinaryOperator("op_Subtraction", localPos, new UnityEngine.Vector2(8, 8)))), 0, taxiMarker);
				UnityEngine.GUIUtility.RotateAroundPivot(RuntimeServices.UnboxSingle(RuntimeServices.InvokeUnaryOperator("op_UnaryNegation", angle)), ((UnityEngine.Vector2)(localPos)));
			}
			foreach (DudeControl d in dudes as System.Collections.IEnumerable)
			{
				// Only waiting passengers (pointing to themselves) and passengers in the taxi
				// (pointing to their dropPos) get a marker. Others are skipped but still advance
				// dudeIndex.
				if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(d, "state"), "waiting") || RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(d, "state"), "intaxi"))
				{
					if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(d, "state"), "waiting"))
					{
						distance = UnityEngine.Mathf.RoundToInt(UnityEngine.Vector3.Distance(UnityEngine.Camera.current.transform.position, ((UnityEngine.Vector3)(RuntimeServices.GetProperty(RuntimeServices.GetProperty(d, "transform"), "position")))));
						pos = UnityEngine.Camera.current.WorldToViewportPoint(((UnityEngine.Vector3)(RuntimeServices.GetProperty(RuntimeServices.GetProperty(d, "transform"), "position")))
						);
					}
					else
					{
						distance = UnityEngine.Mathf.RoundToInt(UnityEngine.Vector3.Distance(UnityEngine.Camera.current.transform.position, ((UnityEngine.Vector3)(RuntimeServices.GetProperty(d, "dropPos")))
						));
						pos = UnityEngine.Camera.current.WorldToViewportPoint((UnityEngine.Vector3)(RuntimeServices.GetProperty(d, "dropPos")));
					}
					RuntimeServices.SetProperty(pos, "x", UnityEngine.Mathf.Clamp01(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "x"))));
					RuntimeServices.SetProperty(pos, "y", UnityEngine.Mathf.Clamp01(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "y"))));
					// A negative z means the target is behind the camera. The point is mirrored
					// and snapped to the top or bottom edge. For example, viewport (0.3, 0.7, -5)
					// becomes (0.7, 0.3), then y 0.3 is 0.5 or less and becomes 0, the bottom
					// edge.
					if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.GetProperty(pos, "z"), 0)))
					{
						RuntimeServices.SetProperty(pos, "x", RuntimeServices.InvokeBinaryOperator("op_Subtraction", 1, RuntimeServices.GetProperty(pos, "x")));
						RuntimeServices.SetProperty(pos, "y", RuntimeServices.InvokeBinaryOperator("op_Subtraction", 1, RuntimeServices.GetProperty(pos, "y")));
						if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetProperty(pos, "y"), UnityEngine.Mathf.Clamp(0.5f, 0, 1))))
						{
							RuntimeServices.SetProperty(pos, "y", 1);
						}
						if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", RuntimeServices.GetProperty(pos, "y"), UnityEngine.Mathf.Clamp(0.5f, 0, 1))))
						{
							RuntimeServices.SetProperty(pos, "y", 0);
						}
					}
					RuntimeServices.SetProperty(pos, "x", UnityEngine.Mathf.Clamp01(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "x"))));
					RuntimeServices.SetProperty(pos, "y", UnityEngine.Mathf.Clamp01(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "y"))));
					if (UnityEngine.Camera.current.name == "Map Camera")
					{
						max = 0.5f;
					}
					else
					{
						max = 1;
					}
					angle = 0;
					UnityEngine.Texture2D mark = null;
					// Any target on a viewport edge is shown with the off marker, rotated by edge:
					// left -90, right 90, bottom 180. Bottom is checked last, so it wins at
					// corners, and the top edge keeps 0.
					if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(pos, "x"), 0) || RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(pos, "x"), 1) || RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(pos, "y"), 0) || RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(pos, "y"), 1))
					{
						if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(d, "state"), "waiting"))
						{
							mark = dudeMarkerOff;
						}
						else
						{
							mark = dropMarkerOff;
						}
						if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(pos, "x"), 0))
						{
							angle = -90;
						}
						if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(pos, "x"), 1))
						{
							angle = 90;
						}
						if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(pos, "y"), 0))
						{
							angle = 180;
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
					// Keeps markers inside a margin: 6% at the sides and top, and 23% at the
					// bottom. For example, on an 800-pixel-wide screen, x = 0 is drawn at 48
					// pixels.
					RuntimeServices.SetProperty(pos, "x", UnityEngine.Mathf.Clamp(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "x")), 0.06f, 0.94f));
					RuntimeServices.SetProperty(pos, "y", UnityEngine.Mathf.Clamp(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "y")), 0.23f, 0.94f));
					RuntimeServices.SetProperty(pos, "x", RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.GetProperty(pos, "x"), UnityEngine.Screen.width));
					RuntimeServices.SetProperty(pos, "y", RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.GetProperty(pos, "y"), UnityEngine.Screen.height));
					localPos = new UnityEngine.Vector2(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(pos, "x")), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityEngine.Screen.height, RuntimeServices.GetProperty(pos, "y"))));
					UnityEngine.GUI.color = (UnityEngine.Color)(cols[dudeIndex]);
					if (!RuntimeServices.EqualityOperator(angle, 0))
					{
						UnityEngine.GUIUtility.RotateAroundPivot(RuntimeServices.UnboxSingle(angle), ((UnityEngine.Vector2)(localPos)));
					}
					// On the map camera, markers are scaled to half size around their centre. The
					// scaling and rotation are then undone in reverse order, so the GUI matrix is
					// unchanged for the next marker.
					if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", max, 1)))
					{
						UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(RuntimeServices.UnboxSingle(max), RuntimeServices.UnboxSingle(max)), ((UnityEngine.Vector2)(localPos)));
					}
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(localPos, "x"), 32)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(localPos, "y"), 32)), 64, 64), mark);
					if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", max, 1)))
					{
						UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Division", 1, max)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Division", 1, max))), ((UnityEngine.Vector2)(localPos)));
					}
					if (!RuntimeServices.EqualityOperator(angle, 0))
					{
						UnityEngine.GUIUtility.RotateAroundPivot(RuntimeServices.UnboxSingle(RuntimeServices.InvokeUnaryOperator("op_UnaryNegation", angle)), ((UnityEngine.Vector2)(localPos)));
					}
					// Distance labels are only shown in the normal view, and only for markers
					// whose target is on screen.
					if (UnityEngine.Camera.current.name != "Map Camera")
					{
						if (mark == dudeMarker || mark == dropMarker)
						{
							this.GUIClass.DrawText(new UnityEngine.Vector2(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(localPos, "x"), extra[RuntimeServices.NormalizeArrayIndex(extra, distance.ToString().Length)])), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(localPos, "y"), 8))), 0, 100, 100, distance.ToString(), "Text16White");
						}
					}
				}
				dudeIndex++;
			}
		}
		// Resets the tint so GUI drawn later is not coloured by the last marker.
		UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, 1);
	}
}
