/*
 * Checks the rules under the race: where passed opponents, coins, road pieces and items come back,
 * which hits cost a life, how far a kick reaches, how the top list fills and when the power-up
 * warning sounds. Most tests set objects at chosen offsets from the player, run a short wait, and
 * assert the positions or counts that follow.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: recycling of opponents, coins, road and items, what a hit costs, the kick's reach, the top list, the warning beep.</summary>
public class RuleTests : Play
{
	[Fact]
	public void AnOpponentLeftBehindComesBackAheadOfThePreviousOne()
	{
		Race();
		ClearRoad();
		// enemy1 is parked 100 ahead. enemy2, 25 behind, must come back 30 to 200 beyond it,
		// within x ±6.3, and awake.
		Place("enemy1", 0, At("Player").z + 100);
		Bring("enemy2", 3, -25);
		Run("wait 0.02");
		Vector3 back = At("enemy2");
		Assert.InRange(back.z - At("enemy1").z, 30, 200);
		Assert.InRange(back.x, -6.3f, 6.3f);
		Assert.False(Find("enemy2").GetComponent<Move>().isSleep);
		// An opponent only 15 behind is expected to stay behind.
		Bring("enemy4", 3, -15);
		Run("wait 0.02");
		Assert.True(At("enemy4").z < At("Player").z);
	}

	[Fact]
	public void OnlyCoinFiveBringsTheRowBack()
	{
		Race();
		ClearRoad();
		float z0 = At("coin0").z;
		// Moving coin2 behind the player leaves the row alone.
		Place("coin2", At("coin2").x, At("Player").z - 25);
		Run("wait 0.1");
		Assert.Equal(z0, At("coin0").z);
		Assert.True(At("coin2").z < At("Player").z);
		// Passing coin5 moves the row 240 to 251 ahead, with coin2 20 beyond coin0 and coin5 in
		// coin0's lane.
		Place("coin5", At("coin5").x, At("Player").z - 25);
		Run("wait 0.02");
		Assert.InRange(At("coin0").z - At("Player").z, 240, 251);
		Assert.Equal(At("coin0").z + 20, At("coin2").z, 3);
		Assert.Equal(At("coin0").x, At("coin5").x);
	}

	[Fact]
	public void RoadPiecesAreLaidFromZeroAndRecycledAhead()
	{
		Race();
		ClearRoad();
		Assert.Equal(new[] { 0f, 60, 120, 180 }, new[] { At("Road1").z, At("Road2").z, At("Road3").z, At("Road4").z });
		while (At("Player").z < 117) Run("wait 0.05");
		Run("wait 0.02");
		Assert.Equal(240, At("Road1").z);
		Assert.Equal(60, At("Road2").z);
	}

	[Fact]
	public void ItemManagerKeepsOneItemOutAndReplacesItWhenPassed()
	{
		Race();
		ClearRoad();
		GameObject[] items = GameObject.FindGameObjectsWithTag("Item");
		Assert.Single(items);
		Assert.Equal(items[0].GetComponent<Trigger>().BonusType, ItemManager.ItemId);
		Assert.InRange(items[0].transform.position.z - At("Player").z, 150, 220);
		// The item, moved 60 behind and aside, still exists after 0.05 s but is gone within five
		// seconds, and exactly one new item matching ItemId takes its place.
		items[0].transform.position = new Vector3(20, 0, At("Player").z - 60);
		Run("wait 0.05");
		Assert.True(items[0]);
		Run("wait 5");
		Assert.False(items[0]);
		GameObject[] next = GameObject.FindGameObjectsWithTag("Item");
		Assert.Single(next);
		Assert.Equal(next[0].GetComponent<Trigger>().BonusType, ItemManager.ItemId);
	}

	[Fact]
	public void HitsThatCostNoLife()
	{
		Race(2);
		ClearRoad();
		// Hits by enemy1 and enemy4 cost nothing, and enemy0 costs nothing during invisibility.
		// enemy2 costs one of the two lives.
		Bring("enemy1", 0, 3);
		Run("wait 0.1");
		Assert.Equal(2, Player.life);
		Player.powerup_invisible = true;
		Bring("enemy0", 0, 4);
		Run("wait 0.1");
		Assert.Equal(2, Player.life);
		Player.powerup_invisible = false;
		Bring("enemy2", 0, 4);
		Run("wait 0.1");
		Assert.Equal(1, Player.life);
		Bring("enemy4", 0, 4);
		Run("wait 0.1");
		Assert.Equal(1, Player.life);
	}

	[Fact]
	public void TwoOpponentsThatMeetSpinAsideAndComeBack()
	{
		Race();
		ClearRoad();
		// enemy5 and enemy1 are parked 300 ahead in both lanes, so the colliding enemy0 and enemy2
		// are expected back beyond that.
		Place("enemy5", -5, At("Player").z + 300);
		Place("enemy1", 5, At("Player").z + 300);
		Bring("enemy0", 5, 60);
		Bring("enemy2", 5, 62);
		Run("wait 0.1");
		Assert.True(Find("enemy0").GetComponent<Move>().isSleep);
		// rotation.y is a quaternion component, which is non-zero once the car has turned.
		Assert.NotEqual(0, Find("enemy0").transform.rotation.y);
		Run("wait 1");
		Assert.False(Find("enemy0").GetComponent<Move>().isSleep);
		Assert.True(At("enemy0").z > At("Player").z + 300 && At("enemy2").z > At("Player").z + 300);
	}

	[Fact]
	public void AKickReachesOnlyAnAwakeOpponentWithinFour()
	{
		Race();
		ClearRoad();
		// enemy1 is 4.5 aside, beyond a reach of four, and enemy3 is only moved with Place.
		// Neither scores, yet the weapon still shows.
		Bring("enemy1", 4.5f, 0);
		Place("enemy3", -1, At("Player").z + 1);
		int score = Player.getCurScore() - Player.distance;
		Run("key Space 0.05");
		Assert.Equal(score, Player.getCurScore() - Player.distance);
		Assert.True(Find("Weapon").renderer.enabled);
		Assert.Null(Find("addScoreTip(Clone)"));
	}

	[Fact]
	public void TheTopListKeepsTheThreeBestAndTheLastScore()
	{
		// Of four scores, 100 drops out of the three best, topNum stays at three, and lastScore
		// keeps the last one checked, 400.
		foreach (int score in new[] { 300, 500, 100, 400 }) GameConfig.checkTop(score);
		Assert.Equal(new[] { 500, 400, 300 }, new[] { PlayerPrefs.GetInt("top0"), PlayerPrefs.GetInt("top1"), PlayerPrefs.GetInt("top2") });
		Assert.Equal(3, PlayerPrefs.GetInt("topNum"));
		Assert.Equal(400, PlayerPrefs.GetInt("lastScore"));
	}

	[Fact]
	public void ThePowerUpWarningBeepsBetweenTenAndTwelveSeconds()
	{
		AudioSource didi = Find("didiBGM").GetComponent<AudioSource>();
		Race();
		ClearRoad();
		// The power-up starts now, so the beep must be silent at 9.9 s and sound by 10.4 s. With
		// the power-up 12.5 s old, it stays silent.
		Player.powerupTime = Time.time;
		Run("wait 9.9");
		Assert.False(didi.isPlaying);
		Run("wait 0.5");
		Assert.True(didi.isPlaying);
		didi.Stop();
		Player.powerupTime = Time.time - 12.5f;
		Run("wait 0.5");
		Assert.False(didi.isPlaying);
	}

	[Fact]
	public void TheShowroomStopsAtTheFirstAndLastBike()
	{
		Showroom();
		// Prev from the showroom's start is expected to stay at index 1. Showroom(7) is expected
		// to land on 6, with che6 at z 0.
		Run("click SelectCarUI onPrevClick", "wait 0.6");
		Assert.Equal(1, Carshower.selectedIndex);
		Showroom(7);
		Assert.Equal(6, Carshower.selectedIndex);
		Assert.Equal(0, At("che6").z, 3);
	}
}
