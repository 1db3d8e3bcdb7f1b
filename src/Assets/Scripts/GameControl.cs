using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class GameControl : MonoBehaviour
{
	public bool _DEBUG;
	public bool testMode;
	public int round;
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
	public static GameStorage main;
	public static Array options;
	public static bool paused = false;
	public static int cash = 2000;
	public float timeLeft;
	private int drinkPos;
	private Array drinkList;
	public static int drink = 0;
	public static int potential = 0;
	public static Array perkPowers;
	public static bool timeActive = false;
	public int dudesInCar;
	public int dudesCollected;
	public static Array dudes;
	private Array drops;
	public static Array dropLocations;
	public static Array meteors;
	private float meteorTime;
	private int layerMask;
	private SoundFX sfx;
	private Music music;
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
		layerMask = (1 << LayerMask.NameToLayer("Environment")) + (1 << LayerMask.NameToLayer("EnvironmentNoref"));
		object drinkData = null;
		if (main)
		{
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
		SetOptions();
		dudes = new Array("none");
		drops = new Array("none");
		for (int i = 1; i <= 3; i++)
		{
			DudeControl dudeControl = null;
			DropOff dropOff = null;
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
		GameObject[] array = GameObject.FindGameObjectsWithTag("PowerUp");
		GameObject[] array2 = array;
		for (int j = 0; j < array2.Length; j++)
		{
			GameObject original = array2[j];
			for (int k = 2; k <= 4; k++)
			{
				UnityEngine.Object.Instantiate(original);
			}
		}
		array = GameObject.FindGameObjectsWithTag("Drink");
		drinkList = new Array();
		drink = 0;
		object obj = null;
		object item = null;
		for (int l = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", l, RuntimeServices.GetProperty(drinkData, "length"))); l++)
		{
			obj = UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[]
			{
				RuntimeServices.Invoke(drinkData, "Substring", new object[]
				{
					l,
					1
				})
			}, typeof(MonoBehaviour));
			if (RuntimeServices.EqualityOperator(obj, 0))
			{
				if (drinkList.length == 0)
				{
					item = array[0];
				}
				else
				{
					item = UnityEngine.Object.Instantiate(array[0]);
				}
				object obj2 = GameData.drinkPos[l];
				object value = RuntimeServices.GetProperty(item, "transform");
				RuntimeServices.SetProperty(value, "position", obj2);
				UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
				{
					new UnityRuntimeServices.MemberValueTypeChange(item, "transform", value)
				});
				obj2 = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(RuntimeServices.GetProperty(RuntimeServices.GetProperty(item, "transform"), "position"), "y"), 0.6f);
				value = RuntimeServices.GetProperty(item, "transform");
				object value2 = RuntimeServices.GetProperty(value, "position");
				RuntimeServices.SetProperty(value2, "y", obj2);
				UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
				{
					new UnityRuntimeServices.MemberValueTypeChange(value, "position", value2),
					new UnityRuntimeServices.MemberValueTypeChange(item, "transform", value)
				});
				RuntimeServices.SetProperty(item, "name", RuntimeServices.op_Addition("Drink", l));
			}
			else
			{
				drink++;
			}
			drinkList.Push(obj);
		}
		if (_DEBUG)
		{
			rank = 1;
			meteor.enabled = false;
			return;
		}
		meteors = new Array();
		Meteors meteorInstance;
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
		Invoke("newGame", 1f);
		perkPowers = (Array)RuntimeServices.Coerce(GameData.rankPerks[Mathf.Min(this.rank, 12)], typeof(Array));
		if (this._DEBUG)
		{
			this.rank = 12;
			Array array = new Array(new object[]
			{
				GameData.dudePos,
				GameData.dropPos,
				GameData.drinkPos
			});
			Array obj2 = new Array(new object[]
			{
				Color.green,
				Color.red,
				Color.blue
			});
			object item;
			object item2;
			object item3;
			object slice;
			object value;
			object value2;
			for (int i = 0; i <= 2; i++)
			{
				object obj3 = array[i];
				for (int j = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", j, RuntimeServices.GetProperty(obj3, "length"))); j++)
				{
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetTypeOf(RuntimeServices.GetSlice(obj3, string.Empty, new object[]
					{
						j
					})), typeof(Vector3)))
					{
						item = GameObject.CreatePrimitive(PrimitiveType.Sphere);
						UnityEngine.Object.DestroyImmediate((UnityEngine.Object)RuntimeServices.Coerce(RuntimeServices.Invoke(item, "GetComponent", new object[]
						{
							typeof(Collider)
						}), typeof(UnityEngine.Object)));
						item2 = obj2[i];
						item3 = RuntimeServices.GetProperty(item, "renderer");
						slice = RuntimeServices.GetProperty(item3, "material");
						RuntimeServices.SetProperty(slice, "color", item2);
						UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
						{
							new UnityRuntimeServices.MemberValueTypeChange(item3, "material", slice),
							new UnityRuntimeServices.MemberValueTypeChange(item, "renderer", item3)
						});
						value = RuntimeServices.GetSlice(obj3, string.Empty, new object[]
						{
							j
						});
						value2 = RuntimeServices.GetProperty(item, "transform");
						RuntimeServices.SetProperty(value2, "position", value);
						UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
						{
							new UnityRuntimeServices.MemberValueTypeChange(item, "transform", value2)
						});
						slice = RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.GetProperty(RuntimeServices.GetProperty(item, "transform"), "localScale"), 3);
						value2 = RuntimeServices.GetProperty(item, "transform");
						RuntimeServices.SetProperty(value2, "localScale", slice);
						UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
						{
							new UnityRuntimeServices.MemberValueTypeChange(item, "transform", value2)
						});
					}
				}
			}
		}
		if (this.testMode)
		{
			cash = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", GameData.rankLevels[this.rank], 250));
		}
	}

	public void Update()
	{
		if (Time.timeScale > 0)
		{
			if (this.deltaTimeArray.length >= 100)
			{
				this.deltaTimeArray.Shift();
			}
			this.deltaTimeArray.Push(Time.deltaTime / Time.timeScale);
		}
		if (timeActive)
		{
			this.timeLeft -= Time.deltaTime;
			if (this.timeLeft <= 0f)
			{
				this.timeLeft = 0f;
				timeActive = false;
				hud.updateOverlay(6, 5000, true);
			}
		}
		GameControl.potential = 0;
		for (int i = 1; i < ((Array)GameControl.dudes).length; i++)
		{
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(GameControl.dudes[i], "state"), "intaxi"))
			{
				GameControl.potential = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", GameControl.potential, RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(GameControl.dudes[i], "fare"), Mathf.FloorToInt(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(GameControl.dudes[i], "tip"))))));
			}
		}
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
		if (!this.testMode)
		{
			this.round = 0;
		}
		this.dudesInCar = 0;
		for (int i = 1; i < ((Array)GameControl.dudes).length; i++)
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
		int num = Mathf.Clamp(this.round, 1, 3);
		Array array2 = new Array(new object[]
		{
			GameData.dudePos,
			GameData.dropPos
		});
		GameControl.dropLocations = new Array();
		if (this._DEBUG)
		{
			num = 3;
			array2 = new Array(new object[]
			{
				GameData.dudePosDebug,
				GameData.dropPosDebug
			});
		}
		Vector3 a = this.taxi.transform.position;
		int i = 0;
		for (int j = 0; j <= 1; j++)
		{
			Array array3 = new Array();
			object obj = array2[j];
			for (int k = 1; k <= num; k++)
			{
				Array array4 = new Array();
				int l;
				for (l = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", l, RuntimeServices.GetProperty(obj, "length"))); l++)
				{
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetTypeOf(RuntimeServices.GetSlice(obj, string.Empty, new object[]
					{
						l
					})), typeof(string)))
					{
						if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(obj, string.Empty, new object[]
						{
							l
						}), RuntimeServices.op_Addition("END ", this.rank)))
						{
							l = RuntimeServices.UnboxInt32(RuntimeServices.GetProperty(obj, "length"));
						}
					}
					else
					{
						bool flag = true;
						foreach (object current in array3)
						{
							if (RuntimeServices.EqualityOperator(l, current))
							{
								flag = false;
							}
						}
						if (flag)
						{
							array4.Push(l);
						}
					}
				}
				int num2 = Mathf.FloorToInt((float)UnityEngine.Random.Range(0, array4.length));
				array3.Push(array4[num2]);
				object position = RuntimeServices.GetSlice(obj, string.Empty, new object[]
				{
					array4[num2]
				});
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
					int num3 = Mathf.RoundToInt(Vector3.Distance((Vector3)RuntimeServices.GetProperty(RuntimeServices.GetProperty(GameControl.dudes[k], "transform"), "position"), (Vector3)position));
					UnityRuntimeServices.Invoke(GameControl.dudes[k], "setFare", new object[]
					{
						num3,
						position
					}, typeof(MonoBehaviour));
				}
				i = (int)(i + Vector3.Distance((Vector3)position, a));
				a = (Vector3)position;
			}
		}
		this.timeLeft = (float)i * 0.15f - (float)this.round * 20f - (float)this.rank * 20f;
		this.timeLeft = Mathf.Clamp(this.timeLeft, (float)(150 + num * 30), 1200f);
		GameControl.timeActive = true;
		this.PlaySFX("radioCollect", 1f);
		this.hud.updateOverlay(2, 5000, true);
	}

	public void pickupDude(int i)
	{
		this.hud.clearJumpMove();
		this.dudesInCar++;
		this.PlaySFX("pickupDude", 1f);
		this.hud.SetDudeActive(i);
		this.hud.updateOverlay(0, 5000, true);
	}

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

	public void addTip(int tip)
	{
		if (tip == 0)
		{
			return;
		}
		if (this.dudesInCar > 0)
		{
			for (int i = 1; i < ((Array)GameControl.dudes).length; i++)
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
		this.timeLeft += (float)tip;
	}

	public void dudesCheer()
	{
		for (int i = 1; i < ((Array)GameControl.dudes).length; i++)
		{
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(GameControl.dudes[i], "state"), "intaxi"))
			{
				UnityRuntimeServices.Invoke(GameControl.dudes[i], "dudeCheer", new object[0], typeof(MonoBehaviour));
			}
		}
	}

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
			if (this.rank <= 12)
			{
				GameControl.perkPowers = (Array)RuntimeServices.Coerce(GameData.rankPerks[this.rank], typeof(Array));
			}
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
		if (GameControl.main)
		{
			GameControl.main.SaveUser(this.rank, GameControl.cash, this.drinkList, GameControl.options);
		}
	}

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

	public void jumpLand()
	{
		for (int i = 1; i < ((Array)GameControl.dudes).length; i++)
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

	public void CrapQuality()
	{
		QualitySettings.currentLevel = QualityLevel.Fast;
	}

	public void SetOptions()
	{
		if (RuntimeServices.ToBool(GameControl.options[0]) && this.music.GetVolume() == 0f)
		{
			this.music.SetVolume(1);
		}
		else if (!RuntimeServices.ToBool(GameControl.options[0]) && this.music.GetVolume() > 0)
		{
			this.music.SetVolume(0);
		}
		if (!GameControl.paused)
		{
			AudioListener.volume = ((!RuntimeServices.EqualityOperator(GameControl.options[1], true)) ? ((float)0) : ((float)1));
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

	public void PauseGame(bool p)
	{
		bool flag = true;
		GameControl.paused = p;
		if (GameControl.paused || RuntimeServices.ToBool(GameControl.options[1]))
		{
			int volume;
			if (p.Equals(flag))
			{
				volume = 0;
			}
			else
			{
				volume = 1;
			}
			AudioListener.volume = (float)volume;
		}
	}

	public int getLayer()
	{
		return this.layerMask;
	}

	public float GetDelta()
	{
		float num = 0f;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.deltaTimeArray);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			num = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", num, current));
			UnityRuntimeServices.Update(enumerator, current);
		}
		return num / (float)this.deltaTimeArray.length;
	}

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

	public void setOffFlare(Vector3 pos, bool cam)
	{
		object array = UnityEngine.Object.FindObjectsOfType(typeof(DudeFlare));
		Transform transform = null;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(array);
		while (enumerator.MoveNext())
		{
			object obj = enumerator.Current;
			if (!RuntimeServices.ToBool(RuntimeServices.GetProperty(obj, "fire")))
			{
				UnityRuntimeServices.Invoke(obj, "setOff", new object[]
				{
					pos
				}, typeof(MonoBehaviour));
				UnityRuntimeServices.Update(enumerator, obj);
				transform = (Transform)RuntimeServices.Coerce(RuntimeServices.GetProperty(obj, "transform"), typeof(Transform));
				UnityRuntimeServices.Update(enumerator, obj);
				break;
			}
		}
		if (cam)
		{
			this.dudeFlare.setup(transform);
			this.taxi.setControl(false);
			this.switchCamera();
		}
	}
}
