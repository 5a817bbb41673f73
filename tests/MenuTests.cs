/*
 * Each test starts from a fresh scene 0, because the Play base constructor restarts the game. It
 * drives the game through Shell commands such as click, wait, swipe and button. It then checks the
 * live objects, PlayerPrefs, the prefs file, printed lines and the game's static fields. The waits
 * after clicks let panel transitions and camera moves finish before the asserts read their
 * results.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Scene 0: the start menu, the rank list and the showroom, as the host builds them.</summary>
public class MenuTests : Play
{
	[Fact]
	public void StartMenuOpensWithMusicBannerAndCarTable()
	{
		Assert.True(Find("welcomePanel").active);
		Assert.True(Find("startBGM").GetComponent<AudioSource>().isPlaying);
		Assert.True(Printed("ad: ShowBannerAdCs 6"));
		// The seeded car table uses the same field order as the XML attributes checked below:
		// carName, life, aSpeed, maxSpeed, control, price and unLock, joined by pipes.
		Assert.Equal("car2|2|2|2|2|1250|0", PlayerPrefs.GetString("CarModel2"));
		// The prefs file stores one key and its value per line, separated by a tab, and it is
		// written at start without any save call from the test.
		Assert.Contains("CarModel6\tcar6|3|4|4|3|7500|0", File.ReadAllLines(Path.Combine(save, "prefs.txt")));
	}

	[Fact]
	public void RankListShowsSavedTopScoresAndLastScoreThenGoesBack()
	{
		PlayerPrefs.SetInt("topNum", 2);
		PlayerPrefs.SetInt("top0", 500);
		PlayerPrefs.SetInt("top1", 300);
		PlayerPrefs.SetInt("lastScore", 300);
		// The half-second wait lets the rank panel finish opening before its labels are read.
		Run("click StartUI onScoreClick", "wait 0.5");
		Assert.True(Find("rankPanel").active);
		// With topNum at 2, only top1 and top2 are filled and top3 stays empty. The lastScore
		// label shows the saved lastScore.
		Assert.Equal(new[] { "500", "300", "", "300" }, new[] { Find("top1").guiText.text, Find("top2").guiText.text, Find("top3").guiText.text, Find("lastScore").guiText.text });
		Run("click StartUI onRankBackClick", "wait 0.5");
		// Find only returns active, undestroyed objects, so null shows the rank panel was removed
		// and not just hidden.
		Assert.Null(Find("rankPanel"));
		Assert.True(Find("welcomePanel").active);
	}

	[Fact]
	public void ShowroomOpensAtBikeOneAndStepsThroughStatsPriceAndLock()
	{
		Showroom();
		Assert.Equal(1, Carshower.selectedIndex);
		Assert.Equal("OWNED", Find("Price_label").guiText.text);
		// Stat bars are read through the label's x scale, not through its text.
		Assert.Equal(100, Find("ACC_label").transform.localScale.x);
		Assert.Null(Find("lock1"));
		Run("click SelectCarUI onNextClick", "wait 0.6");
		Assert.Equal(2, Carshower.selectedIndex);
		// Point1 is gone and Point2 is active, so the page marker follows the selection.
		Assert.Null(Find("Point1"));
		Assert.True(Find("Point2").active);
		Assert.Equal("COIN: 1250", Find("Price_label").guiText.text);
		Assert.Equal(200, Find("SPD_label").transform.localScale.x);
		Assert.True(Find("lock2").active);
		Assert.Equal(1, Find("LockMC").guiTexture.color.a);
		// The selected bike is moved to z 0; the third argument compares to three decimal places.
		Assert.Equal(0, At("che2").z, 3);
		Run("click SelectCarUI onPrevClick", "wait 0.6");
		Assert.Equal("OWNED", Find("Price_label").guiText.text);
		Assert.Equal(0, At("che1").z, 3);
	}

	[Fact]
	public void SwipesStepTheShowroom()
	{
		Showroom();
		Run("swipe -150", "wait 0.6");
		Assert.Equal(2, Carshower.selectedIndex);
		Run("swipe 150", "wait 0.6");
		Assert.Equal(1, Carshower.selectedIndex);
	}

	[Fact]
	public void NextToBikeFourPutsItInFront()
	{
		Showroom(4);
		Assert.Equal(4, Carshower.selectedIndex);
		Assert.Equal(0, At("che4").z, 3);
		// After stepping to bike four, the one before it sits 5 units further along z.
		Assert.Equal(5, At("che3").z, 3);
	}

	[Fact]
	public void BuyingUnlocksAndKeepsTheBikeOnlyWithEnoughCoins()
	{
		PlayerPrefs.SetInt("coins", 2000);
		Showroom(3);
		// Bike three cannot be bought here, so coins and lock stay unchanged.
		Run("click SelectCarUI onBuyClick", "wait 0.6");
		Assert.Equal(2000, PlayerPrefs.GetInt("coins"));
		Assert.False(AssetsManager.carIsUnlocked(3));
		Run("click SelectCarUI onPrevClick", "wait 0.6", "click SelectCarUI onBuyClick", "wait 0.6");
		// Bike two costs 1250 in the car table, so 2000 - 1250 leaves 750.
		Assert.Equal(750, PlayerPrefs.GetInt("coins"));
		Assert.Equal("OWNED", Find("Price_label").guiText.text);
		Assert.True(Find("Play_Button").active);
		// Restart resets statics and rebuilds scene 0 but keeps the save folder, so the unlock and
		// the coins must come back from disk.
		Restart();
		Assert.True(AssetsManager.carIsUnlocked(2));
		Assert.Equal(750, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void BackReturnsToTheStartMenu()
	{
		Showroom();
		Run("click SelectCarUI onBackClick", "wait 0.5");
		Assert.True(Find("welcomePanel").active);
		Assert.Null(Find("anchor2"));
	}

	[Fact]
	public void PlayLoadsTheRaceWithTheChosenBikeAndCountsDown()
	{
		Race(2);
		Assert.Equal(2, Engine.Level);
		Assert.Equal("car2", Player.carData.carName);
		// Bike two's life field is 2, and the race copies it into Player.life.
		Assert.Equal(2, Player.life);
		Assert.Equal(Find("Player").transform, Find("motoModel2").transform.parent);
		Assert.Null(Find("motoModel1"));
		Restart();
		// A fresh restart is needed so the default race runs with bike one rather than the bike
		// bought above.
		Race();
		Assert.Equal(Constant.State_Normal, Player.gameState);
		float z = At("Player").z;
		Run("wait 0.5");
		Assert.True(At("Player").z > z);
	}

	[Fact]
	public void CountdownShowsThreeTwoOneGoBeforePlay()
	{
		// The short final wait lets the race scene load while the countdown is still showing its
		// first label.
		Run("click StartUI onPlayClick", "wait 0.5", "click SelectCarUI onPlayClick", "wait 0.1");
		Assert.Equal(2, Engine.Level);
		Assert.True(Find("readyPanel").active);
		Assert.NotNull(Find("label3"));
		Assert.Equal(Constant.State_Ready, Player.gameState);
		// Three seconds later the countdown has reached GO but play has not yet begun; one more
		// second ends the ready state.
		Run("wait 3");
		Assert.NotNull(Find("labelGO"));
		Run("wait 1");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.Null(Find("readyPanel"));
	}

	[Fact]
	public void ExitAsksCancelClosesExitQuits()
	{
		Run("click StartUI showConfirmExit");
		Assert.True(Find("exitConfirmPanel").active);
		Run("click StartUI onCancelBtnClick");
		Assert.Null(Find("exitConfirmPanel"));
		// Cancel only closes the confirm panel, and the game keeps running.
		Assert.False(Engine.quit);
		Run("click StartUI showConfirmExit", "click StartUI onExitClick");
		// Exiting closes the banner ad before quitting.
		Assert.True(Printed("ad: CloseBannerAdCs"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void QuitButtonQuits()
	{
		// Pressing Help is checked first so the test shows that only Quit ends the game.
		Run("button Help");
		Assert.False(Engine.quit);
		Run("button Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ConsolePrintWritesTheDebugText()
	{
		Console.print("hello");
		Assert.Equal("hello", Find("Debug").guiText.text);
	}

	[Fact]
	public void AssetsManagerReadsConfigUnlocksACarAndAppendsATopScore()
	{
		string data = Path.Combine(save, "data");
		Directory.CreateDirectory(Path.Combine(data, "StreamingAssets"));
		// The shipped config is copied into a temporary data folder named by GAME_DATA_PATH, so
		// the writes below land in the copy.
		File.Copy(Path.Combine(Application.dataPath, "StreamingAssets", "Config.xml"), Path.Combine(data, "StreamingAssets", "Config.xml"));
		System.Environment.SetEnvironmentVariable("GAME_DATA_PATH", data);
		try
		{
			Assert.True(AssetsManager.loadXML());
			Assert.False(AssetsManager.loadXML());
			Assert.True(AssetsManager.carIsUnlocked(1));
			Assert.False(AssetsManager.carIsUnlocked(2));
			Assert.Equal("7500", ((CarModel)AssetsManager.carData[6]).price);
			AssetsManager.unlockCar(2);
			AssetsManager.checkTop(900);
			string written = File.ReadAllText(Path.Combine(data, "StreamingAssets", "Config.xml"));
			// unlockCar writes unLock="1" for car2 into the copied file, and checkTop adds a Top
			// entry.
			Assert.Contains("carName=\"car2\" life=\"2\" aSpeed=\"2\" maxSpeed=\"2\" control=\"2\" price=\"1250\" unLock=\"1\"", written);
			Assert.Contains("<Top score=\"900\" />", written);
			Race();
			// Emptying carData and feeding the written text through setXML proves the saved XML
			// parses back into the same table.
			AssetsManager.carData = new UnityScript.Lang.Array();
			AssetsManager.setXML(new TextAsset { text = written });
			Assert.Equal("7500", ((CarModel)AssetsManager.carData[6]).price);
			// On the Android platform, checkTop writes Config.xml into the save folder instead.
			System.Environment.SetEnvironmentVariable("GAME_PLATFORM", "Android");
			AssetsManager.checkTop(700);
			Assert.Contains("<Top score=\"700\" />", File.ReadAllText(Path.Combine(save, "Config.xml")));
		}
		finally
		{
			// Both variables are cleared in finally, so a failed assert cannot leak them into
			// later tests.
			System.Environment.SetEnvironmentVariable("GAME_DATA_PATH", null);
			System.Environment.SetEnvironmentVariable("GAME_PLATFORM", null);
		}
	}
}
