/*
 * Checks the round cycle: setup from GameData, the countdown, pickup and tip decay, dropoff
 * payment, ranking by cash, and time-out. Game enters play through Play.Game and leaves the first
 * round's overlay showing. Dude and Fare read the UnityScript objects, with fare looked up
 * dynamically through the Boo runtime. Placed walks a GameData list in which places are grouped by
 * rank and ended by "END n" strings.
 */
using Xunit;
using UnityEngine;
using Boo.Lang.Runtime;
using Array = UnityScript.Lang.Array;

public class RoundTests
{
	GameControl game;

	void Game()
	{
		Play.Game();
		game = Play.Find<GameControl>();
	}
	static DudeControl Dude(int i)
	{
		return (DudeControl)GameControl.dudes[i];
	}
	static int Fare(int i)
	{
		return (int)RuntimeServices.GetProperty(Dude(i), "fare");
	}
	// P (x and z) is one of LIST's places open at RANK, before "END rank"
	static bool Placed(Array list, Vector3 p, int rank)
	{
		// Only x and z are compared, within 0.01. For rank 2 a place counts if it comes before
		// "END 2", which includes the places rank 1 opened.
		foreach (object o in list)
		{
			if (o.Equals("END " + rank))
				return false;
			if (o is Vector3 && Mathf.Abs(((Vector3)o).x - p.x) < 0.01f && Mathf.Abs(((Vector3)o).z - p.z) < 0.01f)
				return true;
		}
		return false;
	}

	[Fact]
	public void NewGameSetsUpARoundFromGameDataThatCountsDown()
	{
		Game();
		Assert.True(Play.Shows("overlayImages[2]"));
		Assert.Equal(1, game.round);
		Vector3 dude = Dude(1).transform.position, drop = GameObject.Find("Drop1").transform.position;
		Assert.Equal("waiting", Dude(1).state);
		Assert.Equal("limbo", Dude(2).state);
		Assert.True(Placed(GameData.dudePos, dude, 1) && Placed(GameData.dropPos, drop, 1));
		// The fare is the rounded straight-line distance from the dude to its drop.
		Assert.Equal(Mathf.RoundToInt(Vector3.Distance(dude, drop)), Fare(1));
		Assert.Equal(180f, game.timeLeft);
		Play.Do("frames 50");
		// The clock holds while the overlay is up. After Return, 51 frames take one second off it.
		Assert.Equal(180f, game.timeLeft);
		Play.Do("key return", "frames 51");
		Assert.False(Play.Shows("overlayImages[2]"));
		Assert.InRange(game.timeLeft, 178.99f, 179.01f);
	}

	[Fact]
	public void LaterRoundsPlaceThreeApartWithinTheRankAndClampTheTimer()
	{
		Game();
		// setupRound moves round 4 on to 5 and places three passengers from rank 2's places.
		game.round = 4;
		game.rank = 2;
		game.setupRound();
		Assert.Equal(5, game.round);
		Assert.Equal(240f, game.timeLeft); // a short route: the floor, 150 + 30 a passenger
		for (int i = 1; i <= 3; i++)
		{
			Assert.Equal("waiting", Dude(i).state);
			Assert.True(Placed(GameData.dudePos, Dude(i).transform.position, 2));
			Assert.True(Placed(GameData.dropPos, (Vector3)GameControl.dropLocations[i - 1], 2));
			// i % 3 + 1 pairs 1 with 2, 2 with 3 and 3 with 1, so all three spots differ.
			Assert.NotEqual(Dude(i).transform.position, Dude(i % 3 + 1).transform.position);
		}
	}

	[Fact]
	public void PickingUpSeatsTheDudeAndItsTipShrinks()
	{
		Game();
		Play.Do("key return", "frames 5", "goto Dude1", "frames 2");
		Assert.True(Play.Shows("overlayImages[0]"));
		Assert.Equal("intaxi", Dude(1).state);
		Assert.Same(Play.Find<Taxi>().transform, Dude(1).transform.parent);
		int potential = GameControl.potential;
		// The tip starts at about twice the fare, allowing one under for rounding, and 101 frames
		// take 10 off it.
		Assert.InRange(potential, 2 * Fare(1) - 1, 2 * Fare(1));
		Play.Do("key return", "frames 101");
		Assert.Equal(potential - 10, GameControl.potential);
		Assert.True(Play.Shows("$" + GameControl.potential));
	}

	[Fact]
	public void TheTipShrinksToNothingButNoFurther()
	{
		Game();
		// A fare of 10 keeps the tip small, so it reaches its floor within the frames run.
		Dude(1).setFare(10, (Vector3)GameControl.dropLocations[0]);
		Play.Do("key return", "frames 200", "goto Dude1", "frames 2", "key return", "frames 150");
		int potential = GameControl.potential;
		Play.Do("frames 100");
		Assert.Equal(potential, GameControl.potential);
		Assert.InRange(potential, 9, 10); // its last step may take it a hair under 0
	}

	[Fact]
	public void DroppingOffPaysFareAndTipThenTheNextRoundStarts()
	{
		Game();
		Play.Do("key return", "frames 5", "goto Drop1", "frames 2");
		// A drop with an empty cab pays nothing, and the new game's 1000 stays.
		Assert.Equal(1000, GameControl.cash);
		Play.Do("goto Dude1", "frames 2", "key return", "frames 50", "goto Drop1", "frames 2");
		int tip = Mathf.FloorToInt((float)RuntimeServices.GetProperty(Dude(1), "tip"));
		Assert.True(Play.Shows("overlayImages[1]") && Play.Shows("$" + Fare(1)) && Play.Shows("$" + tip));
		Assert.Equal("dropped", Dude(1).state);
		Assert.Equal(1000 + Fare(1) + tip, GameControl.cash);
		Assert.Equal(1, game.rank);
		Play.Do("key return", "frames 260");
		Assert.True(Play.Shows("overlayImages[2]"));
		Assert.Equal(2, game.round);
		Assert.Equal("waiting", Dude(2).state);
	}

	[Fact]
	public void CashAtARankLevelRanksUpAndBelowItRanksDown()
	{
		Game();
		int level = (int)GameData.rankLevels[2];
		Play.Do("key return", "frames 5", "goto Dude1", "frames 2", "key return", "frames 5");
		// This cash puts the drop's total below rankLevels[2], so the rank stays 1.
		GameControl.cash = level - 1 - GameControl.potential;
		Play.Do("goto Drop1", "frames 2", "key return", "frames 2");
		Assert.Equal(1, game.rank);
		GameControl.cash = level - 1;
		// One more reaches exactly the level: rank 2, with 40 power for perk 1 and the rank-up
		// overlay.
		game.updateCash(1, 0);
		Assert.Equal(2, game.rank);
		Assert.Equal(40, (int)GameControl.perkPowers[1]);
		Play.Do("frames 2");
		Assert.True(Play.Shows("overlayImages[7]") && Play.Shows("overlayRanks[0]"));
		Play.Do("key return", "frames 2");
		game.updateCash(-1, 0);
		Assert.Equal(1, game.rank);
		Assert.Equal(0, (int)GameControl.perkPowers[1]);
		Play.Do("frames 2");
		Assert.True(Play.Shows("overlayImages[7]") && Play.Shows("overlayRanks[1]"));
		// Cash stops at 0, and rank 1 is the floor.
		game.updateCash(-level, 0);
		Assert.Equal(0, GameControl.cash);
		Assert.Equal(1, game.rank);
	}

	[Fact]
	public void TimeOutTakesTwoThousandToPlayAgain()
	{
		Game();
		Play.Do("key return", "frames 5", "goto Dude1", "frames 2", "key return", "frames 2");
		GameControl.cash = 2500;
		game.timeLeft = 0.1f;
		Play.Do("frames 10", "key return", "frames 2");
		// The time-out overlay asks $2000, so PLAY AGAIN leaves 2500 - 2000 = 500, empties the cab
		// and restarts at round 1.
		Assert.True(Play.Shows("overlayImages[6]") && Play.Shows("$2000"));
		Assert.False(GameControl.timeActive);
		Play.Do("click PLAY AGAIN", "frames 1");
		Assert.Equal(500, GameControl.cash);
		Assert.Equal(0, game.dudesInCar);
		Assert.Null(Dude(1).transform.parent);
		Play.Do("frames 150");
		Assert.True(Play.Shows("overlayImages[2]"));
		Assert.Equal(1, game.round);
		Assert.Equal("waiting", Dude(1).state);
	}
}
