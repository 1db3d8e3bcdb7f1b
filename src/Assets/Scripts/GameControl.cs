/*
 * Runs one taxi game scene. Awake links to the persistent storage, sound and music objects, loads
 * rank, cash, drink flags and options, and builds three passenger and drop-off pairs, extra
 * power-ups, the uncollected drinks and eight meteors. Start fades in and schedules newGame, which
 * resets the pairs and schedules setupRound. Each round places passengers and drop-offs at random
 * free positions, sets fares and a countdown, and dropDude schedules the next round once every
 * drop-off of the round is reached. The other public methods update the static cash, rank and
 * drink counts, which other scripts also read, and save them through GameStorage when it exists.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Expects inspector links to hud, taxi, the first dude, drop and meteor templates, sea, glow, both
/// cameras and dudeFlare; Awake clones the templates, so the scene objects themselves become pair 1
/// and meteor 0.
/// </summary>
[Serializable]
public class GameControl : MonoBehaviour
{
	/// <summary>
	/// When set, Awake skips the meteors and disables the template, Start raises rank to 12 and
	/// marks the position lists with spheres, and setupRound always uses three pairs from the debug
	/// lists.
	/// </summary>
	public bool _DEBUG;
	/// <summary>
	/// When set, newGame keeps the round count, and Start sets cash to the current rank's threshold
	/// plus 250.
	/// </summary>
	public bool testMode;
	public int round;
	/// <summary>
	/// Awake replaces this with the stored rank when storage exists; updateCash moves it one step
	/// at a time, and it indexes GameData.rankLevels and rankPerks.
	/// </summary>
	public int rank = 1;
	public GameData gameData;
	public GameHUD hud;
	public Taxi taxi;
	public DudeControl dude;
	public DropOff drop;
	public PowerUp powerup;
	public Utility util;
	public Meteors meteor;
	public GlowThresholdEffect glow;
	public Water sea;
	public Material[] seaMaterials;
	public Camera mainCamera;
	public Camera mapCamera;
	public FlareCamera dudeFlare;
	/// <summary>
	/// Found in Awake; saving and the opening fade are skipped when it is missing.
	/// </summary>
	public static GameStorage main;
	/// <summary>
	/// Three flags read by SetOptions: index 0 music, 1 sound effects, 2 high quality; all true
	/// when there is no storage.
	/// </summary>
	public static Array options;
	public static bool paused = false;
	/// <summary>
	/// Static, so the balance is shared by all scripts; updateCash never lets it fall below zero.
	/// </summary>
	public static int cash = 2000;
	/// <summary>
	/// Countdown in seconds, set by setupRound and run down in Update only while timeActive is
	/// true; addTip can extend it.
	/// </summary>
	public float timeLeft;
	private int drinkPos;
	/// <summary>
	/// One parsed digit per drink slot from the saved string, 0 meaning not yet collected;
	/// collectDrink writes 1, and the whole array is saved with the user.
	/// </summary>
	private Array drinkList;
	public static int drink = 0;
	/// <summary>
	/// Sum of fare plus whole tip of every rider now in the taxi, rebuilt from zero each frame.
	/// </summary>
	public static int potential = 0;
	public static Array perkPowers;
	public static bool timeActive = false;
	public int dudesInCar;
	public int dudesCollected;
	/// <summary>
	/// Index 0 holds the placeholder "none", so passenger i sits at index i and every loop over it
	/// starts at 1; drops uses the same layout.
	/// </summary>
	public static Array dudes;
	private Array drops;
	/// <summary>
	/// Drop-off positions chosen this round; its length is the number of deliveries that ends the
	/// round.
	/// </summary>
	public static Array dropLocations;
	public static Array meteors;
	private float meteorTime;
	private int layerMask;
	private SoundFX sfx;
	private Music music;
	/// <summary>
	/// Rolling window of up to 100 unscaled frame times, averaged by GetDelta.
	/// </summary>
	private Array deltaTimeArray;

	public void Awake()
	{
		main = (GameStorage)UnityEngine.Object.FindObjectOfType(typeof(GameStorage));
		if (!main)
			Debug.Log("No link to Game Storage");
		sfx = (SoundFX)UnityEngine.Object.FindObjectOfType(typeof(SoundFX));
		if (!sfx)
			Debug.Log("No link to SoundFX");
		music = (Music)UnityEngine.Object.FindObjectOfType(typeof(Music));
		if (!music)
			Debug.Log("No link to Music");
		deltaTimeArray = new Array();
		layerMask = (1 << 8) + (1 << 7);
		// Bit mask of the two environment layers, returned by getLayer.
		layerMask = (1 << LayerMask.NameToLayer("Environment")) + (1 << LayerMask.NameToLayer("EnvironmentNoref"));
		object drinkData = null;
		if (main)
		{
			// Saved progress replaces the field defaults only when storage exists.
			rank = GameStorage.rank;
			cash = GameStorage.cash;
			drinkData = GameStorage.drinks;
			options = GameStorage.options;
		}
		else
		{
			drinkData = "00000000000000000000000";
			options = new Array(new object[]
			{
				true,
				true,
				true
			});
		}
		// Applies the loaded flags now, which may switch the quality level and save the options.
		SetOptions();
		dudes = new Array("none");
		drops = new Array("none");
		for (int i = 1; i <= 3; i++)
		{
			DudeControl dudeControl = null;
			DropOff dropOff = null;
			// Pair 1 uses the scene templates themselves; pairs 2 and 3 are clones of them.
			if (i == 1)
			{
				dudeControl = dude;
				dropOff = drop;
			}
			else
			{
				dudeControl = (DudeControl)UnityEngine.Object.Instantiate(dude);
				dropOff = (DropOff)UnityEngine.Object.Instantiate(drop);
			}
			dudeControl.initiliaze(i);
			dropOff.initiliaze(i);
			dudes.Push(dudeControl);
			drops.Push(dropOff);
		}
		GameObject[] tagged = GameObject.FindGameObjectsWithTag("PowerUp");
		for (int j = 0; j < tagged.Length; j++)
		{
			GameObject original = tagged[j];
			// Three clones for each tagged power-up, so each appears four times in all; the clones
			// copy the original's transform.
			for (int k = 2; k <= 4; k++)
			{
				UnityEngine.Object.Instantiate(original);
			}
		}
		tagged = GameObject.FindGameObjectsWithTag("Drink");
		drinkList = new Array();
		drink = 0;
		object collected = null;
		object drinkObject = null;
		// Walks the saved drink string one character at a time; each character is parsed as a
		// number and stored in drinkList in the same order.
		for (int l = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", l, RuntimeServices.GetProperty(drinkData, "length"))); l++)
		{
			collected = UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[]
			{
				RuntimeServices.Invoke(drinkData, "Substring", new object[]
				{
					l,
					1
				})
			}, typeof(MonoBehaviour));
			// Only uncollected drinks get an object: the first reuses the scene drink, and later
			// ones are clones, each moved to GameData.drinkPos at the same index and named Drink
			// plus that index.
			if (RuntimeServices.EqualityOperator(collected, 0))
			{
				if (drinkList.length == 0)
				{
					drinkObject = tagged[0];
				}
				else
				{
					drinkObject = UnityEngine.Object.Instantiate(tagged[0]);
				}
				object newValue = GameData.drinkPos[l];
				object drinkTransform = RuntimeServices.GetProperty(drinkObject, "transform");
				RuntimeServices.SetProperty(drinkTransform, "position", newValue);
				UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
				{
					new UnityRuntimeServices.MemberValueTypeChange(drinkObject, "transform", drinkTransform)
				});
				// Raises the drink 0.6 above its listed position. Position is a value type reached
				// through dynamic calls, so the changed copy has to be pushed back through
				// transform into the object.
				newValue = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(drinkObject, "transform"), "position"), "y"), 0.6f);
				drinkTransform = RuntimeServices.GetProperty(drinkObject, "transform");
				object drinkPosition = RuntimeServices.GetProperty(drinkTransform, "position");
				RuntimeServices.SetProperty(drinkPosition, "y", newValue);
				UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
				{
					new UnityRuntimeServices.MemberValueTypeChange(drinkTransform, "position", drinkPosition),
					new UnityRuntimeServices.MemberValueTypeChange(drinkObject, "transform", drinkTransform)
				});
				RuntimeServices.SetProperty(drinkObject, "name", RuntimeServices.op_Addition("Drink", l));
			}
			else
			{
				// A collected flag only adds to the count; no object is placed for it.
				drink++;
			}
			drinkList.Push(collected);
		}
		// Debug setup ends here, so meteors stays unassigned and the template meteor is disabled.
		if (_DEBUG)
		{
			rank = 1;
			meteor.enabled = false;
			return;
		}
		meteors = new Array();
		Meteors meteorInstance;
		// Eight meteors: index 0 is the template, and each clone gets its index in num.
		for (int i = 0; i < 8; i++)
		{
			if (i == 0)
			{
				meteorInstance = this.meteor;
			}
			else
			{
				meteorInstance = (Meteors)UnityEngine.Object.Instantiate(this.meteor);
				meteorInstance.num = i;
			}
			meteors.Push(meteorInstance);
		}
	}

	public void Start()
	{
		if (main)
		{
			main.fadeIn(2);
		}
		// newGame runs one second later and then schedules setupRound two seconds after that.
		Invoke("newGame", 1f);
		// Perks are looked up with the rank capped at 12, so any higher rank uses the rank-12
		// entry.
		perkPowers = (Array)RuntimeServices.Coerce(GameData.rankPerks[Mathf.Min(this.rank, 12)], typeof(Array));
		if (this._DEBUG)
		{
			// Set after perkPowers is chosen, so in debug the perks stay those of the rank 1
			// forced in Awake.
			this.rank = 12;
			Array positionLists = new Array(new object[]
			{
				GameData.dudePos,
				GameData.dropPos,
				GameData.drinkPos
			});
			Array colors = new Array(new object[]
			{
				Color.green,
				Color.red,
				Color.blue
			});
			object sphere;
			object color;
			object sphereRenderer;
			object material;
			object scale;
			object position;
			object sphereTransform;
			// Marks every Vector3 entry of the passenger, drop-off and drink lists with a sphere,
			// coloured green, red and blue in that order; other entries, such as marker strings,
			// are skipped.
			for (int i = 0; i <= 2; i++)
			{
				object positions = positionLists[i];
				for (int j = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", j, RuntimeServices.GetProperty(positions, "length"))); j++)
				{
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetTypeOf(RuntimeServices.GetSlice(positions, string.Empty, new object[]
					{
						j
					})), typeof(Vector3)))
					{
						sphere = GameObject.CreatePrimitive(PrimitiveType.Sphere);
						// Removing the collider keeps the markers out of physics contacts.
						UnityEngine.Object.DestroyImmediate((UnityEngine.Object)RuntimeServices.Coerce(RuntimeServices.Invoke(sphere, "GetComponent", new object[]
						{
							typeof(Collider)
						}), typeof(UnityEngine.Object)));
						color = colors[i];
						sphereRenderer = RuntimeServices.GetProperty(sphere, "renderer");
						material = RuntimeServices.GetProperty(sphereRenderer, "material");
						RuntimeServices.SetProperty(material, "color", color);
						UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
						{
							new UnityRuntimeServices.MemberValueTypeChange(sphereRenderer, "material", material),
							new UnityRuntimeServices.MemberValueTypeChange(sphere, "renderer", sphereRenderer)
						});
						position = RuntimeServices.GetSlice(positions, string.Empty, new object[]
						{
							j
						});
						sphereTransform = RuntimeServices.GetProperty(sphere, "transform");
						RuntimeServices.SetProperty(sphereTransform, "position", position);
						UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
						{
							new UnityRuntimeServices.MemberValueTypeChange(sphere, "transform", sphereTransform)
						});
						// Triples the default sphere size.
						scale = RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.GetProperty(RuntimeServices.GetProperty(sphere, "transform"), "localScale"), 3);
						sphereTransform = RuntimeServices.GetProperty(sphere, "transform");
						RuntimeServices.SetProperty(sphereTransform, "localScale", scale);
						UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
						{
							new UnityRuntimeServices.MemberValueTypeChange(sphere, "transform", sphereTransform)
						});
					}
				}
			}
		}
		if (this.testMode)
		{
			// Cash becomes the current rank's threshold plus 250.
			cash = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", GameData.rankLevels[this.rank], 250));
		}
	}

	public void Update()
	{
		// Dividing by timeScale stores the unscaled frame time; frames with timeScale 0 are
		// skipped, which also avoids dividing by zero.
		if (Time.timeScale > 0)
		{
			// Drops the oldest entry once 100 are held, so the window stays fixed in size.
			if (this.deltaTimeArray.length >= 100)
			{
				this.deltaTimeArray.Shift();
			}
			this.deltaTimeArray.Push(Time.deltaTime / Time.timeScale);
		}
		if (timeActive)
		{
			this.timeLeft -= Time.deltaTime;
			// Clamps to zero and stops the clock, so overlay 6 is shown only once per countdown.
			if (this.timeLeft <= 0f)
			{
				this.timeLeft = 0f;
				timeActive = false;
				hud.updateOverlay(6, 5000, true);
			}
		}
		// Example: riders with fare 40 and tip 7.8 and with fare 25 and tip 0 give 40 + 7 + 25 =
		// 72, since the tip is floored.
		GameControl.potential = 0;
		for (int i = 1; i < GameControl.dudes.length; i++)
		{
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(GameControl.dudes[i], "state"), "intaxi"))
			{
				GameControl.potential = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", GameControl.potential, RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(GameControl.dudes[i], "fare"), Mathf.FloorToInt(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(GameControl.dudes[i], "tip"))))));
			}
		}
		// Shortcuts: q toggles quality, p shows overlay 5 when not paused, m opens the map and r
		// calls flipCar.
		if (Input.GetKeyDown("q"))
		{
			this.ToggleQuality();
		}
		if (Input.GetKeyDown("p") && GameControl.paused == false)
		{
			this.hud.updateOverlay(5, 5000, true);
		}
		if (Input.GetKeyDown("m"))
		{
			this.hud.OpenMap();
		}
		if (Input.GetKeyDown("r"))
		{
			this.taxi.flipCar();
		}
	}

	public void newGame()
	{
		// testMode keeps the round count, so rounds keep growing across games.
		if (!this.testMode)
		{
			this.round = 0;
		}
		this.dudesInCar = 0;
		// Every pair is reset, including pairs that were not used in the last round.
		for (int i = 1; i < GameControl.dudes.length; i++)
		{
			UnityRuntimeServices.Invoke(GameControl.dudes[i], "reset", new object[0], typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(this.drops[i], "die", new object[0], typeof(MonoBehaviour));
		}
		this.hud.ClearOverlay();
		Invoke("setupRound", 2f);
	}

	public void setupRound()
	{
		this.round++;
		this.dudesCollected = 0;
		// Round 1 uses one pair, round 2 uses two, and round 3 and later use three.
		int dudeCount = Mathf.Clamp(this.round, 1, 3);
		Array positionLists = new Array(new object[]
		{
			GameData.dudePos,
			GameData.dropPos
		});
		GameControl.dropLocations = new Array();
		if (this._DEBUG)
		{
			dudeCount = 3;
			positionLists = new Array(new object[]
			{
				GameData.dudePosDebug,
				GameData.dropPosDebug
			});
		}
		Vector3 lastPos = this.taxi.transform.position;
		int distance = 0;
		// Pass 0 picks passenger positions and pass 1 picks drop-off positions, each from its own
		// list.
		for (int j = 0; j <= 1; j++)
		{
			Array picked = new Array();
			object positions = positionLists[j];
			for (int k = 1; k <= dudeCount; k++)
			{
				Array choices = new Array();
				int l;
				// Builds the list of free indices. A string entry is a marker, and the one equal
				// to END followed by the rank jumps l to the end, so only positions listed before
				// it are offered at this rank. Indices already picked in this pass are left out,
				// so no two pairs share a spot.
				for (l = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", l, RuntimeServices.GetProperty(positions, "length"))); l++)
				{
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetTypeOf(RuntimeServices.GetSlice(positions, string.Empty, new object[]
					{
						l
					})), typeof(string)))
					{
						if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(positions, string.Empty, new object[]
						{
							l
						}), RuntimeServices.op_Addition("END ", this.rank)))
						{
							l = RuntimeServices.UnboxInt32(RuntimeServices.GetProperty(positions, "length"));
						}
					}
					else
					{
						bool free = true;
						foreach (object current in picked)
						{
							if (RuntimeServices.EqualityOperator(l, current))
							{
								free = false;
							}
						}
						if (free)
						{
							choices.Push(l);
						}
					}
				}
				// With int arguments the upper bound is excluded, so pick lies in 0 to
				// choices.length - 1.
				int pick = Mathf.FloorToInt(UnityEngine.Random.Range(0, choices.length));
				picked.Push(choices[pick]);
				object position = RuntimeServices.GetSlice(positions, string.Empty, new object[]
				{
					choices[pick]
				});
				// Passengers are all placed in pass 0, before any drop-off, so pass 1 can measure
				// each fare from passenger k's position.
				if (j == 0)
				{
					UnityRuntimeServices.Invoke(GameControl.dudes[k], "setup", new object[]
					{
						position
					}, typeof(MonoBehaviour));
				}
				else
				{
					GameControl.dropLocations.Push(position);
					UnityRuntimeServices.Invoke(this.drops[k], "setup", new object[]
					{
						position
					}, typeof(MonoBehaviour));
					// The fare is the straight-line distance rounded to a whole number; for
					// example, 123.6 gives 124.
					int fare = Mathf.RoundToInt(Vector3.Distance((Vector3)RuntimeServices.GetProperty(RuntimeServices.GetProperty(GameControl.dudes[k], "transform"), "position"), (Vector3)position));
					UnityRuntimeServices.Invoke(GameControl.dudes[k], "setFare", new object[]
					{
						fare,
						position
					}, typeof(MonoBehaviour));
				}
				// Adds the straight-line leg from the previous point and truncates to int after
				// each addition, so the path runs from the taxi through the passengers in order,
				// then through the drop-offs in order.
				distance = (int)(distance + Vector3.Distance((Vector3)position, lastPos));
				lastPos = (Vector3)position;
			}
		}
		// Example: distance 2000, round 3 and rank 2 give 300 - 60 - 40 = 200; with three pairs
		// the floor is 150 + 90 = 240, so timeLeft becomes 240. The ceiling is 1200.
		this.timeLeft = distance * 0.15f - this.round * 20f - this.rank * 20f;
		this.timeLeft = Mathf.Clamp(this.timeLeft, 150 + dudeCount * 30, 1200f);
		GameControl.timeActive = true;
		this.PlaySFX("radioCollect", 1f);
		this.hud.updateOverlay(2, 5000, true);
	}

	/// <summary>
	/// Counts a boarding passenger, which addTip relies on, and marks passenger i active on the
	/// HUD.
	/// </summary>
	public void pickupDude(int i)
	{
		this.hud.clearJumpMove();
		this.dudesInCar++;
		this.PlaySFX("pickupDude", 1f);
		this.hud.SetDudeActive(i);
		this.hud.updateOverlay(0, 5000, true);
	}

	/// <summary>
	/// Pays fare plus tip, with any rank message shown after 2 seconds. When the delivered count
	/// matches the round's drop-off count, the clock stops and the next round is built 5 seconds
	/// later.
	/// </summary>
	public void dropDude(int fare, int tip)
	{
		this.hud.clearJumpMove();
		this.dudesInCar--;
		this.dudesCollected++;
		this.PlaySFX("radioDrop", 1f);
		this.hud.updateOverlay(1, 5000, true);
		this.hud.updateInfo("fare", fare);
		this.hud.updateInfo("tip", tip);
		this.updateCash(fare + tip, 2f);
		if (this.dudesCollected == ((Array)GameControl.dropLocations).length)
		{
			GameControl.timeActive = false;
			Invoke("setupRound", 5f);
		}
	}

	/// <summary>
	/// A zero tip is ignored. With riders aboard, each passenger in the taxi gets the full tip, so
	/// two riders double it; with nobody aboard, the amount is added to the countdown instead.
	/// </summary>
	public void addTip(int tip)
	{
		if (tip == 0)
		{
			return;
		}
		if (this.dudesInCar > 0)
		{
			for (int i = 1; i < GameControl.dudes.length; i++)
			{
				if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(GameControl.dudes[i], "state"), "intaxi"))
				{
					UnityRuntimeServices.Invoke(GameControl.dudes[i], "addTip", new object[]
					{
						tip
					}, typeof(MonoBehaviour));
				}
			}
			return;
		}
		this.timeLeft += tip;
	}

	/// <summary>
	/// Plays the cheer on each passenger whose state is intaxi.
	/// </summary>
	public void dudesCheer()
	{
		for (int i = 1; i < GameControl.dudes.length; i++)
		{
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(GameControl.dudes[i], "state"), "intaxi"))
			{
				UnityRuntimeServices.Invoke(GameControl.dudes[i], "dudeCheer", new object[0], typeof(MonoBehaviour));
			}
		}
	}

	/// <summary>
	/// The health power-up charges six per point of Taxi.damage, capped at current cash so a repair
	/// never costs more than the player holds, then clears the damage; for example, damage 50 costs
	/// 300. Any other name goes to taxi.collectPerk.
	/// </summary>
	public void collectPowerUp(string pu)
	{
		this.PlaySFX("collect", 0.7f);
		if (pu == "health")
		{
			int num = Taxi.damage * 6;
			num = Mathf.Clamp(num, 0, GameControl.cash);
			this.hud.updateOverlay(3, 3, false);
			this.hud.updateInfo("cost", num);
			Taxi.damage = 0;
			this.updateCash(num * -1, 2f);
			return;
		}
		this.taxi.collectPerk(pu);
	}

	/// <summary>
	/// num indexes drinkList, and writing 1 there makes the next save record that drink as
	/// collected. Reaching a count of 23 calls PimpTaxi(1), and progress is saved at once.
	/// </summary>
	public void collectDrink(int num)
	{
		this.PlaySFX("collect", 0.7f);
		GameControl.drink++;
		this.drinkList[num] = 1;
		if (GameControl.drink >= 23)
		{
			this.taxi.PimpTaxi(1);
		}
		this.hud.updateOverlay(8, 5000, true);
		if (GameControl.main)
		{
			GameControl.main.SaveUser(this.rank, GameControl.cash, this.drinkList, GameControl.options);
		}
	}

	/// <summary>
	/// Adds c and floors cash at zero. Rank moves at most one step per call: up only on a gain when
	/// cash reaches the next rank's threshold and rank is under 99, and down only on a loss when
	/// cash falls below the current rank's threshold. For example, if the next threshold were 5000,
	/// going from 4900 to 5100 with c = 200 raises rank once.
	/// </summary>
	public void updateCash(int c, float t)
	{
		GameControl.cash += c;
		if (GameControl.cash < 0)
		{
			GameControl.cash = 0;
		}
		if (c > 0 && this.rank < 99 && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", GameControl.cash, GameData.rankLevels[this.rank + 1])))
		{
			this.rank++;
			// perkPowers follows rank only up to 12; above that it keeps the rank-12 perks.
			if (this.rank <= 12)
			{
				GameControl.perkPowers = (Array)RuntimeServices.Coerce(GameData.rankPerks[this.rank], typeof(Array));
			}
			// The rank message appears after t seconds.
			Invoke("showRankUp", t);
		}
		else if (c < 0 && this.rank > 1 && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", GameControl.cash, GameData.rankLevels[this.rank])))
		{
			this.rank--;
			if (this.rank <= 12)
			{
				GameControl.perkPowers = (Array)RuntimeServices.Coerce(GameData.rankPerks[this.rank], typeof(Array));
			}
			Invoke("showRankDown", t);
		}
		// Rank, cash, drink flags and options are saved after every change.
		if (GameControl.main)
		{
			GameControl.main.SaveUser(this.rank, GameControl.cash, this.drinkList, GameControl.options);
		}
	}

	/// <summary>
	/// Both rank messages show overlay 7 and differ only in the first argument to
	/// updateRankOverlay: 0 here and 1 in showRankDown.
	/// </summary>
	public void showRankUp()
	{
		this.hud.SetStatsContinue(true);
		this.hud.updateOverlay(7, 5000, true);
		this.hud.updateRankOverlay(0, 2);
	}

	public void showRankDown()
	{
		this.hud.SetStatsContinue(true);
		this.hud.updateOverlay(7, 5000, true);
		this.hud.updateRankOverlay(1, 2);
	}

	/// <summary>
	/// Plays the land animation on every passenger in the taxi.
	/// </summary>
	public void jumpLand()
	{
		for (int i = 1; i < GameControl.dudes.length; i++)
		{
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(GameControl.dudes[i], "state"), "intaxi"))
			{
				UnityRuntimeServices.Invoke(GameControl.dudes[i], "playAnim", new object[]
				{
					"land"
				}, typeof(MonoBehaviour));
			}
		}
	}

	public void PlaySFX(string fx, float vol)
	{
		this.sfx.PlaySFX(fx, vol);
	}

	/// <summary>
	/// Switches between Fantastic and Good, swapping the sea material (index 0 for Fantastic, 1 for
	/// Good) and turning glow and sea on or off together; options[2] records the choice, and the
	/// options are saved.
	/// </summary>
	public void ToggleQuality()
	{
		if (QualitySettings.currentLevel == QualityLevel.Fantastic)
		{
			QualitySettings.currentLevel = QualityLevel.Good;
			this.sea.renderer.sharedMaterial = this.seaMaterials[1];
			this.glow.enabled = (this.sea.enabled = false);
			GameControl.options[2] = false;
		}
		else
		{
			QualitySettings.currentLevel = QualityLevel.Fantastic;
			this.sea.renderer.sharedMaterial = this.seaMaterials[0];
			this.glow.enabled = (this.sea.enabled = true);
			GameControl.options[2] = true;
		}
		this.SaveOptions();
	}

	/// <summary>
	/// Sets Fast without touching options[2], so if that flag is true, a later SetOptions brings
	/// back Fantastic.
	/// </summary>
	public void CrapQuality()
	{
		QualitySettings.currentLevel = QualityLevel.Fast;
	}

	/// <summary>
	/// Brings the game in line with options. Music volume changes only when it disagrees with
	/// options[0]. The listener volume follows options[1] unless the game is paused, and is 1 only
	/// when the flag is exactly true. Quality toggles only when the Fantastic state disagrees with
	/// options[2], and that toggle also saves the options.
	/// </summary>
	public void SetOptions()
	{
		if (this.music && RuntimeServices.ToBool(GameControl.options[0]) && this.music.GetVolume() == 0f)
		{
			this.music.SetVolume(1);
		}
		else if (this.music && !RuntimeServices.ToBool(GameControl.options[0]) && this.music.GetVolume() > 0)
		{
			this.music.SetVolume(0);
		}
		if (!GameControl.paused)
		{
			AudioListener.volume = (!RuntimeServices.EqualityOperator(GameControl.options[1], true)) ? 0 : 1;
		}
		if ((RuntimeServices.ToBool(GameControl.options[2]) && QualitySettings.currentLevel != QualityLevel.Fantastic) || (!RuntimeServices.ToBool(GameControl.options[2]) && QualitySettings.currentLevel == QualityLevel.Fantastic))
		{
			this.ToggleQuality();
		}
	}

	public void SaveOptions()
	{
		if (GameControl.main)
		{
			GameControl.main.SaveUserOptions(GameControl.options);
		}
	}

	/// <summary>
	/// Pausing always mutes the listener. Unpausing restores volume 1 only when options[1] is set;
	/// otherwise the listener stays at 0.
	/// </summary>
	public void PauseGame(bool p)
	{
		GameControl.paused = p;
		if (GameControl.paused || RuntimeServices.ToBool(GameControl.options[1]))
		{
			int volume;
			if (p)
			{
				volume = 0;
			}
			else
			{
				volume = 1;
			}
			AudioListener.volume = volume;
		}
	}

	public int getLayer()
	{
		return this.layerMask;
	}

	/// <summary>
	/// Average over the stored window; for example, 100 entries of 0.02 give 0.02 whatever
	/// timeScale is.
	/// </summary>
	public float GetDelta()
	{
		float sum = 0f;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.deltaTimeArray);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			sum = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", sum, current));
			UnityRuntimeServices.Update(enumerator, current);
		}
		return sum / this.deltaTimeArray.length;
	}

	/// <summary>
	/// Enables exactly one of the two cameras, chosen opposite to the map camera's current state.
	/// </summary>
	public void switchCamera()
	{
		if (!this.mapCamera.enabled)
		{
			this.mapCamera.enabled = true;
			this.mainCamera.enabled = false;
			MonoBehaviour.print("switch to map camera");
		}
		else
		{
			this.mainCamera.enabled = true;
			this.mapCamera.enabled = false;
			MonoBehaviour.print("switch to main camera");
		}
	}

	/// <summary>
	/// Sets off, at pos, the first DudeFlare found whose fire flag is false, then stops searching;
	/// if every flare is firing, none is set off and flareTransform stays null. With cam set, the
	/// flare camera follows that flare, taxi control is turned off and the view switches cameras.
	/// </summary>
	public void setOffFlare(Vector3 pos, bool cam)
	{
		object flares = UnityEngine.Object.FindObjectsOfType(typeof(DudeFlare));
		Transform flareTransform = null;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(flares);
		while (enumerator.MoveNext())
		{
			object flare = enumerator.Current;
			if (!RuntimeServices.ToBool(RuntimeServices.GetProperty(flare, "fire")))
			{
				UnityRuntimeServices.Invoke(flare, "setOff", new object[]
				{
					pos
				}, typeof(MonoBehaviour));
				UnityRuntimeServices.Update(enumerator, flare);
				flareTransform = (Transform)RuntimeServices.Coerce(RuntimeServices.GetProperty(flare, "transform"), typeof(Transform));
				UnityRuntimeServices.Update(enumerator, flare);
				break;
			}
		}
		if (cam)
		{
			this.dudeFlare.setup(flareTransform);
			this.taxi.setControl(false);
			this.switchCamera();
		}
	}
}
