/*
 * Drives the race scene through scripted steps and checks what the rider, the opponents, the
 * coins, the items and the menus show afterwards. Each test starts a race with Race or Race(2),
 * mostly clears the road, then alternates Run commands such as "wait", "key" and "click" with
 * assertions. Every assertion reads the state left by the Run just before it, so moving a Run
 * changes what the test sees.
 */
using UnityEngine;
using Xunit;

/// <summary>Scene 2: the race, as the host builds it.</summary>
public class RaceTests : Play
{
	[Fact]
	public void RidingGrowsDistanceTimeAndScoreAndTheKeysSpeedUpAndSteer()
	{
		Race();
		ClearRoad();
		Run("wait 2");
		// After two seconds the rider must have moved, and the score is asserted to be no lower
		// than the distance.
		Assert.True(Player.distance > 0 && Player.time > 1.5 && Player.getCurScore() >= Player.distance);
		Run("key UpArrow 12");
		// Twelve seconds of UpArrow are expected to bring ratio to exactly 3, to three decimals.
		Assert.Equal(3, Player.ratio, 3);
		Run("key LeftArrow 0.25");
		// A quarter second of LeftArrow carries the player past -0.5. The half second of
		// RightArrow after it must then carry the player back across zero.
		Assert.True(At("Player").x < -0.5);
		Run("key RightArrow 0.5");
		Assert.True(At("Player").x > 0);
		Assert.Equal(1, Player.life);
	}

	[Fact]
	public void CrashIntoACarCostsALifeAndPlayGoesOnAfterTwoSeconds()
	{
		// Race(2) starts with two lives, so the crash leaves one and play goes on instead of
		// ending.
		Race(2);
		ClearRoad();
		Bring("enemy0", 0, 4);
		Run("wait 0.1");
		Assert.Equal(1, Player.life);
		Assert.True(Player.isSleep && Pause.isEnabled);
		// The player's z is recorded right after the hit to show that the player stays put while
		// asleep.
		float z = At("Player").z;
		Run("wait 1.5");
		Assert.Equal(z, At("Player").z);
		Run("wait 1");
		// At 2.6 seconds after the crash the player is awake and no longer invincible.
		Assert.False(Player.isSleep || Player.invincible);
		Run("wait 1");
		// A second later the player must be more than 10 units further on, back in the normal
		// state.
		Assert.True(At("Player").z > z + 10);
		Assert.Equal(Constant.State_Normal, Player.gameState);
	}

	[Fact]
	public void TheLastLifeEndsInGameOverWithTheScoreInTheTopList()
	{
		// With the single life of Race(), a crash after two seconds of riding ends the game with a
		// positive score.
		Race();
		ClearRoad();
		Run("wait 2");
		Bring("enemy0", 0, 4);
		Run("wait 3");
		Assert.Equal(Constant.State_Gameover, Player.gameState);
		Assert.True(Find("gameOverPanel").active);
		int score = Player.getCurScore();
		Assert.True(score > 0);
		Assert.Equal(score, PlayerPrefs.GetInt("top0"));
		Assert.Equal(score, PlayerPrefs.GetInt("lastScore"));
	}

	[Fact]
	public void ThePoliceCatchesASlowPlayer()
	{
		Race(2);
		ClearRoad();
		// Fifteen seconds without UpArrow let the police catch the player. That costs one of two
		// lives and puts the police car to sleep.
		Run("wait 15");
		Assert.Equal(1, Player.life);
		Assert.True(Find("Police").GetComponent<Move>().isSleep);
	}

	[Fact]
	public void ARailHitCostsALife()
	{
		Race(2);
		ClearRoad();
		// Two seconds of LeftArrow steer into the rail. Three seconds later the player is expected
		// back at x 0.
		Run("key LeftArrow 2");
		Assert.Equal(1, Player.life);
		Run("wait 3");
		Assert.Equal(0, At("Player").x);
	}

	[Fact]
	public void CoinsAreCountedASecondAfterPickupAndTheRowComesBack()
	{
		Race();
		ClearRoad();
		// The player is put in coin0's lane at its own z, then rides in 0.05 s steps until it is
		// within 3 of the coin.
		Place("Player", At("coin0").x, At("Player").z);
		float coinZ = At("coin0").z;
		while (At("Player").z + 3 < coinZ) Run("wait 0.05");
		Run("wait 0.1");
		// The pickup is not counted at once. After about a second it is, and after 2.5 seconds all
		// six coins of the row are counted and the label reads x6.
		Assert.Equal(0, Player.coins);
		Run("wait 1");
		Assert.True(Player.coins >= 1);
		Run("wait 1.5");
		Assert.Equal(6, Player.coins);
		Assert.True(At("coin0").z > At("Player").z + 100);
		Assert.Equal("x6", Find("coin_label").guiText.text);
	}

	[Fact]
	public void AnItemGivesItsPowerUpAndItsIcon()
	{
		Race();
		ClearRoad();
		// BonusType 1 is expected to give invisibility and 2 the magnet.
		GameObject item = GameObject.FindGameObjectWithTag("Item");
		int type = item.GetComponent<Trigger>().BonusType;
		Place("Player", At(item.name).x, At("Player").z);
		Run("wait 8");
		Assert.Equal(type == 1, Player.powerup_invisible);
		Assert.Equal(type == 2, Player.powerup_magnet);
		Assert.True(Find("itemIcon" + type).active);
		// Unity's bool conversion is false for a destroyed object, so this checks that the picked
		// item is gone. A new item id is set and exactly one item is out again.
		Assert.False(item);
		Assert.NotEqual(0, ItemManager.ItemId);
		Assert.Single(GameObject.FindGameObjectsWithTag("Item"));
	}

	[Fact]
	public void AKickKnocksTheOpponentBesideThePlayerAwayAndScores()
	{
		Race();
		ClearRoad();
		// enemy1 is beside the player and enemy3 is further off. The score without distance is
		// kept so the kick's 100 can be checked on its own.
		Bring("enemy1", 2, 1);
		Bring("enemy3", -3, 3.5f);
		int score = Player.getCurScore() - Player.distance;
		Run("key Space 0.05");
		Assert.True(Find("Weapon").renderer.enabled);
		Assert.Equal(score + 100, Player.getCurScore() - Player.distance);
		Assert.NotNull(Find("addScoreTip(Clone)"));
		float x = At("enemy1").x, x3 = At("enemy3").x;
		Run("wait 0.3");
		Assert.True(At("enemy1").x > x + 5);
		// Only enemy1 is knocked more than 5 sideways within 0.3 s. enemy3 stays put, and the
		// weapon is hidden again.
		Assert.Equal(x3, At("enemy3").x);
		Assert.False(Find("Weapon").renderer.enabled);
	}

	[Fact]
	public void PauseByButtonOrEscapeAndResume()
	{
		Race();
		ClearRoad();
		// Each click is followed by a wait so the state is read after the handler has taken
		// effect.
		Run("click MainGameUI onPauseClick", "wait 0.5");
		Assert.Equal(Constant.State_Pause, Player.gameState);
		Assert.True(Find("pausePanel").active);
		float z = At("Player").z;
		Run("wait 1");
		Assert.Equal(z, At("Player").z);
		Run("click MainGameUI onResumeClick", "wait 0.5");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		// Escape toggles the pause just as the buttons do.
		Run("key Escape 0.1");
		Assert.Equal(Constant.State_Pause, Player.gameState);
		Run("wait 0.5", "key Escape 0.1", "wait 0.5");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		z = At("Player").z;
		Run("wait 0.5");
		Assert.True(At("Player").z > z);
	}

	[Fact]
	public void AgainSelectAndMainFromGameOver()
	{
		Race();
		// A kick scores before the crash, so the check after Again shows the new run's score as
		// distance plus ten per coin, without the kick's bonus.
		Bring("enemy1", 2, 1);
		Run("key Space 0.05");
		Bring("enemy0", 0, 4);
		Run("wait 3", "click MainGameUI onAgainClick", "wait 5");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.Equal(1, Player.life);
		Assert.Equal(Player.distance + 10 * Player.coins, Player.getCurScore());
		Assert.Null(Find("gameOverPanel"));
		Bring("enemy0", 0, 4);
		Run("wait 3", "click MainGameUI onSelectClick", "wait 1");
		Assert.Equal(0, Engine.Level);
		Assert.NotNull(Find("SelectCarUI"));
		// Restart and Race begin a fresh run to try the Main button.
		Restart();
		Race();
		Bring("enemy0", 0, 4);
		Run("wait 3", "click MainGameUI onMainClick", "wait 1");
		Assert.Equal(0, Engine.Level);
		Assert.True(Find("welcomePanel").active);
		Assert.Null(Find("SelectCarUI"));
		AudioSource music = Find("startBGM").GetComponent<AudioSource>();
		Assert.False(music.isPlaying);
		// The start music is expected only after about 1.5 s of real time, hence a thread sleep
		// rather than a game wait.
		System.Threading.Thread.Sleep(1500);
		Run("wait 0.1");
		Assert.True(music.isPlaying);
	}
}
