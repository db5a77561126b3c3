/*
 * Checks the rules behind the gameplay tests one at a time: config parsing and fallbacks, ad and
 * rating actions, prices, unlocks, cash bands, task targets, timers, damage and health limits.
 * Config edits a copy of the bundled allcommon.xml. A "set gameConfigs" command points the game at
 * that copy before the first wait, so the edited file is the one loaded. Several tests call game
 * methods directly, and one reaches a private method by reflection, to hit each branch without
 * playing up to it. Level tests reuse JobTests.StartLevel to get into a level.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
	/// The local config with some text replaced, as a file:// URL.
	static string Config(params string[] replace)
	{
		// Reads the config bundled next to the test binary.
		string xml = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "allcommon.xml"));
		// Arguments are old/new pairs applied in order, so a later pair sees the result of earlier
		// ones.
		for (int i = 0; i < replace.Length; i += 2) xml = xml.Replace(replace[i], replace[i + 1]);
		// Every call writes to the same temp path, so each call replaces the file written by the
		// one before.
		string path = Path.Combine(Path.GetTempPath(), "angryshark-config.xml");
		File.WriteAllText(path, xml);
		return "file://" + path;
	}

	[Fact]
	public void ConfigTokensFillThePagesActions()
	{
		using Game game = new Game();
		// The German culture uses a decimal comma, so loading under it checks that 1.3 and the
		// level lists still parse the same. The culture is reset right after the load.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		// The edits add letters and a trailing separator to the level lists; the arrays asserted
		// below are what must come out of them.
		game.Run("set gameConfigs xmlPaths3 " + Config("st=\"1_4_123\"", "st=\"1_45a_23v\"", "InThisLevels=\"1_7\"", "InThisLevels=\"1_7_\""), "wait 0.5");
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Assert.Equal(new[] { 1, 7 }, gameConfigs.RateLevels_ex);
		Assert.Equal(new[] { 1, 4 }, gameConfigs.ShareLevels_ex);
		Assert.Equal(1.3f, gameConfigs.LcAdDelay);
		Assert.Empty(gameConfigs.MENUfs);
		// Each page maps to its own list of actions; the menu page has none.
		Assert.Equal(new[] { gameConfigs.ACTION_Admob }, gameConfigs.INGAMEfs);
		Assert.Equal(new[] { gameConfigs.ACTION_Admob }, gameConfigs.LEVELCOMPLETEfs);
		Assert.Equal(new[] { gameConfigs.ACTION_Chart }, gameConfigs.LEVELFAILfs);
		Assert.Equal(new[] { gameConfigs.ACTION_Chart }, gameConfigs.OTHERSfs);
		// With ad rotation needed, running the in-game page with 1 logs rotation mode 1.
		Assert.True(gameConfigs.needAdRotationVungle);
		gameConfigs.mee.runActions(gameConfigs.INGAME_page, 1);
		Assert.Contains("Balutm in Rotation Mode=1", game.Log);
	}

	[Fact]
	public void ConfigFallsBackThroughTheBackupAndTheMenuStillLoads()
	{
		using (Game game = new Game())
		{
			// The main config path does not exist, so the game falls back to backupLink. Its
			// edited file sets ratecoins to 700 and points the menu ad at a missing image. The
			// image error is logged and the menu loads anyway.
			game.Run("set gameConfigs xmlPaths3 file:///no/such/config.xml",
				"set gameConfigs backupLink " + Config("ratecoins=\"1000\"", "ratecoins=\"700\"", "need=\"false\"", "need=\"true\"", "http://gamestats.example/menuad_landscape.png", "file:///no/such/ad.png"),
				"wait 0.3");
			Assert.Contains("Unity XMl S3 ERROR111", game.Log);
			Assert.Contains("Balutm xml is loading from backup path", game.Log);
			Assert.Equal(700, gameConfigs.Rate_Coins);
			Assert.Contains("Menu ad image error", game.Log);
			Assert.Equal("SharkMenu", Application.loadedLevelName);
		}
		using (Game game = new Game())
		{
			// With no local resource either, Splash stays until between 9.5 s and 10.1 s, when the
			// next scene is loaded forcefully.
			game.Run("set gameConfigs xmlNameInResouse none", "wait 9.5");
			Assert.Equal("Splash", Application.loadedLevelName);
			game.Run("wait 0.6");
			Assert.Contains("-- Loading next scene forcefully", game.Log);
			Assert.Equal("SharkMenu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void ConfigMenuAdImageIsShownTappedAndThenTheMenuLoads()
	{
		// Writes a small image file and points the config's menu ad at it, which the ad then shows
		// at a width of 320.
		string png = Path.Combine(Path.GetTempPath(), "angryshark-ad.png");
		byte[] header = new byte[33];
		new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 1, 64, 0, 0, 0, 200 }.CopyTo(header, 0);
		File.WriteAllBytes(png, header);
		using Game game = new Game();
		game.Run("set gameConfigs xmlPaths3 " + Config("need=\"false\"", "need=\"true\"", "http://gamestats.example/menuad_landscape.png", "file://" + png), "wait 0.5");
		GUITexture ad = Game.Get<GUITexture>("MenuAd");
		Assert.True(ad.enabled);
		Assert.Equal(320, ad.texture.width);
		// Tapping the ad opens the store page and leaves Splash in place. The menu follows within
		// 3 s, and a click report is sent.
		game.Run("click MenuAd");
		Assert.Contains("OpenURL market://details?id=com.dorrebex.angrysharkrevenge", game.Log);
		Assert.Equal("Splash", Application.loadedLevelName);
		game.Run("wait 3");
		Assert.Equal("SharkMenu", Application.loadedLevelName);
		Assert.True(game.WaitFor("click to server"));
	}

	[Fact]
	public void AdTimerNoAdsDataAndTheRatingPrompt()
	{
		using (Game game = new Game())
		{
			game.Run("wait 1.5");
			// With an ad reported ready, the first in-game run shows it. The second logs why no ad
			// is shown and, with ratingTimeInSec at 1, asks for a rating.
			AndroidJavaClass.DeviceState["SHOWADMOB"] = "ready";
			gameConfigs.mee.ratingTimeInSec = 1;
			gameConfigs.mee.runActions(gameConfigs.INGAME_page, 1);
			Assert.Contains("balatm ready showing admob in GameConfigs", game.Log);
			gameConfigs.mee.runActions(gameConfigs.INGAME_page, 1);
			Assert.Contains("balatm NoAdmobtoDisplay reson=__Noads=false", game.Log);
			Assert.Contains("SHOWRATING", game.Log);
			// The fail page uses the other ad path, and after 76 s the timer requests a new ad.
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, 1);
			Assert.Contains("Unity Ads show normal", game.Log);
			game.Run("wait 76");
			Assert.Contains("balatm requesteddd admob", game.Log);
		}
		using (Game game = new Game())
		{
			// Once NoAdsDone is "true", both pages log a no-ads reason, and no ad show or load
			// call is made.
			PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
			game.Run("wait 1");
			gameConfigs.mee.runActions(gameConfigs.INGAME_page, 1);
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, 1);
			Assert.Contains("balatm NoAdmobtoDisplay reson=__Noads=true", game.Log);
			Assert.Contains("balutm no chartboost reson=Noadstrue", game.Log);
			Assert.DoesNotContain("SHOWADMOB", game.Log);
			Assert.DoesNotContain("LOADADMOB", game.Log);
		}
	}

	[Fact]
	public void UpdatePopupOnlyWhenTheStoreVersionIsNewer()
	{
		using Game game = new Game();
		// The config names version 1.2, and the popup shows only when the installed version from
		// getVersionName is lower. So 1.2 and 1.2.1 keep it hidden, and 1.1 shows it.
		game.Run("set gameConfigs xmlPaths3 " + Config("gameversion=\"1.0\"", "gameversion=\"1.2\""), "wait 0.5");
		AndroidJavaClass.DeviceState["getVersionName"] = "1.2";
		gameConfigs.mee.runActions(gameConfigs.MENU_page, 1);
		Assert.False(Game.Find("UpdatePopup").activeSelf);
		AndroidJavaClass.DeviceState["getVersionName"] = "1.2.1";
		gameConfigs.mee.runActions(gameConfigs.MENU_page, 1);
		Assert.False(Game.Find("UpdatePopup").activeSelf);
		AndroidJavaClass.DeviceState["getVersionName"] = "1.1";
		gameConfigs.mee.runActions(gameConfigs.MENU_page, 1);
		Assert.True(Game.Find("UpdatePopup").activeSelf);
	}

	[Fact]
	public void SharkPricesAndNotEnoughMoney()
	{
		using Game game = new Game();
		game.Run("wait 4");
		// Shark n costs 5000 × (n − 1), from 5000 for shark 2 up to 20000 for shark 5, and its
		// flag is _sharkBought[n − 2]. One coin short leaves flag and cash unchanged; the exact
		// price sets the flag and leaves 0.
		for (int shark = 2; shark <= 5; shark++)
		{
			int price = 5000 * (shark - 1);
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, price - 1);
			MenuManager._menuMgr.BuyShark(shark);
			Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[shark - 2]));
			Assert.Equal(price - 1, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, price);
			MenuManager._menuMgr.BuyShark(shark);
			Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[shark - 2]));
			Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		}
		// With every shark bought, the unlock button hides and sv_allSharksUnlocked is set.
		game.Run("click Play", "click SurfaceMode", "wait 0.1");
		Assert.False(Game.Find("UnlockSharks").activeSelf);
		Assert.True(StaticVariables.sv_allSharksUnlocked);
	}

	[Fact]
	public void IslandLocksAndTheUnlockPopupEveryThirdVisit()
	{
		using Game game = new Game();
		// Islands 1 to 3 are unlocked, so island 4 shows the lock and clicking Level_4 leaves the
		// scene loaded.
		PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, 3);
		game.Run("wait 4", "load SharkLevelSelection", "click NextLevel", "click NextLevel", "click NextLevel", "wait 1.2");
		Assert.True(Game.Get<GUITexture>("Lock").enabled);
		game.Run("click Level_4", "click PrevLevel", "wait 1.2");
		Assert.False(Game.Get<GUITexture>("Lock").enabled);
		Assert.Equal("SharkLevelSelection", Application.loadedLevelName);
		// Two more loads make three visits to level selection, and the third shows the unlock
		// popup. Its button stays while islands are locked and hides once all five are unlocked.
		game.Run("load SharkLevelSelection", "load SharkLevelSelection", "wait 2.1");
		Assert.True(Game.Find("LevelUnlockPopup").activeSelf);
		game.Run("click UnlockLevels");
		Assert.True(Game.Find("UnlockLevels").activeSelf);
		PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, 5);
		game.Run("click UnlockLevels");
		Assert.False(Game.Find("UnlockLevels").activeSelf);
		// With all islands unlocked, three more visits bring no popup, and island 5 loads Level5.
		game.Run("load SharkLevelSelection", "load SharkLevelSelection", "load SharkLevelSelection", "wait 2.1");
		Assert.False(Game.Find("LevelUnlockPopup").activeSelf);
		game.Run("click NextLevel", "click NextLevel", "click NextLevel", "click NextLevel", "wait 1.2", "click Level_5", "wait 1");
		Assert.Equal("Level5", Application.loadedLevelName);
	}

	[Fact]
	public void CheckLevelNumberCountsPlaysPerIsland()
	{
		using Game game = new Game();
		// Each level has three entries: level L with p plays gives 3 × (L − 1) + p + 1. For
		// example, level 2 with one play gives 5, and level 5 with two gives 15.
		GameManager manager = new GameObject("Manager").AddComponent<GameManager>();
		int expected = 1;
		for (int level = 1; level <= 5; level++)
		{
			manager.CurrentLevel = level;
			for (int played = 0; played < 3; played++, expected++)
			{
				StaticVariables._lvl1played = StaticVariables._lvl2played = StaticVariables._lvl3played = StaticVariables._lvl4played = StaticVariables._lvl5played = played;
				Assert.Equal(expected, manager.CheckLevelNumber());
			}
		}
		// A fourth play of level 5, or any level above 5, gives 0.
		StaticVariables._lvl5played = 3;
		Assert.Equal(0, manager.CheckLevelNumber());
		manager.CurrentLevel = 6;
		Assert.Equal(0, manager.CheckLevelNumber());
	}

	[Fact]
	public void CashBandsOfBothModes()
	{
		using Game game = new Game();
		game.Run("wait 4", "load Level2", "wait 0.1");
		// LevelCompleteUI is private, so it is called by reflection. Cash is reset before each
		// row, so what is stored afterwards is the reward alone.
		MethodInfo levelComplete = typeof(GameManager).GetMethod("LevelCompleteUI", BindingFlags.NonPublic | BindingFlags.Instance);
		// Rows are score and cash pairs on both sides of each boundary: under 500 pays 250, 500
		// pays 300, 1000 pays 500, 2000 pays 750 and 3000 pays 1000.
		int[,] surface = { { 499, 250 }, { 500, 300 }, { 999, 300 }, { 1000, 500 }, { 1999, 500 }, { 2000, 750 }, { 2999, 750 }, { 3000, 1000 } };
		for (int i = 0; i < surface.GetLength(0); i++)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 0);
			PlayerPrefs.SetInt("LevelScore", surface[i, 0]);
			levelComplete.Invoke(GameManager._gameManagerScript, null);
			Assert.Equal(surface[i, 1], PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		}
		game.Run("load UnderWaterScene", "wait 0.1");
		// Under water, under 500 pays 0, 500 pays 250, 1000 pays 500, 1500 pays 750, 2000 pays
		// 1000, 3000 pays 2000, 4000 to 7999 pay 2500 and 8000 pays 4000.
		int[,] underWater = { { 499, 0 }, { 500, 250 }, { 999, 250 }, { 1000, 500 }, { 1500, 750 }, { 2000, 1000 }, { 3000, 2000 }, { 4000, 2500 }, { 7999, 2500 }, { 8000, 4000 } };
		for (int i = 0; i < underWater.GetLength(0); i++)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 0);
			StaticVariables._levelScore = underWater[i, 0];
			GameManagerUW._gameMgrUW.GameFailUnderWater();
			Assert.Equal(underWater[i, 1], PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
			Assert.Equal(underWater[i, 1].ToString(), Game.Text("CashDisplay"));
			// CashDisplay shows the reward at once, while InCash catches up within 0.1 s.
			game.Run("wait 0.1");
			Assert.Equal(underWater[i, 1].ToString(), Game.Text("InCash"));
		}
	}

	[Fact]
	public void KillTaskTargetGrowsKeepsOnRetryAndWraps()
	{
		using Game game = new Game();
		game.Run("wait 4", "load Level2", "wait 2.5");
		// The kill target is 2 on Level2 and 3 on Level3, and a retry keeps the last target.
		Assert.Equal(2, GameManager._gameManagerScript.LevelTarget);
		Assert.Equal("TASK : Kill 2 people", Game.Text("TaskText"));
		game.Run("load Level3", "wait 0.1");
		Assert.Equal(3, GameManager._gameManagerScript.LevelTarget);
		StaticVariables._retryMission = true;
		game.Run("load Level3", "wait 0.1");
		Assert.Equal(3, GameManager._gameManagerScript.LevelTarget);
		StaticVariables._retryMission = false;
		// With the present task at 14 and the limit at 15, the next target falls back into 4 to
		// 14, and the limit stays 15.
		StaticVariables._presentKillTask = 14;
		StaticVariables._limitInc = 15;
		game.Run("load Level3", "wait 0.1");
		Assert.InRange(GameManager._gameManagerScript.LevelTarget, 4, 14);
		Assert.Equal(15, StaticVariables._limitInc);
	}

	[Fact]
	public void TimerStopsWhilePausedAndOnFailAndRunsAgainOnReplay()
	{
		using Game game = new Game();
		JobTests.StartLevel(game, 2);
		// Quit pauses the game, so the clock holds still for the second waited.
		game.Run("click Quit");
		float left = TimeManager.guiTime;
		game.Run("wait 1");
		Assert.Equal(left, TimeManager.guiTime);
		game.Run("click NoQuit");
		// Zero health fails the level within 0.1 s and the clock stays frozen. The replay offer
		// restarts it at 25 s, leaving about 24 a second later.
		Controller.Health = 0;
		game.Run("wait 0.1");
		Assert.True(TimeManager.LevelFailed);
		Assert.True(Game.Find("ReplayOffer").activeSelf);
		Assert.True(Game.Get<AudioSource>("LevelFailMusic").isPlaying);
		left = TimeManager.guiTime;
		game.Run("wait 1");
		Assert.Equal(left, TimeManager.guiTime);
		game.Run("click ReplayOffer", "wait 1");
		Assert.Equal(24, TimeManager.guiTime, 0);
		Assert.False(TimeManager.LevelFailed);
	}

	[Fact]
	public void ThingsBallsBulletsAndTheGroundOnTheSurface()
	{
		using Game game = new Game();
		JobTests.StartLevel(game, 2);
		// The shark is placed straight onto spots in Level2. The first costs 20 health and leaves
		// no Bullet object. The second scores 10 to 30 and retags the Crate ObjNoScore. A drop at
		// z 100 lands it on ground with a further health loss.
		Transform shark = Game.Find("Shark").transform;
		shark.position = new Vector3(6, 0.5f, 6);
		game.Run("wait 0.1");
		Assert.Equal(80f, Controller.Health, 0);
		Assert.Null(Game.Find("Bullet"));
		shark.position = new Vector3(-6, 0.5f, 6);
		game.Run("wait 0.1");
		Assert.InRange(PlayerPrefs.GetInt("LevelScore"), 10, 30);
		Assert.Equal("ObjNoScore", Game.Find("Crate").tag);
		shark.position = new Vector3(0, 3, 100);
		game.Run("wait 1");
		Assert.True(Game.Get<Controller>("Shark").onGround);
		Assert.True(Controller.Health < 80);
	}

	[Fact]
	public void HungerDrainsAndGrowsEveryFiveMinutes()
	{
		using Game game = new Game();
		game.Run("wait 4", "load UnderWaterScene", "wait 2");
		GameManagerUW manager = GameManagerUW._gameMgrUW;
		// Hunger speed starts at 20 with the health bar 190 high. It is still 20 at 299.5 s after
		// the load and has grown by 300.5 s.
		Assert.Equal(20f, manager._hungerSpeed);
		Assert.Equal(190f, Game.Get<GUITexture>("HealthBar").pixelInset.height, 0);
		game.Run("wait 297.5");
		Assert.Equal(20f, manager._hungerSpeed);
		game.Run("wait 1");
		Assert.True(manager._hungerSpeed > 20);
	}

	[Fact]
	public void FishIsEatenOnceAndHealthStopsAtFull()
	{
		using Game game = new Game();
		game.Run("wait 4", "load UnderWaterScene", "wait 0.5");
		GameObject fish = Game.Find("SmallFish1");
		// Scoring the same fish twice counts only once, and KillFishEffect on it adds nothing
		// more.
		GameManagerUW._gameMgrUW.ScoreCount(10, fish);
		GameManagerUW._gameMgrUW.ScoreCount(10, fish);
		Assert.Equal(10, StaticVariables._levelScore);
		Game.Get<SharkController>("Shark").KillFishEffect(fish);
		Assert.Equal(10, StaticVariables._levelScore);
		// Eating 30 caps the health bar at 200.
		GameManagerUW._gameMgrUW.FishEaten(30);
		Assert.Equal(200f, Game.Get<GUITexture>("HealthBar").pixelInset.height);
	}

	[Fact]
	public void MineExplodesOnceAndTheSeaFloorStopsTheShark()
	{
		using Game game = new Game();
		// Swimming left for 2.5 s reaches the mine, which pushes the shark. Passing it again costs
		// less than 30 more, and the push has ended.
		game.Run("wait 4", "load UnderWaterScene", "wait 0.5", "key LeftArrow 2.5");
		float health = Game.Get<GUITexture>("HealthBar").pixelInset.height;
		Assert.True(Game.Get<SharkController>("Shark").explosionPush);
		game.Run("key RightArrow 1", "key LeftArrow 1.5", "wait 1");
		Assert.True(Game.Get<GUITexture>("HealthBar").pixelInset.height > health - 30);
		Assert.False(Game.Get<SharkController>("Shark").explosionPush);
		// Holding down for 6 s reaches the floor at swim speed 15. Another second of holding down
		// leaves the height unchanged.
		game.Run("key DownArrow 6");
		Assert.Equal(15f, Game.Get<SharkController>("Shark")._swimSpeed);
		float y = Game.Find("Shark").transform.position.y;
		game.Run("key DownArrow 1");
		Assert.Equal(y, Game.Find("Shark").transform.position.y, 1);
	}
}
