/*
 * Plays the game end to end through a Game host. Each test builds one in a using block, so it is
 * disposed when the test ends. The test drives it with command strings passed to Run ("wait",
 * "click", "load", "key") and then checks the loaded scene, named objects, PlayerPrefs, static
 * game state and the text of game.Log. SharkPage and StartLevel are shared openings, also used by
 * RuleTests, that hold the delays before the splash, menus and level popups accept input. Prefs
 * and static fields are set before the first wait so the scenes find them when they start.
 */
using UnityEngine;
using Xunit;

/// One test for each thing the game offers, run through the host's scenes as the program joins them.
public class JobTests
{
	/// From the start to the shark page of a mode.
	public static void SharkPage(Game game, string mode)
	{
		// The 4 s wait outlasts the Splash scene, which is still loaded at 1 s and replaced by
		// SharkMenu by 3.2 s. The 1.5 s after the mode click lets the shark page settle before
		// browsing.
		game.Run("wait 4", "click Play", "click " + mode, "wait 1.5");
	}

	/// Level N from the menu, past its help (level 1) and its task popup.
	public static void StartLevel(Game game, int level)
	{
		game.Run("wait 4", "load Level" + level, "wait 1.2");
		// Only level 1 shows the help overlay, with time scale 0 until HelpOk is clicked, so other
		// levels skip the click.
		if (level == 1) game.Run("click HelpOk");
		// The task popup still holds time scale at 0 one second after HelpOk and has released it
		// by 3.2 s, so the level is running when callers send their first input.
		game.Run("wait 3.2");
	}

	[Fact]
	public void ConfigFallsBackToTheLocalXmlAndLoadsTheMenu()
	{
		using Game game = new Game();
		game.Run("wait 1");
		// Both the remote config and the backup have failed within the first second, so the values
		// checked next come from the local XML and ShouldUpdateXML stays false.
		Assert.Contains("Unity XMl S3 ERROR111", game.Log);
		Assert.Contains("Unity XMl Backup ERROR22", game.Log);
		Assert.Equal(new[] { 1, 7 }, gameConfigs.RateLevels_ex);
		Assert.Equal("market://search?q=pub:Dorrebex", gameConfigs.MoreAdClickLink);
		Assert.False(GameConfigs2015.ShouldUpdateXML);
		Assert.Equal("Splash", Application.loadedLevelName);
		// Splash is still up at 1 s; by 3.2 s in total the menu has replaced it.
		game.Run("wait 2.2");
		Assert.Equal("SharkMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelStartRunsTheInGamePageAds()
	{
		using Game game = new Game();
		// Just 0.1 s after Level1 loads, the in-game page's ad actions have already been called,
		// before the help overlay is dismissed.
		game.Run("wait 4", "load Level1", "wait 0.1");
		Assert.Contains("Android com.example.passmsg.MainActivity.SHOWADMOB()", game.Log);
		Assert.Contains("Unity Ads show normal", game.Log);
	}

	[Fact]
	public void AndroidHelpersReachTheAndroidSide()
	{
		using Game game = new Game();
		game.Run("wait 1");
		// DeviceState supplies the answers of the faked Android side, keyed by call name plus
		// argument where there is one. Only this package is marked installed, so isGameInstalled
		// is true for it and false for any other.
		AndroidJavaClass.DeviceState["isInstalled com.other.game"] = "true";
		gameConfigs.mee.jarToast("hi");
		gameConfigs.mee.shareWhatsapp("w");
		gameConfigs.mee.shareTwitter("t");
		gameConfigs.mee.shareFBMessenger("m");
		gameConfigs.ShareNative300Games();
		gameConfigs.mee.sendGmailFeebBack("subject", "text");
		gameConfigs.mee.usePromoCode("message", "CODE");
		gameConfigs.mee.showCustomPopup("message", "yes", "no", "title", "id7");
		Assert.True(gameConfigs.isGameInstalled("com.other.game"));
		Assert.False(gameConfigs.isGameInstalled("com.not.there"));
		// Each helper shows up in the log as a call on MainActivity with its arguments in order.
		// The feedback call appears with an empty third argument.
		string main = "Android com.example.passmsg.MainActivity.";
		Assert.Contains(main + "showUnityMsg(hi)", game.Log);
		Assert.Contains(main + "shareWhatsapp(w)", game.Log);
		Assert.Contains(main + "shareTwitter(t)", game.Log);
		Assert.Contains(main + "shareFBMessenger(m)", game.Log);
		Assert.Contains("nativeshare(https://play.google.com/store/apps/details?id=com.dorrebex.angrysharkrevenge, Angry Shark Revenge)", game.Log);
		Assert.Contains(main + "sendGmail(subject, text, )", game.Log);
		Assert.Contains(main + "showPromoCode(message, CODE)", game.Log);
		Assert.Contains(main + "SHOWPOPUP(message, yes, no, title, id7)", game.Log);
	}

	[Fact]
	public void ClickAndInstallCountsReachTheStatsServer()
	{
		using Game game = new Game();
		// No command runs first, so the install report goes out on its own as the game starts.
		// WaitFor must come back true, meaning the log line turned up.
		Assert.True(game.WaitFor("install to server.."));
		gameConfigs.mee.clickstorePHP("com.other.game", "moregames");
		Assert.True(game.WaitFor("click to server.."));
	}

	[Fact]
	public void AsyncLoaderPlusButtonsOnTheMenuAndTheGameId()
	{
		using Game game = new Game();
		game.Run("wait 4");
		Assert.Equal("SharkMenu", Application.loadedLevelName);
		// The plus buttons show on the menu but are hidden once Level1 loads. That same scene load
		// also turns the async loader texture off again.
		Assert.True(Game.Find("PlusButtons").activeSelf);
		Assert.Equal("com.dorrebex.angrysharkrevenge", gameConfigs.gamePackageID);
		gameConfigs.mee.showAsyncLoader();
		Assert.True(Game.Get<GUITexture>("AsyncLoaderObj").enabled);
		game.Run("load Level1", "wait 0.1");
		Assert.False(Game.Get<GUITexture>("AsyncLoaderObj").enabled);
		Assert.False(Game.Find("PlusButtons").activeSelf);
	}

	[Fact]
	public void MainMenuPagesCameraCashAndSound()
	{
		using Game game = new Game();
		// Cash is stored before the first wait, so the menu reads 1234 when it starts.
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 1234);
		game.Run("wait 4");
		Assert.Equal("1234", Game.Text("CashText"));
		game.Run("click Play", "wait 2.5");
		// Each page switch moves the page's buttons to y 0.08 and sends the others below 0. The
		// camera travels to the marker object for the page, CamTheme here and CamStore for the
		// store.
		Assert.True(Game.Find("Play").transform.position.y < 0);
		Assert.Equal(0.08f, Game.Find("SurfaceMode").transform.position.y, 2);
		Assert.True(Game.Find("MenuTitle").transform.position.x > 1);
		Assert.Equal(0f, Game.Get<GUITexture>("MenuBubble").color.a, 2);
		Assert.True(Vector3.Distance(Game.Find("MainCamera").transform.position, Game.Find("CamTheme").transform.position) < 0.5f);
		game.Run("click SharkDisplay", "wait 1.5");
		Assert.Equal(0.08f, Game.Find("DisplayBack").transform.position.y, 2);
		Assert.True(Game.Find("SurfaceMode").transform.position.y < 0);
		game.Run("click DisplayBack", "wait 1.5");
		Assert.True(Game.Find("DisplayBack").transform.position.y < 0);
		Assert.Equal(0.08f, Game.Find("SurfaceMode").transform.position.y, 2);
		game.Run("click PlayBack", "click Store", "wait 4");
		Assert.Equal(0.75f, Game.Find("StoreBoard").transform.position.y, 2);
		Assert.True(Vector3.Distance(Game.Find("MainCamera").transform.position, Game.Find("CamStore").transform.position) < 1);
		// The sound button toggles AudioListener.volume between 0 and 1 and swaps its texture to
		// match.
		game.Run("click StoreBack", "click Settings", "wait 1", "click SoundButton");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("SoundOff", Game.Get<GUITexture>("SoundButton").texture.name);
		game.Run("click SoundButton");
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void SharkPageBrowsesBuysAndRates()
	{
		using Game game = new Game();
		// 5000 is exactly the price of shark 2 (5000 × (2 − 1), as RuleTests checks). Buying it
		// leaves 0 cash, and shark 3 at 10000 is out of reach.
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 5000);
		SharkPage(game, "SurfaceMode");
		// Shark 1 comes first, so there is no previous arrow. The bought flags start at shark 2,
		// so _sharkBought[0] belongs to shark 2.
		Assert.False(Game.Find("PrevShark").activeSelf);
		game.Run("click NextShark", "wait 1");
		Assert.True(Game.Get<GUITexture>("Lock").enabled);
		game.Run("click Buy2", "wait 0.2");
		Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]));
		Assert.Equal("", Game.Text("Shark2Price"));
		Assert.False(Game.Get<GUITexture>("Buy2").enabled);
		Assert.False(Game.Get<GUITexture>("Lock").enabled);
		game.Run("wait 0.35");
		Assert.Equal(1f, Game.Get<GUITexture>("SharkBought").color.a, 1);
		game.Run("click NextShark", "click Buy3", "wait 0.3");
		Assert.True(Game.Get<GUITexture>("NotEnoughMoney").color.a > 0.3f);
		Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]));
		// Two more steps from shark 3 reach shark 5, the last one. There the next arrow hides, and
		// the lock shows because shark 5 was not bought.
		game.Run("click NextShark", "click NextShark", "wait 1.2");
		Assert.Equal(5, MenuManager._sharkNumber);
		Assert.False(Game.Find("NextShark").activeSelf);
		Assert.True(Game.Get<GUITexture>("Lock").enabled);
		// Four steps back return to shark 1, whose model sits at x −4.4 once the 1.2 s slide ends.
		game.Run("click PrevShark", "click PrevShark", "click PrevShark", "click PrevShark", "wait 1.2");
		Assert.Equal(1, MenuManager._sharkNumber);
		Assert.Equal(-4.4f, Game.Find("Shark1").transform.position.x, 1);
		game.Run("click UnlockSharks");
		Assert.True(Game.Find("SharkBuyPopup").activeSelf);
		// Rating yes stores "true" under _ratedGame, closes the popup and opens the store page.
		game.Run("click SharkBuyClose", "click SharkBack", "click PlayBack", "click RateUs", "click RateYes");
		Assert.False(Game.Find("RateMePopup").activeSelf);
		Assert.Equal("true", PlayerPrefs.GetString(SharkGameEnum._ratedGame));
		Assert.Contains("OpenURL market://details?id=com.example.sharkgame", game.Log);
	}

	[Fact]
	public void ChoosingASharkLoadsItsModesScene()
	{
		using Game game = new Game();
		// Index 1 is shark 3, so shark 3 is owned and shark 2 is not.
		PlayerPrefs.SetInt(SharkGameEnum._sharkBought[1], 1);
		SharkPage(game, "SurfaceMode");
		// Choosing unowned shark 2 does nothing, and the menu stays loaded.
		game.Run("click NextShark", "wait 1.6", "click Surface_2");
		Assert.Equal("SharkMenu", Application.loadedLevelName);
		// An owned surface shark goes through LoadingScene and reaches level selection a second
		// later. _sharkSelected holds its number.
		game.Run("click NextShark", "wait 1.6", "click Surface_3");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.Equal(3, StaticVariables._sharkSelected);
		game.Run("wait 1");
		Assert.Equal("SharkLevelSelection", Application.loadedLevelName);
		// Under water, shark 1 needs no purchase, and choosing it leads to UnderWaterScene within
		// a second.
		game.Run("load SharkMenu", "wait 0.5", "click Play", "click UnderWaterMode", "wait 1.5", "click Surface_1", "wait 1");
		Assert.Equal("UnderWaterScene", Application.loadedLevelName);
		Assert.Equal(1, StaticVariables._sharkSelected);
	}

	[Fact]
	public void LevelChoiceBrowsesIslandsAndLoadsUnlockedOnes()
	{
		using Game game = new Game();
		// Islands 1 and 2 are unlocked. The loop walks the camera from island 2 to island 5, and
		// only islands above 2 show the lock.
		PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, 2);
		game.Run("wait 4", "load SharkLevelSelection", "wait 0.5");
		for (int island = 2; island <= 5; island++)
		{
			game.Run("click NextLevel", "wait 1.2");
			Assert.Equal(island, CamLevelSelection._camLSscript._cameraNumber);
			Assert.Equal(island > 2, Game.Get<GUITexture>("Lock").enabled);
		}
		// At island 5 the next arrow hides, and the camera yaw is 289.5 degrees.
		Assert.False(Game.Get<GUITexture>("NextLevel").enabled);
		Assert.Equal(289.5f, Game.Find("MainCamera").transform.eulerAngles.y, 0);
		// Level_5 is locked, so clicking it leaves the scene loaded. Three steps back reach island
		// 2, which loads Level2 through LoadingScene.
		game.Run("click Level_5");
		Assert.Equal("SharkLevelSelection", Application.loadedLevelName);
		game.Run("click PrevLevel", "click PrevLevel", "click PrevLevel", "wait 1.2", "click Level_2");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		game.Run("wait 1");
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingSceneAnimatesThenLoadsTheChosenScene()
	{
		using Game game = new Game();
		// _loadScene names the scene that LoadingScene switches to. The text shows one dot at 0.1
		// s and two at 0.3 s, and the switch comes between 0.3 s and 0.7 s.
		StaticVariables._loadScene = "UnderWaterScene";
		game.Run("load LoadingScene", "wait 0.1");
		Assert.Equal(1280, Game.Get<GUITexture>("LoadingScreen").pixelInset.width);
		Assert.Equal(".", Game.Text("LoadingText"));
		game.Run("wait 0.2");
		Assert.Equal("..", Game.Text("LoadingText"));
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		game.Run("wait 0.4");
		Assert.Equal("UnderWaterScene", Application.loadedLevelName);
	}

	[Fact]
	public void SurfaceLevelHelpTaskAndCatchingPeople()
	{
		using Game game = new Game();
		// Level 1 opens with help shown and time scale 0. After HelpOk the task popup keeps time
		// stopped for at least 1 s and has released it by 3.2 s.
		game.Run("wait 4", "load Level1", "wait 1.2");
		Assert.True(Game.Find("HelpObjects").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		game.Run("click HelpOk", "wait 1");
		Assert.Equal("TASK : Kill 2 people", Game.Text("TaskText"));
		Assert.Equal(0f, Time.timeScale);
		game.Run("wait 2.2");
		Assert.Equal(1f, Time.timeScale);
		// Holding the up key for 1.2 s reaches and kills the first person.
		float timeLeft = TimeManager.guiTime;
		game.Run("key UpArrow 1.2");
		float sharkZ = Game.Find("Shark").transform.position.z;
		// The camera follows about 15 units behind the shark on z.
		Assert.InRange(Game.Find("MainCamera").transform.position.z, sharkZ - 15.5f, sharkZ - 14.5f);
		Assert.Equal("+100", Game.Text("ScorePop"));
		Assert.True(Game.Get<ParticleSystem>("BloodParticle").isPlaying);
		Assert.Contains("PlayClipAtPoint GuyScream", game.Log);
		game.Run("wait 0.2");
		Assert.Equal(1, GameManager.TargetsFinished);
		Assert.Null(Game.Find("Man1"));
		// The 100 shown for the kill is part of a LevelScore that lands between 110 and 130 after
		// 0.2 s more.
		Assert.InRange(PlayerPrefs.GetInt("LevelScore"), 110, 130);
		// The clock only runs once the popup is gone: the 1.2 s key press plus the 0.2 s wait take
		// 1.4 s off it.
		Assert.Equal(timeLeft - 1.4f, TimeManager.guiTime, 1);
	}

	[Fact]
	public void LevelCompleteUnlocksPaysAndOffersRateAndShare()
	{
		using Game game = new Game();
		StartLevel(game, 1);
		// 1.8 s of forward movement catches both targets of level 1's task, and 1.5 s later the
		// win state is set.
		game.Run("key UpArrow 1.8", "wait 1.5");
		Assert.True(GameManager.LevelCompleted);
		Assert.True(Game.Get<AudioSource>("WinMusic").isPlaying);
		// Finishing level 1 unlocks island 2 and pays 250, the surface cash for a score under 500
		// in CashBandsOfBothModes.
		Assert.Equal(2, PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked));
		Assert.Equal(250, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		int score = PlayerPrefs.GetInt("LevelScore"), bonus = int.Parse(Game.Text("BonusScore"));
		Assert.Contains(bonus, new[] { 40, 50 });
		// TotalScore is LevelScore plus the bonus, which is either 40 or 50.
		Assert.Equal((score + bonus).ToString(), Game.Text("TotalScore"));
		game.Run("wait 2");
		// About 2 s after the win, the level-complete page's actions run and both prompts appear.
		Assert.Contains("balatm in LEVELCOMPLETE_page", game.Log);
		Assert.True(Game.Find("RatePopup").activeSelf);
		Assert.True(Game.Find("SharePopup").activeSelf);
		game.Run("click RateNow", "click ShareNow");
		Assert.Equal("true", PlayerPrefs.GetString(SharkGameEnum._ratedGame));
		Assert.Contains("OpenURL market://details?id=com.dorrebex.angrysharkrevenge", game.Log);
		Assert.Contains("webViewClass.nativeshare(https://play.google.com/store/apps/details?id=com.dorrebex.angrysharkrevenge", game.Log);
		// Rating and sharing together add 2000 to the 250 paid for the level.
		Assert.Equal(2250, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		// The popups are reopened by calling the manager directly. Never-rate sets sv_noRate,
		// while share-later only closes its popup and leaves sv_noShare false.
		GameManager._gameManagerScript.RatePopUp();
		GameManager._gameManagerScript.SharePopUp();
		game.Run("click RateNever", "click ShareLater");
		Assert.True(StaticVariables.sv_noRate);
		Assert.False(StaticVariables.sv_noShare);
		Assert.False(Game.Find("SharePopup").activeSelf);
	}

	[Fact]
	public void LevelFailsOnTimeReplaysQuitsAndLeaves()
	{
		using Game game = new Game();
		// Level 2's clock starts at 25 s, as TimerText shows after the replay, so 25.2 s without
		// input runs it out.
		StartLevel(game, 2);
		game.Run("wait 25.2");
		Assert.True(TimeManager.instance.timerfalse);
		Assert.True(Game.Find("ReplayOffer").activeSelf);
		Assert.True(Game.Get<AudioSource>("LevelFailMusic").isPlaying);
		Assert.False(Game.Find("HealthBarObjs").activeSelf);
		// Health is lowered before the replay so that its reset to 100 can be seen.
		Controller.Health = 40;
		game.Run("click ReplayOffer");
		Assert.Equal(100f, Controller.Health);
		Assert.Equal("25", Game.Text("TimerText"));
		Assert.False(Game.Find("ReplayOffer").activeSelf);
		Assert.True(Game.Find("HealthBarObjs").activeSelf);
		// Quit pauses with time scale 0, and NoQuit restores 1 with the controls back.
		game.Run("click Quit");
		Assert.Equal(0f, Time.timeScale);
		game.Run("click NoQuit");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Game.Find("Controlls").activeSelf);
		// YesQuit fails the level and brings the replay offer up again.
		game.Run("click Quit", "click YesQuit");
		Assert.True(TimeManager.LevelFailed);
		Assert.True(Game.Find("ReplayOffer").activeSelf);
		// The LevelFail scene's retry reloads the last level, Level2, and Home goes back to the
		// menu.
		game.Run("load LevelFail", "wait 0.8", "click RetryButton");
		Assert.Equal("Level2", Application.loadedLevelName);
		game.Run("load LevelFail", "wait 0.8", "click Home");
		Assert.Equal("SharkMenu", Application.loadedLevelName);
	}

	[Fact]
	public void IntroSceneIsPlayedWithSharkOneAndEndsTheNewGame()
	{
		using Game game = new Game();
		// Shark 3 is chosen first to show that the intro forces shark 1.
		StaticVariables._sharkSelected = 3;
		game.Run("wait 4", "load IntroScene", "wait 1.2");
		Assert.Equal(1, StaticVariables._sharkSelected);
		Assert.True(Game.Find("HelpObjects").activeSelf);
		// Finishing the intro stores Is_GameNew as "false" and shows the win text.
		game.Run("click HelpOk", "wait 3.2", "key UpArrow 1.8", "wait 2.5");
		Assert.Equal("false", PlayerPrefs.GetString(MyGameprefs.Is_GameNew));
		Assert.True(Game.Find("WinText").activeSelf);
	}

	[Fact]
	public void UnderWaterEatingMinePauseAndStarving()
	{
		using Game game = new Game();
		// Only shark 3 is owned; two steps from shark 1 select it in under-water mode.
		PlayerPrefs.SetInt(SharkGameEnum._sharkBought[1], 1);
		SharkPage(game, "UnderWaterMode");
		game.Run("click NextShark", "click NextShark", "wait 1.6", "click Surface_3", "wait 1");
		// The selected shark's skin is put on the body material.
		Assert.Equal("SharkSkin3", Game.Get<Renderer>("SharkBody").material.mainTexture.name);
		// Swimming right for 2.5 s eats at least one small fish, hides its renderer and plays the
		// eating sound.
		game.Run("key RightArrow 2.5");
		int score = StaticVariables._levelScore;
		Assert.True(score >= 10);
		Assert.Contains(Engine.Objects, g => g.tag == "SmallFish" && !g.GetComponent<Renderer>().enabled);
		Assert.True(Game.Get<AudioSource>("Eating").isPlaying);
		game.Run("wait 0.5");
		// Half a second later the fish group's tween component is gone and the Eating animator
		// parameter is set.
		Assert.Null(Game.Get<iTween>("FishGroup1"));
		Assert.True((bool)Game.Get<Animator>("SharkModel").parameters["Eating"]);
		float health = Game.Get<GUITexture>("HealthBar").pixelInset.height;
		// Swimming left for 6 s hits the mine, which hides and plays its sound. The hit takes more
		// than 40 off the health bar height.
		game.Run("key LeftArrow 6");
		Assert.False(Game.Get<Renderer>("WaterMine").enabled);
		Assert.True(Game.Get<AudioSource>("UnderWaterMine").isPlaying);
		Assert.True(Game.Get<GUITexture>("HealthBar").pixelInset.height < health - 40);
		// Pause hides PlayArea and shows PausePage. After resuming, 45 s without food starve the
		// shark.
		game.Run("click Pause");
		Assert.True(Game.Find("PausePage").activeSelf);
		Assert.False(Game.Find("PlayArea").activeSelf);
		game.Run("click Resume", "wait 45");
		Assert.True(StaticVariables._sharkDead);
		Assert.False(Game.Find("PlayArea").activeSelf);
		// The end board repeats the score and pays 0, matching the under-water cash for scores
		// below 500.
		Assert.Equal(score.ToString(), Game.Text("PresentScore"));
		Assert.Equal("0", Game.Text("CashDisplay"));
		Assert.Equal(0.15f, Game.Find("EndBoard").transform.position.y, 2);
	}

	[Fact]
	public void VideoCounterTakesTwoOffEachTime()
	{
		using Game game = new Game();
		// Two taps on the video button leave both the stored Videocount and its label at 1.
		game.Run("wait 4", "click Videoshark", "click Videoshark");
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.Videocount));
		Assert.Equal("1", Game.Text("SharkVideoText"));
	}

	[Fact]
	public void SceneryAndSmallPartsMove()
	{
		using Game game = new Game();
		// Before any wait the splash texture is 800 pixels high.
		Assert.Equal(800, Game.Get<GUITexture>("SplashScreen").pixelInset.height);
		game.Run("wait 4", "wait 2");
		// By 6 s the menu swimmer and intro camera have moved on, and by 16 s the camera is
		// pitched at 12 degrees.
		Assert.True(Game.Find("MenuSwimmer").transform.position.x > -30);
		Assert.True(Game.Find("MenuIntroCamera").transform.position.z > -40);
		game.Run("wait 10");
		Assert.Equal(12f, Game.Find("MenuIntroCamera").transform.eulerAngles.x, 0);
		// Level3's boat and blockade move without input, and LoadingScene shows a spinner frame.
		game.Run("load Level3", "wait 5");
		Assert.NotEqual(30f, Game.Find("BoatFloat").transform.position.z);
		Assert.NotEqual(0f, Game.Find("Blockade").transform.position.y);
		game.Run("load LoadingScene", "wait 0.15");
		Assert.Equal(1280, Game.Get<GUITexture>("LoadingScreen").pixelInset.width);
		Assert.StartsWith("Spinner", Game.Get<GUITexture>("LoadingSpinner").texture.name);
		// Holding CamUp for 1 s raises the under-water camera above 55. Meanwhile the light has
		// turned and the wreck has sunk below 60.
		game.Run("load UnderWaterScene", "wait 1", "click CamUp 1");
		Assert.True(Game.Find("MainCamera").transform.position.y > 55);
		Assert.NotEqual(0f, Game.Find("UnderWaterLight").transform.eulerAngles.y);
		Assert.True(Game.Find("SinkingWreck").transform.position.y < 60);
		Assert.StartsWith("Bubble", Game.Get<Renderer>("Bubbles").material.mainTexture.name);
	}
}
