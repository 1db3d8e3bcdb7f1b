/*
 * Checks the start menu and saved data: the fade into the game, the instructions, statistics and
 * options pages, saving rank, cash, drinks and options to PlayerPrefs.txt in the data path, the
 * host check, and the music and effect options. Prefs writes that file before a restart, Saved
 * reads what the game wrote, and a later Play.Start with the same data path reads it back.
 */
using System.IO;
using System.Linq;
using Xunit;
using UnityEngine;

public class MenuTests
{
	static float Fade()
	{
		// First throws when no fade texture was drawn in the last frame.
		return GUI.Drawn.First(r => r.text == "fadeOutTexture").alpha;
	}
	static void Prefs(string lines)
	{
		// Overwrites the whole file, so earlier keys are gone.
		File.WriteAllText(Path.Combine(Engine.DataPath, "PlayerPrefs.txt"), lines);
	}
	static string Saved()
	{
		return File.ReadAllText(Path.Combine(Engine.DataPath, "PlayerPrefs.txt"));
	}

	[Fact]
	public void PlayFadesOutLoadsTheGameWithTheStorageAsMainAndFadesIn()
	{
		Play.Start(1);
		GameStorage storage = Play.Find<GameStorage>();
		Play.Do("click PLAY");
		Play.Frames(25, storage.OnGUI);
		// 25 frames into the fade the alpha is 0.6 to 0.8 and level 1 is still loaded; 27 more
		// frames load level 2, where the same GameStorage object serves as GameControl.main.
		Assert.InRange(Fade(), 0.6f, 0.8f);
		Assert.Equal(1, Application.loadedLevel);
		Play.Do("frames 27");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Same(storage, GameControl.main);
		Play.Do("frames 50");
		Assert.InRange(Fade(), 0.4f, 0.6f);
		Play.Do("frames 50");
		// The fade-in reaches about 0.5 after 50 frames and 0 after 100.
		Assert.Equal(0, Fade());
		Assert.True(Play.Shows("dashboard"));
	}

	[Fact]
	public void InstructionsPagesGoBothWaysAndXCloses()
	{
		Play.Start(1);
		Play.Do("click INSTRUCTIONS", "frames 2");
		Assert.True(Play.Shows("overlayImages[2]"));
		// PLAY is hidden under an overlay
		Play.Do("click PLAY", "frames 60");
		Assert.False(Play.Shows("PLAY"));
		Assert.Equal(0, Fade());
		// forward to the last page, which has only the back arrow
		Play.Do("click BtnArrow", "frames 2", "click BtnArrow", "frames 2", "click BtnArrow", "frames 2");
		Assert.True(Play.Shows("overlayImages[5]"));
		// The last page draws a single arrow, the back one turned 180 degrees.
		Assert.Single(GUI.Drawn, r => r.style == "BtnArrow" && r.rotation == 180);
		Assert.Single(GUI.Drawn, r => r.style == "BtnArrow");
		Play.Do("click BtnArrow", "frames 2");
		Assert.True(Play.Shows("overlayImages[4]"));
		Play.Do("click BtnX", "frames 2");
		Assert.False(Play.Shows("overlayImages[4]"));
		Assert.True(Play.Shows("PLAY") && Play.Shows("INSTRUCTIONS"));
	}

	[Fact]
	public void StatisticsShowRankCashDrinksClosedAreasAndPerks()
	{
		Play.Start(1);
		// drinks holds 23 characters, one per drink, so its five 1s give "5/23"; rank 3 closes 9
		// areas and fills three perk bars to 30, 25 and 20.
		Prefs("rank=3\ncash=4500\ndrinks=10101010100000000000000\n");
		Play.Start(1, data: Engine.DataPath);
		Play.Do("click STATISTICS", "frames 2");
		Assert.True(Play.Shows("3") && Play.Shows("$4500") && Play.Shows("5/23"));
		Assert.Equal(9, GUI.Drawn.Count(r => r.text == "areaClosed"));
		Assert.Equal(new float[] { 30, 25, 20 }, GUI.Drawn.Where(r => r.text == "barRed").Select(r => r.position.width));
		Play.Do("click BtnX", "frames 2");
		Assert.False(Play.Shows("overlayImages[0]"));
		// the top rank: every area open, every perk full
		Prefs("rank=12\n");
		Play.Start(1, data: Engine.DataPath);
		Play.Do("click STATISTICS", "frames 2");
		Assert.Equal(0, GUI.Drawn.Count(r => r.text == "areaClosed"));
		// Rank 12 opens every area and fills all five bars to 50.
		Assert.Equal(new float[] { 50, 50, 50, 50, 50 }, GUI.Drawn.Where(r => r.text == "barRed").Select(r => r.position.width));
		// above it the perks stay full and X still closes
		Prefs("rank=13\n");
		Play.Start(1, data: Engine.DataPath);
		Play.Do("click STATISTICS", "frames 2");
		Assert.Equal(5, GUI.Drawn.Count(r => r.text == "barRed"));
		Play.Do("click BtnX", "frames 2");
		Assert.True(Play.Shows("PLAY"));
	}

	[Fact]
	public void OptionsAreSavedByXAndReadAtTheNextStart()
	{
		Play.Start(1);
		Play.Do("click OPTIONS", "frames 2", "click MUSIC", "frames 1", "click HIGH QUALITY", "frames 2");
		Assert.Contains(GUI.Drawn, r => r.text == "MUSIC" && r.kind == "toggle off");
		Assert.Contains(GUI.Drawn, r => r.text == "SOUND FX" && r.kind == "toggle on");
		// Nothing is written until X closes the page.
		Assert.False(File.Exists(Path.Combine(Engine.DataPath, "PlayerPrefs.txt")));
		Play.Do("click BtnX", "frames 2");
		// The order is MUSIC, SOUND FX, HIGH QUALITY, so turning off music and high quality saves
		// 010.
		Assert.Contains("options=010", Saved());
		Play.Start(1, data: Engine.DataPath);
		Play.Do("click OPTIONS", "frames 2");
		Assert.Contains(GUI.Drawn, r => r.text == "MUSIC" && r.kind == "toggle off");
		Assert.Contains(GUI.Drawn, r => r.text == "HIGH QUALITY" && r.kind == "toggle off");
		// without X the change is not saved
		Play.Do("click SOUND FX", "frames 2");
		Play.Start(1, data: Engine.DataPath);
		// The SOUND FX click without X is lost: the options read at start are still false, true,
		// false.
		Assert.Equal(new object[] { false, true, false }, GameStorage.options.Cast<object>());
	}

	[Fact]
	public void TheGameSavesRankCashAndDrinksAndTheNextStartReadsThem()
	{
		Play.Game();
		Play.Do("key return", "frames 50", "goto Dude1", "frames 5", "key return", "frames 100", "goto Drop1", "frames 5");
		Assert.True(GameControl.cash > 1000);
		Assert.Contains("cash=" + GameControl.cash, Saved());
		Assert.Contains("rank=1", Saved());
		// 23 zeros mean no drinks collected.
		Assert.Contains("drinks=00000000000000000000000", Saved());
		int cash = GameControl.cash;
		Play.Start(1, data: Engine.DataPath);
		Play.Do("click STATISTICS", "frames 2");
		Assert.True(Play.Shows("$" + cash) && Play.Shows("0/23"));
		Play.Do("click BtnX", "frames 1", "click PLAY", "frames 60");
		Assert.Equal(cash, GameControl.cash);
	}

	[Fact]
	public void SiteLockJumpsOnlyForAHostOffTheWhitelist()
	{
		Play.Start(1);
		Assert.False(Play.Printed("OpenURL"));
		Engine.AbsoluteURL = "http://example.org/game/";
		Engine.Load(1);
		// A host off the list prints an OpenURL line and leaves cash at its starting 1000.
		Assert.True(Play.Printed("OpenURL http://ralsalor.com/"));
		Assert.Equal(1000, GameStorage.cash);
		foreach (string url in new string[] { "http://www.ralsalor.com/taxi/", "https://dimerocker.com/games/taxi.unity3d" })
		{
			// The log is cleared for each URL so an earlier OpenURL line does not count.
			Engine.Log.Clear();
			Engine.AbsoluteURL = url;
			Engine.Load(1);
			Assert.False(Play.Printed("OpenURL"));
		}
	}

	[Fact]
	public void MusicAndSoundEffectsFollowTheOptions()
	{
		Play.Game();
		Assert.True(Play.Printed("sound ElectrofunkCabbie volume 1.00"));
		// 010 turns music off and keeps effects; 100 later keeps music and silences effects, while
		// "dude active" shows the pickup still happened.
		Prefs("options=010\n");
		Play.Start(1, data: Engine.DataPath);
		Play.Do("click PLAY", "frames 300", "key return", "frames 50", "goto Dude1", "frames 5");
		Assert.Equal(0, Play.Find<Music>().GetVolume());
		Assert.False(Play.Printed("sound ElectrofunkCabbie"));
		Assert.True(Play.Printed("sound pickupDude"));
		Prefs("options=100\n");
		Play.Start(1, data: Engine.DataPath);
		Play.Do("click PLAY", "frames 300", "key return", "frames 50", "goto Dude1", "frames 5");
		Assert.True(Play.Printed("dude active"));
		Assert.False(Play.Printed("sound radioCollect") || Play.Printed("sound pickupDude"));
		// a missing music file
		File.Delete(Path.Combine(Engine.DataPath, "ElectrofunkCabbie.ogg"));
		Play.Start(1, data: Engine.DataPath);
		Play.Do("click PLAY", "frames 60");
		Assert.True(Play.Printed("Ogg vorbis download failed"));
		// a game scene without the music object
		Play.Start(1, data: Engine.DataPath);
		// Scene 2 is rebuilt without its Music object; the game must run with no exception and
		// reach the second overlay.
		Engine.AddScene(2, () => { Scenes.Game(); Object.Destroy(GameObject.Find("Music")); });
		Play.Do("click PLAY", "frames 300");
		Assert.False(Play.Printed("Exception"));
		Assert.True(Play.Shows("overlayImages[2]"));
	}
}
