// The game's scenes, built in code: Unity's scene files are not here. Each holds the objects (names, tags,
// components, inspector values and links) that its scripts look up or use, and the Buttons that call the
// public methods that Unity's UI called. Art is blank placeholder textures.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code: Register maps scene names to builder methods, and the
/// private helpers below create, tag, parent and wire the objects that those builders need.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("Splash", Splash);
		Engine.RegisterScene("SharkMenu", SharkMenu);
		Engine.RegisterScene("SharkLevelSelection", SharkLevelSelection);
		Engine.RegisterScene("LoadingScene", LoadingScene);
		// Level1 to Level5 share one builder, and so does IntroScene below, so all six scenes get
		// the same objects.
		for (int n = 1; n <= 5; n++) Engine.RegisterScene("Level" + n, Level);
		Engine.RegisterScene("IntroScene", Level);
		Engine.RegisterScene("LevelFail", LevelFail);
		Engine.RegisterScene("UnderWaterScene", UnderWaterScene);
	}

	// ---- building blocks ----
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
	{
		// The tag is set before parenting and the position after it, so x, y and z are always
		// world coordinates, even under a parent.
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static Texture2D Blank(string name, int width = 64, int height = 64) { return new Texture2D(width, height) { name = name }; }

	static Texture[] Blanks(string name, int count)
	{
		Texture[] textures = new Texture[count];
		// Names are numbered from 1: Blanks("Spinner", 4) gives Spinner1 to Spinner4.
		for (int i = 0; i < count; i++) textures[i] = Blank(name + (i + 1));
		return textures;
	}

	/// A GUITexture at viewport (x, y), width x height pixels.
	static GUITexture Gui(string name, float x, float y, int width, int height, GameObject parent = null)
	{
		// A GUITexture's x and y are read as a viewport place, so 0 to 1 spans the screen; the
		// pixel inset sizes it from that place, and the blank texture has the same size.
		GUITexture gui = Obj(name, x, y, 0, parent).AddComponent<GUITexture>();
		gui.texture = Blank(name, width, height);
		gui.pixelInset = new Rect(0, 0, width, height);
		return gui;
	}

	static GUIText Text(string name, float x, float y, GameObject parent = null, string text = "")
	{
		GUIText gui = Obj(name, x, y, 0, parent).AddComponent<GUIText>();
		gui.text = text;
		return gui;
	}

	/// <summary>
	/// Adds a Button whose onClick runs the given calls in the order passed, then returns the same
	/// element so it can be wrapped or stored in one expression.
	/// </summary>
	static T Click<T>(T element, params Action[] calls) where T : Component
	{
		Button button = element.gameObject.AddComponent<Button>();
		foreach (Action call in calls) button.onClick.AddListener(call);
		return element;
	}

	static UIparent Page(string name) { return Obj(name).AddComponent<UIparent>(); }

	/// An element of a UIparent page; its off-screen place is below the screen.
	static T In<T>(UIparent page, T element) where T : Component
	{
		// The element keeps its position, and MoveUIBase records that position as its in-place;
		// the out-place is 1.5 viewport heights lower, so (0.1, 0.08) goes out to (0.1, -1.42).
		element.transform.parent = page.transform;
		element.gameObject.AddComponent<MoveUIBase>()._outPosi = element.transform.position + new Vector3(0, -1.5f, 0);
		return element;
	}

	static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Name and tag are the same string, so a script can find each audio source by its tag.
	/// </summary>
	static AudioSource Sound(string tag) { return Obj(tag, tag: tag).AddComponent<AudioSource>(); }

	static GameObject MainCamera(float x, float y, float z, float pitch)
	{
		// The MainCamera tag lets Camera.main find it; pitch turns it about the x axis only.
		GameObject cam = Obj("MainCamera", x, y, z, tag: "MainCamera");
		cam.transform.rotation = Quaternion.Euler(pitch, 0, 0);
		cam.AddComponent<Camera>();
		return cam;
	}

	// ---- Splash: the ad and config kit, kept across levels ----
	static void Splash()
	{
		GameObject kit = Obj("gameConfigs");
		gameConfigs configs = kit.AddComponent<gameConfigs>();
		configs.gameName = "Angry Shark Revenge";
		configs.gameXML_ID = 1;
		configs.adMobID = "ca-app-pub-angrysharkrevenge";
		configs.testingBuild = false;
		ImageLoader loader = Obj("ImageLoader", parent: kit).AddComponent<ImageLoader>();
		Obj("GameConfigs2015", parent: kit).AddComponent<GameConfigs2015>();
		Gui("PlusButtons", 0.9f, 0.85f, 100, 100, kit).gameObject.AddComponent<PlusButtonsAPIExample>();
		// The loading icon starts disabled; AsyncLoader.showme enables this same GUITexture.
		GUITexture asyncLoader = Gui("AsyncLoaderObj", 0.45f, 0.42f, 128, 128, kit);
		asyncLoader.enabled = false;
		asyncLoader.gameObject.AddComponent<AsyncLoader>();
		configs.AsyncLoaderObj = asyncLoader.gameObject;
		configs.updatePopup = Gui("UpdatePopup", 0.3f, 0.3f, 512, 320, kit).gameObject;
		configs.updatePopup.SetActive(false);
		Gui("SplashScreen", 0, 0, 1280, 800).gameObject.AddComponent<FullScreenGui>();
		// The menu ad covers the whole screen but stays disabled until ImageLoader has downloaded
		// a texture; ImageLoader.Update reacts to clicks on it only while it is enabled.
		loader.menuAdImage = Gui("MenuAd", 0, 0, 1280, 800);
		loader.menuAdImage.enabled = false;
	}

	// ---- SharkMenu: menu, settings, store, play modes and the shark page ----
	static void SharkMenu()
	{
		GameObject cam = MainCamera(-4.4f, 2, -20, 0);
		CameraEffect camEffect = cam.AddComponent<CameraEffect>();
		// CamInitial is exactly where the camera starts.
		camEffect._initialPosi = Obj("CamInitial", -4.4f, 2, -20).transform;
		camEffect._storePosi = Obj("CamStore", -30, 2, -20).transform;
		camEffect._themePosi = Obj("CamTheme", -4.4f, 0, -16).transform;

		MenuManager menu = Obj("MenuManager").AddComponent<MenuManager>();
		menu._mainCamera = cam;
		menu._underWaterShark = Obj("UnderWaterShark", -53, 0, 0);
		menu._skarkPlayer = new GameObject[5];
		menu._sharkVisible = new GameObject[5];
		menu._sharkTeeth = new GameObject[5];
		// Five sharks, all at x -63. Each has a visible surface child with a 6 by 3 by 3 collider
		// and a renderer, and a teeth child 2 units further along x.
		for (int i = 0; i < 5; i++)
		{
			GameObject shark = menu._skarkPlayer[i] = Obj("Shark" + (i + 1), -63, 0, 0);
			menu._sharkVisible[i] = Obj("Surface_" + (i + 1), -63, 0, 0, shark);
			Box(menu._sharkVisible[i], 6, 3, 3);
			menu._sharkVisible[i].AddComponent<MeshRenderer>();
			menu._sharkTeeth[i] = Obj("Teeth_" + (i + 1), -61, 0.5f, 0, shark);
		}

		menu._menuPage = Page("MenuPage");
		// Clicks run left to right: PlayButton, then the play page slides in, then the camera goes
		// to the theme spot. The lambda reads _playGame at click time because that field is
		// assigned only further down; a method group here would be bound now, while the field is
		// still null.
		Click(In(menu._menuPage, Gui("Play", 0.1f, 0.08f, 200, 90)), menu.PlayButton, () => menu._playGame.MoveInGUI(), camEffect.GoToTheme);
		Click(In(menu._menuPage, Gui("Settings", 0.4f, 0.08f, 200, 90)), menu.SettingsButton);
		Click(In(menu._menuPage, Gui("Store", 0.7f, 0.08f, 200, 90)), menu.StoreButton, camEffect.GoToStore);
		Click(In(menu._menuPage, Gui("RateUs", 0.85f, 0.8f, 100, 100)), menu.RateGameNow);

		menu._settingsPage = Page("SettingsPage");
		// SoundControl sits on the button's own object and is given that object's GUITexture plus
		// an on texture and an off texture.
		SoundControl sound = In(menu._settingsPage, Gui("SoundButton", 0.1f, 0.8f, 100, 100)).gameObject.AddComponent<SoundControl>();
		sound.Btn_Sound = sound.GetComponent<GUITexture>();
		sound.Sound_On_Texture = Blank("SoundOn");
		sound.Sound_Off_Texture = Blank("SoundOff");
		Click(In(menu._settingsPage, Gui("SettingsBack", 0.85f, 0.08f, 100, 100)), menu.MenuUI);

		menu._storePage = Page("StorePage");
		In(menu._storePage, Gui("StoreBoard", 0.25f, 0.75f, 640, 150));
		Click(In(menu._storePage, Gui("StoreBack", 0.85f, 0.08f, 100, 100)), menu.MenuUI, camEffect.GoToMenuFromStore);

		menu._playGame = Page("PlayPage");
		// Each mode button passes its scene name to SelectMode and then runs SharkCheck, in that
		// order.
		Click(In(menu._playGame, Gui("SurfaceMode", 0.1f, 0.08f, 200, 90)), () => menu.SelectMode("LevelSelection"), menu.SharkCheck);
		Click(In(menu._playGame, Gui("UnderWaterMode", 0.4f, 0.08f, 200, 90)), () => menu.SelectMode("UnderWaterScene"), menu.SharkCheck);
		Click(In(menu._playGame, Gui("SharkDisplay", 0.65f, 0.08f, 150, 90)), menu.SharkDisplay);
		Click(In(menu._playGame, Gui("PlayBack", 0.85f, 0.08f, 100, 100)), menu.MenuUI, camEffect.GoToMenuFromTheme);

		menu._sharkSelection = Page("SharkPage");
		// PrevShark passes 0 and NextShark passes 1 to ChangeShark; both button objects are stored
		// on the menu.
		menu._prevBtn = Click(In(menu._sharkSelection, Gui("PrevShark", 0.03f, 0.45f, 100, 100)), () => menu.ChangeShark(0)).gameObject;
		menu._nextBtn = Click(In(menu._sharkSelection, Gui("NextShark", 0.89f, 0.45f, 100, 100)), () => menu.ChangeShark(1)).gameObject;
		Click(In(menu._sharkSelection, Gui("SharkBack", 0.85f, 0.08f, 100, 100)), menu.BackToTheme, () => menu._playGame.MoveInGUI());
		// With _islands left false, this HideWhenUnlocked hides the unlock button once all four
		// buyable sharks are bought.
		GUITexture unlockSharks = Click(In(menu._sharkSelection, Gui("UnlockSharks", 0.05f, 0.08f, 200, 90)), menu.ShowSharkPopup);
		menu.mscript_checkSharks = unlockSharks.gameObject.AddComponent<HideWhenUnlocked>();

		menu._sharkDisplay = Page("SharkDisplayPage");
		Click(In(menu._sharkDisplay, Gui("DisplayBack", 0.85f, 0.08f, 100, 100)), menu.BackToTheme, () => menu._playGame.MoveInGUI());

		menu._shark1 = Page("Shark1Page");
		In(menu._shark1, Text("Shark1Name", 0.4f, 0.9f, null, "Shark 1"));
		UIparent[] pages = new UIparent[4];
		GUIText[] prices = new GUIText[4];
		GUITexture[] buys = new GUITexture[4], bubbles = new GUITexture[4];
		// Pages for sharks 2 to 5: i runs from 0 to 3, shark is i + 2 and the price is 5000 × (i +
		// 1), so shark 2 costs 5000 and shark 5 costs 20000. Shark is declared inside the loop, so
		// each Buy lambda keeps its own number: Buy3 calls BuyShark(3), not the last value.
		for (int i = 0; i < 4; i++)
		{
			int shark = i + 2;
			pages[i] = Page("Shark" + shark + "Page");
			prices[i] = In(pages[i], Text("Shark" + shark + "Price", 0.4f, 0.2f, null, (5000 * (i + 1)).ToString()));
			buys[i] = Click(In(pages[i], Gui("Buy" + shark, 0.55f, 0.12f, 150, 80)), () => menu.BuyShark(shark), menu.SharkCheck);
			bubbles[i] = In(pages[i], Gui("Shark" + shark + "Bubble", 0.3f, 0.75f, 200, 100));
		}
		// The arrays are spread into numbered fields; buy1 to buy4 hold the buttons of sharks 2 to
		// 5, so each field number is one lower than its shark.
		menu._shark2 = pages[0]; menu._shark3 = pages[1]; menu._shark4 = pages[2]; menu._shark5 = pages[3];
		menu._shark2Price = prices[0]; menu._shark3Price = prices[1]; menu._shark4Price = prices[2]; menu._shark5Price = prices[3];
		menu.buy1 = buys[0]; menu.buy2 = buys[1]; menu.buy3 = buys[2]; menu.buy4 = buys[3];
		menu._shark2Bubble = bubbles[0]; menu._shark3Bubble = bubbles[1]; menu._shark4Bubble = bubbles[2]; menu._shark5Bubble = bubbles[3];

		menu._cashText = Text("CashText", 0.05f, 0.95f);
		menu.sharkvideotext = Text("SharkVideoText", 0.72f, 0.88f);
		// Videoshark calls the static SharkSelection.watchvideocount rather than a method of the
		// menu.
		menu.Videoshark = Click(Gui("Videoshark", 0.6f, 0.82f, 100, 80), SharkSelection.watchvideocount).gameObject;
		menu._sharkBougt = Gui("SharkBought", 0.35f, 0.5f, 400, 100);
		menu._notEnoughMoney = Gui("NotEnoughMoney", 0.35f, 0.5f, 400, 100);
		menu._lock = Gui("Lock", 0.47f, 0.65f, 64, 64);
		menu._menuTitle = Gui("MenuTitle", 0.2f, 0.7f, 700, 150);
		menu._menuBubble = Gui("MenuBubble", 0.7f, 0.55f, 150, 150);
		// Popup buttons are parented to their popup object, so they show and hide with it.
		menu.mg_showSharkBuy = Gui("SharkBuyPopup", 0.3f, 0.3f, 512, 320).gameObject;
		Click(Gui("SharkBuyClose", 0.65f, 0.65f, 64, 64, menu.mg_showSharkBuy), menu.RemovePopUp);
		menu.mg_showRateMe = Gui("RateMePopup", 0.3f, 0.3f, 512, 320).gameObject;
		Click(Gui("RateYes", 0.35f, 0.35f, 150, 80, menu.mg_showRateMe), menu.RateYes);
		Click(Gui("RateNo", 0.55f, 0.35f, 150, 80, menu.mg_showRateMe), menu.RateNo);

		Obj("SharkSelection").AddComponent<SharkSelection>();

		// The swimmer starts on its start point; the end point is 50 further along x and 2 higher.
		SharkAnimMenu swimmer = Obj("MenuSwimmer", -30, -6, 12).AddComponent<SharkAnimMenu>();
		swimmer._iniPosi = Obj("SwimmerStart", -30, -6, 12).transform;
		swimmer._endPosi = Obj("SwimmerEnd", 20, -4, 12).transform;
		swimmer._speed = 4;
		// The MenuCamIn path descends through three nodes from (-4.4, 10, -40) to (-4.4, 2, -20),
		// the main camera's start; CameraMenu gets MenuCamEnd's 12-degree pitch as its end
		// rotation.
		GameObject intro = Obj("MenuIntroCamera", -4.4f, 10, -40);
		intro.AddComponent<iTweenPath>().pathName = "MenuCamIn";
		intro.GetComponent<iTweenPath>().nodes = new[] { new Vector3(-4.4f, 10, -40), new Vector3(-4.4f, 6, -30), new Vector3(-4.4f, 2, -20) };
		GameObject camEnd = Obj("MenuCamEnd");
		camEnd.transform.eulerAngles = new Vector3(12, 0, 0);
		intro.AddComponent<CameraMenu>()._endCameraRotation = camEnd.transform;
	}

	// ---- SharkLevelSelection: five islands around the camera ----
	static void SharkLevelSelection()
	{
		CamLevelSelection levels = MainCamera(0, 5, 0, 0).AddComponent<CamLevelSelection>();
		// Islands sit on a circle of radius 40 around the camera, with x = 40 sin a and z = 40 cos
		// a: angle 0 gives (0, 0, 40), and 73 degrees gives about (38.3, 0, 11.7); the steps are
		// close to 72 degrees.
		float[] angles = { 0, 73, 145, 217.5f, 289.5f };
		for (int i = 0; i < 5; i++)
		{
			float a = angles[i] * Mathf.Deg2Rad;
			Box(Obj("Level_" + (i + 1), 40 * (float)Math.Sin(a), 0, 40 * (float)Math.Cos(a)), 15, 6, 15);
		}
		levels._lock = Gui("Lock", 0.47f, 0.75f, 64, 64);
		levels.btn_nextLvl = Gui("NextLevel", 0.88f, 0.05f, 100, 100);
		levels.btn_prevLvl = Gui("PrevLevel", 0.04f, 0.05f, 100, 100);
		levels.mg_levelPop = Gui("LevelUnlockPopup", 0.3f, 0.3f, 512, 320).gameObject;
		Click(Gui("CloseUnlockPopup", 0.65f, 0.65f, 64, 64, levels.mg_levelPop), levels.RemoveUnlockLevel);
		// Because _islands is set to true, this button hides once IslandUnlocked reaches 5.
		GUITexture unlockLevels = Click(Gui("UnlockLevels", 0.4f, 0.4f, 200, 80, levels.mg_levelPop), levels.CheckBuyLevel);
		levels.mscript_unlockLevels = unlockLevels.gameObject.AddComponent<HideWhenUnlocked>();
		levels.mscript_unlockLevels._islands = true;
		levels._levelSelectUI = Page("LevelSelectUI");
		In(levels._levelSelectUI, Gui("LevelTitle", 0.3f, 0.85f, 512, 100));
	}

	// ---- LoadingScene ----
	static void LoadingScene()
	{
		LoadingScript loading = Obj("LoadingScript").AddComponent<LoadingScript>();
		loading._loadingScreen = Gui("LoadingScreen", 0, 0, 1280, 800);
		loading._loadingText = Text("LoadingText", 0.45f, 0.2f);
		// The spinner animates its own object through Spinner1 to Spinner4 and loops.
		GuiTextureAnimation spinner = Gui("LoadingSpinner", 0.47f, 0.4f, 64, 64).gameObject.AddComponent<GuiTextureAnimation>();
		spinner._target = spinner.gameObject;
		spinner._loading = Blanks("Spinner", 4);
		spinner.loopAnim = true;
	}

	// ---- Level1 to Level5 and IntroScene: the surface levels ----
	static void Level()
	{
		// The camera starts 8 up and 15 back, pitched 20 degrees; AutoCam keeps the offset it
		// first finds to the Player-tagged shark, here (0, 7.5, -15) from the shark at (0, 0.5,
		// 0).
		GameObject cam = MainCamera(0, 8, -15, 20);
		cam.AddComponent<AutoCam>();
		Sound("PeopleScream"); Sound("LevelFailMusic"); Sound("WinMusic"); Sound("SwimShark");

		GameObject hud = Obj("HealthBarObjs");
		Gui("HealthBarFill", 0.02f, 0.7f, 46, 212, hud);
		Gui("HealthBarFrame", 0.02f, 0.7f, 50, 220, hud);
		Gui("HealthCroc", 0.01f, 0.92f, 113, 38, hud);
		Gui("CounterIcon", 0.3f, 0.92f, 48, 48, hud);
		Gui("TimerIcon", 0.5f, 0.92f, 48, 48, hud);
		Gui("ScoreIcon", 0.7f, 0.92f, 48, 48, hud);
		Text("CounterText", 0.35f, 0.95f, hud);
		// Only the timer text is kept, because it is handed to TimeManager below.
		GUIText timerText = Text("TimerText", 0.55f, 0.95f, hud);
		Text("ScoreHUD", 0.75f, 0.95f, hud);
		GameObject controls = Obj("Controlls");
		Gui("AttackButn", 0.85f, 0.1f, 122, 122, controls);
		Text("ScorePop", 0.5f, 0.4f);
		Gui("TaskPatch", 0.2f, 0.5f, 700, 95);
		Text("TaskText", 0.3f, 0.53f);
		GameObject help = Obj("HelpObjects");
		Gui("HelpPop", 0.1f, 0.1f, 1024, 640, help);
		Gui("HelpOk", 0.45f, 0.15f, 150, 80, help);
		Obj("BloodParticle").AddComponent<ParticleSystem>();
		Obj("2ndCamBlood").AddComponent<ParticleSystem>();

		GameManager manager = Obj("GameManager").AddComponent<GameManager>();
		// TimeManager shares the GameManager's object, and its Awake sets the timer to 25 seconds.
		TimeManager time = manager.gameObject.AddComponent<TimeManager>();
		time._timerText = timerText;
		// The replay offer calls levelreplay and is tagged LevelFailPage; TimeManager hides it on
		// Start and shows it when the time runs out.
		time._lvlreplay = Click(Gui("ReplayOffer", 0.35f, 0.35f, 300, 200), manager.levelreplay).gameObject;
		time._lvlreplay.tag = "LevelFailPage";
		Click(Gui("Quit", 0.9f, 0.85f, 84, 83, hud), manager.QuitLevelPopUp);
		manager.mg_quitLevelPop = Gui("QuitPopup", 0.3f, 0.3f, 512, 320).gameObject;
		Click(Gui("YesQuit", 0.35f, 0.35f, 150, 80, manager.mg_quitLevelPop), manager.YesQuitLevel);
		Click(Gui("NoQuit", 0.55f, 0.35f, 150, 80, manager.mg_quitLevelPop), manager.NoQuitLevel);
		// The rate and share popups are not stored on the manager; instead they carry the tags
		// RatePop and SharePopup.
		GameObject rate = Gui("RatePopup", 0.3f, 0.3f, 512, 320).gameObject;
		rate.tag = "RatePop";
		Click(Gui("RateNow", 0.32f, 0.35f, 120, 80, rate), manager.RateNow);
		Click(Gui("RateLater", 0.45f, 0.35f, 120, 80, rate), manager.RateLater);
		Click(Gui("RateNever", 0.58f, 0.35f, 120, 80, rate), manager.RateNo);
		GameObject share = Gui("SharePopup", 0.3f, 0.3f, 512, 320).gameObject;
		share.tag = "SharePopup";
		Click(Gui("ShareNow", 0.32f, 0.35f, 120, 80, share), manager.ShareNow);
		Click(Gui("ShareLater", 0.45f, 0.35f, 120, 80, share), manager.ShareLater);
		Click(Gui("ShareNever", 0.58f, 0.35f, 120, 80, share), manager.ShareNo);
		manager.mg_winTxt = Gui("WinText", 0.3f, 0.8f, 512, 100).gameObject;
		manager.WishBoard = Gui("WishBoard", 0.3f, 0.5f, 512, 200).gameObject;
		manager._LevelWinPage = Page("LevelWinPage");
		manager.CongratsBoard = In(manager._LevelWinPage, Gui("CongratsBoard", 0.2f, 0.15f, 852, 606));
		manager.NextButton = In(manager._LevelWinPage, Gui("NextButton", 0.65f, 0.2f, 84, 83));
		manager.Share = In(manager._LevelWinPage, Gui("Share", 0.4f, 0.2f, 84, 83));
		manager.ScoreText = In(manager._LevelWinPage, Text("ScoreText", 0.5f, 0.6f));
		manager.BonusScore = In(manager._LevelWinPage, Text("BonusScore", 0.5f, 0.5f));
		manager.TotalScore = In(manager._LevelWinPage, Text("TotalScore", 0.5f, 0.4f));

		// Water is a solid 2-unit slab whose top lies at y 0, and water_plane_top is a trigger at
		// the same level; the island, tagged Ground, lies 110 ahead.
		Box(Obj("Water", 0, -1, 0, tag: "Water"), 400, 2, 400);
		Box(Obj("water_plane_top", 0, 0, 0), 400, 1, 400, true);
		Box(Obj("Island", 0, 0, 110, tag: "Ground"), 80, 4, 40);

		// The shark is the Player-tagged object that AutoCam follows; it has a Rigidbody with mass
		// 15 and a solid 2 by 1 by 4 collider.
		GameObject shark = Obj("Shark", 0, 0.5f, 0, tag: "Player");
		shark.AddComponent<Rigidbody>().mass = 15;
		Box(shark, 2, 1, 4);
		shark.AddComponent<Animation>();
		shark.AddComponent<Controller>();
		Obj("Armature", 0, 0.5f, 0, shark);

		// Eight people at z = 14 + 7i, from 14 to 63, each with a trigger collider: even i are men
		// with Enemy and the tag EnemyMale, odd i are girls with WalkingGirl and the tag
		// EnemyFeMale.
		for (int i = 0; i < 8; i++)
		{
			bool male = i % 2 == 0;
			float z = 14 + 7 * i;
			GameObject person = Obj((male ? "Man" : "Girl") + (i + 1), 0, 1, z, tag: male ? "EnemyMale" : "EnemyFeMale");
			Box(person, 3, 3, 3, true);
			person.AddComponent<Animator>();
			if (male) person.AddComponent<Enemy>(); else person.AddComponent<WalkingGirl>();
			// Only i = 7, Girl8 at z 63, runs: four points form an 8-unit square around her, from
			// (-4, z - 4) round to (-4, z + 4), and continue skips the walking setup.
			if (i == 7)
			{
				RunnerScript runner = person.AddComponent<RunnerScript>();
				runner._pnt1 = Obj("RunPoint1", -4, 1, z - 4).transform;
				runner._pnt2 = Obj("RunPoint2", 4, 1, z - 4).transform;
				runner._pnt3 = Obj("RunPoint3", 4, 1, z + 4).transform;
				runner._pnt4 = Obj("RunPoint4", -4, 1, z + 4).transform;
				runner._speed = 3;
				continue;
			}
			// Everyone else walks 4 units forward from their own start and loops.
			WalkingCharacter walk = person.AddComponent<WalkingCharacter>();
			walk._iniPosi = Obj("WalkFrom" + (i + 1), 0, 1, z).transform;
			walk._walkTo = Obj("WalkTo" + (i + 1), 0, 1, z + 4).transform;
			walk._speed = 1.5f;
			walk._loopWalk = true;
		}

		// The tag comes from the array, so the Objects item is named Crate but tagged Objects; x
		// is -6, 0 and 6, all at z 8.
		string[] things = { "Objects", "Ball", "Bullet" };
		for (int i = 0; i < 3; i++)
		{
			GameObject thing = Obj(things[i] == "Objects" ? "Crate" : things[i], -6 + 6 * i, 0.5f, 8, tag: things[i]);
			thing.AddComponent<Rigidbody>().mass = 5;
			Box(thing, 1, 1, 1);
		}

		GameObject boatFloat = Obj("BoatFloat", 30, 0, 30);
		// The boat is a child of BoatFloat, with point A at z 60, point B at z 20 and a look-at
		// point at (30, 0, 0).
		BoatMove boat = Obj("Boat", 30, 0.5f, 30, boatFloat).AddComponent<BoatMove>();
		boat._boatFloat = boatFloat;
		boat._pointA = Obj("BoatPointA", 30, 0, 60).transform;
		boat._pointB = Obj("BoatPointB", 30, 0, 20).transform;
		boat._lookAt = Obj("BoatLookAt", 30, 0, 0).transform;
		boat._speed = 5;
		boat._goToPntB = true;
		boat._sideWave = true;
		Obj("Blockade", -30, 0, 40).AddComponent<BlockadeScript>();
	}

	// ---- LevelFail ----
	static void LevelFail()
	{
		LevelFail fail = Obj("LevelFail").AddComponent<LevelFail>();
		// All five start at viewport y 1.5, above the top of the screen.
		fail.Board = Gui("Board", 0.5f, 1.5f, 844, 433);
		fail.Title = Gui("Title", 0.5f, 1.5f, 491, 95);
		fail.RetryButton = Gui("RetryButton", 0.5f, 1.5f, 126, 124);
		fail.Mgames = Gui("Mgames", 0.5f, 1.5f, 84, 83);
		fail.Home = Gui("Home", 0.5f, 1.5f, 84, 83);
	}

	// ---- UnderWaterScene ----
	static void UnderWaterScene()
	{
		// The camera is 20 units behind the shark at the same height.
		GameObject cam = MainCamera(0, 50, -45, 0);
		CameraShift shift = cam.AddComponent<CameraShift>();
		shift.btn_Up = Gui("CamUp", 0.93f, 0.6f, 64, 64);
		shift.btn_Down = Gui("CamDown", 0.93f, 0.45f, 64, 64);
		Sound("UnderWaterSound"); Sound("SurfaceSound"); Sound("WinMusic"); Sound("Eating"); Sound("UnderWaterMine");

		// The floor collider is 20 thick around y 0, so its top is at y 10.
		GameObject floor = Obj("SeaFloor", 0, 0, -25, tag: "Ground");
		Box(floor, 400, 20, 400);

		// The shark object has a kinematic Rigidbody and a large trigger; its child body, tagged
		// PlayerBody, carries the solid 2 by 1.5 by 5 collider.
		GameObject shark = Obj("Shark", 0, 50, -25, tag: "Player");
		shark.AddComponent<Rigidbody>().isKinematic = true;
		Box(shark, 6, 4, 8, true);
		GameObject body = Obj("SharkBody", 0, 50, -25, shark, "PlayerBody");
		Box(body, 2, 1.5f, 5);
		body.AddComponent<SkinnedMeshRenderer>();
		SharkController controller = shark.AddComponent<SharkController>();
		controller._swimSpeed = 10;
		controller.gravity = 9.81f;
		controller._seaFloor = floor.transform;
		// The target and follow objects start on the shark but are not its children, so they do
		// not move with it.
		controller._targetDirection = Obj("SharkTarget", 0, 50, -25).transform;
		controller._sharkFollow = Obj("SharkFollow", 0, 50, -25);
		controller._sharkFollow.AddComponent<CharacterController>();
		controller._sharkAnim = Obj("SharkModel", 0, 50, -25, shark);
		controller._sharkAnim.AddComponent<Animator>();
		controller._bleedEffect = Obj("SharkBlood", 0, 50, -23, shark).AddComponent<ParticleEmitter>();
		// The mouth and ground-check triggers are children that hold the controller; the ground
		// check hangs 1.5 below the shark.
		GameObject mouth = Obj("SharkMouth", 0, 50, -25, shark);
		Box(mouth, 3, 2, 2, true);
		mouth.AddComponent<EatFishEffect>()._sharkCall = controller;
		GameObject ground = Obj("GroundCheck", 0, 48.5f, -25, shark);
		Box(ground, 2, 1, 2, true);
		ground.AddComponent<GroundDetection>()._sharkScript = controller;
		controller._blockade1 = Obj("Blockade1", -40, 30, -20).transform;
		controller._blockade2 = Obj("Blockade2", 40, 30, -20).transform;
		controller._blockade1.gameObject.AddComponent<BlockadeScript>();
		controller._blockade2.gameObject.AddComponent<BlockadeScript>();

		// Three groups at x 15, 35 and 55, each with its end point 15 further along x; fish are
		// numbered g × 4 + i + 1, so 1 to 12. In a group, i % 2 × 2 and the integer i / 2 make a 2
		// by 2 grid: for x 15, SmallFish1 is at (14, 49.5), SmallFish2 at (16, 49.5), SmallFish3
		// at (14, 50.5) and SmallFish4 at (16, 50.5).
		for (int g = 0; g < 3; g++)
		{
			float x = 15 + 20 * g;
			GameObject group = Obj("FishGroup" + (g + 1), x, 50, -25);
			Box(group, 12, 8, 8, true);
			FishGroupMovement fish = group.AddComponent<FishGroupMovement>();
			fish._iniPosi = Obj("FishStart" + (g + 1), x, 50, -25).transform;
			fish._endPosi = Obj("FishEnd" + (g + 1), x + 15, 50, -25).transform;
			fish._speed = 2;
			for (int i = 0; i < 4; i++)
			{
				GameObject small = Obj("SmallFish" + (g * 4 + i + 1), x - 1 + i % 2 * 2, 49.5f + i / 2, -25, group, "SmallFish");
				small.AddComponent<SkinnedMeshRenderer>();
				Box(small, 1, 1, 1, true);
			}
		}

		// The mine floats without gravity at x -15, with its explosion emitter as a child, and its
		// _bombDamage is 40.
		GameObject mine = Obj("WaterMine", -15, 50, -25);
		mine.AddComponent<Rigidbody>().useGravity = false;
		Box(mine, 2, 2, 2);
		mine.AddComponent<MeshRenderer>();
		Obj("Explosion", -15, 50, -25, mine).AddComponent<ParticleEmitter>();
		mine.AddComponent<WaterMine>()._bombDamage = 40;

		GameManagerUW manager = Obj("GameManagerUW").AddComponent<GameManagerUW>();
		// The play area is the parent of the in-game HUD: score, cash, health bar, joystick and
		// pause all sit under it.
		GameObject play = Obj("PlayArea");
		manager._playArea = play;
		manager._scoreCount = Text("ScoreCount", 0.75f, 0.95f, play);
		manager._inCashDisplay = Text("InCash", 0.55f, 0.95f, play);
		manager._healthBar = Gui("HealthBar", 0.02f, 0.6f, 30, 200, play);
		manager._joystick = Gui("Joystick", 0.05f, 0.05f, 200, 200, play);
		Click(Gui("Pause", 0.9f, 0.85f, 84, 83, play), manager.PausePage);
		manager._pausePage = Gui("PausePage", 0.3f, 0.3f, 512, 320).gameObject;
		Click(Gui("Resume", 0.45f, 0.35f, 150, 80, manager._pausePage), manager.BackToGame);
		manager._levelEndUI = Page("LevelEndUI");
		In(manager._levelEndUI, Gui("EndBoard", 0.2f, 0.15f, 852, 606));
		manager._cashDisplay = In(manager._levelEndUI, Text("CashDisplay", 0.5f, 0.6f));
		manager._presentScore = In(manager._levelEndUI, Text("PresentScore", 0.5f, 0.5f));
		manager._HighestScore = In(manager._levelEndUI, Text("HighestScore", 0.5f, 0.4f));
		manager._bubbleMenu = Obj("BubbleMenu", 0.5f, 0.5f);
		manager._ray = Obj("Ray", 0.5f, 0.5f);
		manager._starvedPage = Obj("StarvedPage");
		manager._sharkBody = body;
		manager._sharkPlayer = shark;
		// Five blank skins, SharkSkin1 to SharkSkin5.
		manager._sharkTextures = Blanks("SharkSkin", 5);

		// The light sits high at y 120; the bubbles animate their own renderer through Bubble1 to
		// Bubble3 with a 0.2 delay and loop.
		Obj("UnderWaterLight", 0, 120, 0).AddComponent<UnderWaterLightEffect>()._speed = 10;
		ParticleTexture bubbles = Obj("Bubbles", 5, 40, -20).AddComponent<ParticleTexture>();
		bubbles.gameObject.AddComponent<MeshRenderer>();
		bubbles._target = bubbles.gameObject;
		bubbles._texture = Blanks("Bubble", 3);
		bubbles._delay = 0.2f;
		bubbles.loopAnim = true;
		Obj("SinkingWreck", 60, 80, 20).AddComponent<TestDown>();
	}
}
