/*
 * Runs one level's session: on start it picks or restores the kill target, reads the level number
 * from the scene name and sizes the win-board textures. Each frame it refreshes the score, and
 * once finished targets reach the target it plays win music and schedules FinishLevel. FinishLevel
 * raises the saved island unlock and calls LevelCompleteUI, which writes bonus, total and cash to
 * PlayerPrefs and schedules rating, share and purchase popups through delayed Invoke calls keyed
 * to the level and its play count. The fail and quit paths stop the crowd audio, hide the HUD and
 * controls, and keep the target so a retry reuses it. State is shared with other scripts through
 * static fields and PlayerPrefs.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

	/// <summary>
	/// Static handle to the enabled instance. OnEnable sets it only when it is empty, so a second
	/// instance leaves the first registered, while OnDisable clears it no matter which instance is
	/// disabled.
	/// </summary>
	public static GameManager _gameManagerScript;
	/// <summary>
	/// Kills needed to finish the level. Update compares it against TargetsFinished, and the
	/// counter shows it after the slash.
	/// </summary>
	public int LevelTarget;
	public int CurrentLevel;
	public int Bonus;
	/// <summary>
	/// Set to 1 after the fail music first plays, so repeated LevelHasFailed calls don't restart
	/// it; Start resets it to 0.
	/// </summary>
	public int _levelFailMusicPlay;
	public static int TargetsFinished;
	public static int _killnumber;
	public static bool LevelCompleted;
	public GUIText ScoreHUD;
	public GUIText CounterText;
	public GUITexture CongratsBoard;
	public GUITexture NextButton;
	public GUITexture Share;
	public GameObject WishBoard;
	public GameObject Controlls;
	public GameObject gameHUD;
	public GameObject _adFREE;
	public static int TargetRef;
	/// <summary>
	/// Previous target; the next target is drawn starting one above it.
	/// </summary>
	public static int _prevTask;


	public UIparent _LevelWinPage;
	public UIparent _GameWinPage;

	public GUIText ScoreText;
	public GUIText TotalScore;
	public GUIText BonusScore;

	public AudioSource _peopleScream;
	public AudioSource _levelFailMusic;
	public AudioSource _winMusic;

	public bool checkAdd;

	public GameObject mg_quitLevelPop;
	public GameObject mg_winTxt;

	public GameObject mg_rateUs;
	public GameObject mg_shareMe;

	/// <summary>
	/// Reference layout that the authored texture sizes assume; GuiTextureSizer scales by the
	/// screen size over these.
	/// </summary>
	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;

	void OnEnable ()
	{
		// The first enabled instance registers; in the intro scene the shark selection is also
		// forced to 1.
		if (GameManager._gameManagerScript == null) {

			GameManager._gameManagerScript = this;
			if (Application.loadedLevelName == "IntroScene") {
				StaticVariables._sharkSelected = 1;
			}
		}
	}


	void OnDisable ()
	{
		if (GameManager._gameManagerScript != null) {
			GameManager._gameManagerScript = null;
		}
	}

	void Start ()
	{

		// FindGameObjectWithTag only returns active objects, so these popups must be active in the
		// scene when Start runs; they are hidden right after being found.
		mg_rateUs = GameObject.FindGameObjectWithTag ("RatePop");
		mg_rateUs.SetActive (false);

		mg_shareMe = GameObject.FindGameObjectWithTag ("SharePopup");
		mg_shareMe.SetActive (false);

		mg_quitLevelPop.SetActive (false);

		if (Application.loadedLevelName == "IntroScene") {
			mg_winTxt.SetActive (false);
		}

		checkAdd = false;
		_levelFailMusicPlay = 0;
		_peopleScream = GameObject.FindGameObjectWithTag ("PeopleScream").GetComponent<AudioSource> ();
		_levelFailMusic = GameObject.FindGameObjectWithTag ("LevelFailMusic").GetComponent<AudioSource> ();
		_winMusic = GameObject.FindGameObjectWithTag ("WinMusic").GetComponent<AudioSource> ();
		_prevTask = StaticVariables._presentKillTask;

		gameHUD = GameObject.Find ("HealthBarObjs");
		// A new attempt draws a fresh target, while a retry reuses the stored one so the goal
		// stays the same.
		if (!StaticVariables._retryMission) {
			// Once the stored target reaches 12, the range restarts from 3, so the next draw
			// starts at 4.
			if (StaticVariables._presentKillTask >= 12) {
				StaticVariables._presentKillTask = 3;
				_prevTask = 3;
			}
			// The int overload of Random.Range excludes its upper bound, so with _prevTask 5 and
			// _limitInc 10 the target is 6 to 9.
			LevelTarget = Random.Range (_prevTask + 1, StaticVariables._limitInc);

			// The upper bound grows by one for each new level and stops growing at 15.
			if (StaticVariables._limitInc < 15) {
				StaticVariables._limitInc++;
			}

			_killnumber = LevelTarget;
			// Stored so that a retry can reuse the same target.
			StaticVariables._presentKillTask = LevelTarget;
		} else {
			LevelTarget = StaticVariables._presentKillTask;
		}

		TargetRef = LevelTarget;
		CounterText = GameObject.Find ("CounterText").GetComponent<GUIText> ();
		Time.timeScale = 1;
		WishBoard.SetActive (false);
		TargetsFinished = 0;
		LevelCompleted = false;
		// The intro scene has no numeric level. Other scenes save their number under "Level",
		// which LevelFail reads to reload the level.
		if (Application.loadedLevelName != "IntroScene") {
			AssignCurrentLevel ();
			PlayerPrefs.SetInt ("Level", CurrentLevel);
		}

		Controlls = GameObject.Find ("Controlls");
		GuiTextureSizer (CongratsBoard, 852f, 606f);
		GuiTextureSizer (NextButton, 84f, 83f);

		ScoreHUD = GameObject.Find ("ScoreHUD").GetComponent<GUIText> ();
		GuiTextureSizer (Share, 84f, 83f);

		// GUITexture positions are normalized viewport coordinates, so these values place the
		// board and buttons independent of resolution.
		CongratsBoard.transform.position = new Vector3 (0.2f, 0.15f, 0f);
		NextButton.transform.position = new Vector3 (0.65f, 0.2f, 1f);
		Share.transform.position = new Vector3 (0.4f, 0.2f, 1f);

		if (gameConfigs.mee) {
						gameConfigs.mee.runActions (gameConfigs.INGAME_page, 1);
				}
		Invoke ("CallGamePlayAd", 2.0f);

	}

	private void CallGamePlayAd ()
	{

		if (Application.platform == RuntimePlatform.Android) {
			print ("calling add in INGAME");
			// The per-level PlayerPrefs flag makes the InGameUnique event fire only once per level
			// on this device.
			if (PlayerPrefs.GetInt ("SC1LV" + CurrentLevel, 0) == 0) {
				Analytics.gua.sendEventHit ("InGameUnique", "SC1LV" + CurrentLevel, null, -1);
				PlayerPrefs.SetInt ("SC1LV" + CurrentLevel, 1);
				Debug.Log ("done tracking for SC1 level No=" + CurrentLevel);
			}


		}
	}


	void Update ()
	{

		ScoreHUD.text = PlayerPrefs.GetInt ("LevelScore").ToString ();
		// LevelCompleted latches so the win sequence runs once, and a level already failed can't
		// also complete.
		if ((TargetsFinished >= LevelTarget) && (!TimeManager.LevelFailed && !LevelCompleted)) {
			LevelCompleted = true;

			if (_peopleScream.isPlaying == true) {
				_peopleScream.Stop ();
			}
			
			if (_winMusic.isPlaying == false) {
				_winMusic.Play ();
			}
			// The HUD is hidden right away, but the controls stay active until FinishLevel runs
			// one second later.
			Invoke ("FinishLevel", 1.0f);
			Debug.Log ("Level Complete");
			GameObject.Find ("HealthBarObjs").SetActive (false);
		}
		
				InputActions ();
	}

	void InputActions ()
	{
		if (Input.GetKeyDown (KeyCode.Escape) && Controller.sb_taskSeen) {
				}
	}

	void AssignCurrentLevel ()
	{

			// Skips the first five characters of the scene name and parses the rest, so "Level3"
			// gives 3. A non-numeric remainder makes int.Parse throw a FormatException.
			CurrentLevel = int.Parse (Application.loadedLevelName.Substring (5));
			StaticVariables._currentLevel = CurrentLevel;
			StaticVariables._nextLevel = CurrentLevel + 1;
			Debug.Log ("Curr Level Is _" + CurrentLevel);
	}

	void FinishLevel ()
	{
		Controlls.SetActive (false);
		// This only ever raises the saved unlock. Finishing level 2 sets it to 3 when it was lower
		// and leaves a saved 5 unchanged.
		if ((CurrentLevel + 1) > PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked)) {
			PlayerPrefs.SetInt (SharkGameEnum._islandUnlocked, CurrentLevel + 1);	
		}
		LevelCompleteUI ();
	}

	void OnGUI ()
	{
		
			// Shows progress such as "3/7" for three of seven kills.
			CounterText.text = TargetsFinished.ToString () + "/" + LevelTarget.ToString ();

	}

	private void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight)
	{
			// Scales both sides linearly from the 1280x800 layout, so an 84-wide texture on a
			// 1920-wide screen becomes 126 pixels.
			guitextureName.pixelInset = new Rect (0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));	
	}

	//Level win UI functionality
	void LevelCompleteUI ()
	{

		_LevelWinPage.MoveInGUI ();
		
        if (Application.loadedLevelName == "IntroScene") {
            Invoke ("TextMsgWin", 1.0f);
            PlayerPrefs.SetString (MyGameprefs.Is_GameNew, "false");
        }
		// Random.Range(4, 6) yields 4 or 5, so level 3 earns a bonus of 120 or 150.
		Bonus = CurrentLevel * 10 * Random.Range (4, 6);
		PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + PlayerPrefs.GetInt ("LevelScore") + Bonus);
		ScoreText.text = PlayerPrefs.GetInt ("LevelScore").ToString ();
		TotalScore.text = PlayerPrefs.GetInt ("TotalScore").ToString ();
		BonusScore.text = Bonus.ToString ();

		// Cash is tiered by level score: under 500 adds 250, 500–999 adds 300, 1000–1999 adds 500,
		// 2000–2999 adds 750, and 3000 or more adds 1000.
		if (PlayerPrefs.GetInt ("LevelScore") < 500) {
						PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) + 250);
				} else if (PlayerPrefs.GetInt ("LevelScore") >= 500 && PlayerPrefs.GetInt ("LevelScore") < 1000) {
						PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) + 300);
				} else if (PlayerPrefs.GetInt ("LevelScore") >= 1000 && PlayerPrefs.GetInt ("LevelScore") < 2000) {
						PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) + 500);
				} else if (PlayerPrefs.GetInt ("LevelScore") >= 2000 && PlayerPrefs.GetInt ("LevelScore") < 3000) {
						PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) + 750);
				} else if (PlayerPrefs.GetInt ("LevelScore") >= 3000) {
			PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) + 1000);
				}
				// checkAdd limits the completion ad to one schedule per level. LevelHasFailed also
				// sets it and levelreplay does not clear it, so a level replayed after failing
				// schedules no completion ad.
				if (!checkAdd) {
						checkAdd = true;
			Invoke ("LevelCompletedAd", gameConfigs.LcAdDelay);
				}

				// Level and play count are combined into one milestone number, which is matched
				// against the configured rate and share lists.
				int lvlCond = CheckLevelNumber ();

			print("Show Rating Popup::::::::::::::::"+lvlCond);
			for(int i=0;i<gameConfigs.RateLevels_ex.Count;i++)
			{
				if(gameConfigs.RateLevels_ex[i]==lvlCond)
				{
					print ("Show Rating Popup 1");
					// The rating popup needs an unrated game and no earlier "No" answer. Each
					// matching list entry schedules its own Invoke.
					if(PlayerPrefs.GetString(SharkGameEnum._ratedGame)!="true")
					{
					print ("Show Rating Popup 2");
						if(!StaticVariables.sv_noRate)
						{
						Invoke ("RatePopUp", 2f);
				}
			}
		}
	}
		
			// Milestone 3 (level 1 on its third play) schedules the share popup regardless of the
			// share list or the opt-outs.
			if (lvlCond == 3) {
		        Invoke ("SharePopUp", 2f);
				}   

			for (int i = 0; i < gameConfigs.ShareLevels_ex.Count; i++) 
			{
					if (gameConfigs.ShareLevels_ex [i] == lvlCond) 
					{
				// GetString returns an empty string for a missing key, so the popup only shows
				// once "gameShared" has been written as "false".
				if (PlayerPrefs.GetString("gameShared") == "false") 
				{
					if(!StaticVariables.sv_noShare)
					{
					Invoke ("SharePopUp", 2f);
							}
				}
						print ("Show share Popup 1");
					}
			}



		if (!StaticVariables.sv_allLevelsUnlocked) {
			if (StaticVariables._lvl1played == 2 && CurrentLevel == 1) {
				Invoke ("BuyLevelsCall", 1.25f);

			} else if (StaticVariables._lvl2played == 2 && CurrentLevel == 2) {
	
				Invoke ("BuyLevelsCall", 1.25f);

			} else if (StaticVariables._lvl3played == 2 && CurrentLevel == 3) {
		
				Invoke ("BuyLevelsCall", 1.25f);

			} else if (StaticVariables._lvl5played == 1 && CurrentLevel == 5) {
		
				Invoke ("BuyLevelsCall", 1.25f);

			}

		}


		if (!StaticVariables.sv_allSharksUnlocked) {
			if (StaticVariables._lvl2played == 0 && CurrentLevel == 2) {
				Invoke ("BuySharksCall", 1.25f);
			} else if (StaticVariables._lvl3played == 0 && CurrentLevel == 3) {
				Invoke ("BuySharksCall", 1.25f);
			} else if (StaticVariables._lvl4played == 1 && CurrentLevel == 4) {
				Invoke ("BuySharksCall", 1.25f);
			} else if (StaticVariables._lvl5played == 2 && CurrentLevel == 5) {
				Invoke ("BuySharksCall", 1.25f);
			}
		}
	}

	/// <summary>
	/// Maps levels 1–5 with play counts 0–2 to (level−1)*3 + count + 1. For example, level 2 with
	/// count 1 gives 5. Any other level or count returns 0.
	/// </summary>
	public int CheckLevelNumber ()
	{
		switch (CurrentLevel) {
		case 1:
			switch (StaticVariables._lvl1played) {
			case 0:
				return 1;
			
			case 1:
				return 2;
			
			case 2:
				return 3;
			
			}
			break;
		
		case 2:
			switch (StaticVariables._lvl2played) {
			case 0:
				return 4;
			
			case 1:
				return 5;
			
			case 2:
				return 6;
			
			}
			break;
		
		case 3:
			switch (StaticVariables._lvl3played) {
			case 0:
				return 7;
			
			case 1:
				return 8;
			case 2:
				return 9;
			}
			break;

		case 4:
			switch (StaticVariables._lvl4played) {
			case 0:
				return 10;
			
			case 1:
				return 11;
			case 2:
				return 12;
			}
			break;

		case 5:
			switch (StaticVariables._lvl5played) {
			case 0:
				return 13;
			
			case 1:
				return 14;
			case 2:
				return 15;
			}
			break;





		}
		return 0;
	}
	
	
	void GameCompleteUI ()
	{
	}

	/// <summary>
	/// Restores a failed level in place without reloading the scene: health goes back to 100, the
	/// HUD and controls return, the fail flag and timer are reset to 25, and time resumes.
	/// TargetsFinished is kept.
	/// </summary>
	public void levelreplay ()
	{
			print (TargetsFinished + "TargetsFinished");
			print (LevelTarget + "LevelTarget");

			Controller.Health = 100;
			gameHUD.SetActive (true);
			Controlls.SetActive (true);
			TimeManager.LevelFailed = false;
			TimeManager.instance.timerfalse = false;
			TimeManager.guiTime = 25;
			TimeManager.instance._lvlreplay.SetActive (false);
			Time.timeScale = 1;
	}


	/// <summary>
	/// Shared by the fail and quit paths. It stops the crowd audio, plays the fail music once,
	/// keeps the target for a retry outside the intro, and hides the HUD and controls.
	/// </summary>
	public void LevelHasFailed ()
	{
		if (_peopleScream.isPlaying == true) {
						_peopleScream.Stop ();
				}
	
		if (!_levelFailMusic.isPlaying && _levelFailMusicPlay == 0) {
						_levelFailMusic.Play ();
						_levelFailMusicPlay = 1;
				}
		if (Application.loadedLevelName != "IntroScene") {
			StaticVariables._presentKillTask = LevelTarget;	
		}

		gameHUD.SetActive (false);
		Controlls.SetActive (false);
		if (!checkAdd) {
						checkAdd = true;
				}
		// Marks the game as no longer new only when that key was never written.
		if (!PlayerPrefs.HasKey (MyGameprefs.Is_GameNew)) {
			PlayerPrefs.SetString (MyGameprefs.Is_GameNew, "false");
		}
	}

	void LevelCompletedAd ()
	{
			Debug.Log ("calling add in LEVEL COMP");
					if (gameConfigs.mee) {
			gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page, 1);

					}
	}

	public void RatePopUp ()
	{
		mg_rateUs.SetActive (true);
	}

	public void SharePopUp ()
	{
		mg_shareMe.SetActive (true);
	}
	/// <summary>
	/// Saving the rated flag stops the rating popup from being scheduled again; Rate_Coins is
	/// credited each time this runs.
	/// </summary>
	public void RateNow ()
	{
		
		mg_rateUs.SetActive (false);
		Application.OpenURL ("market://details?id=com.dorrebex.angrysharkrevenge");
		PlayerPrefs.SetString (SharkGameEnum._ratedGame, "true");
		print ("Player Rated & Coins added Sucessfully");
		PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) + gameConfigs.Rate_Coins);
	}

	public void RateLater ()
	{
		mg_rateUs.SetActive (false);
	}
	/// <summary>
	/// The opt-out is a static field, so it lasts for the running session but is not saved to
	/// PlayerPrefs.
	/// </summary>
	public void RateNo ()
	{
		StaticVariables.sv_noRate = true;
		mg_rateUs.SetActive (false);
	}

	/// <summary>
	/// Credits Share_Coins on every call and never writes the "gameShared" key that LevelCompleteUI
	/// checks.
	/// </summary>
	public void ShareNow ()
	{
		mg_shareMe.SetActive (false);
		gameConfigs.ShareNative300Games ();
		PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) + gameConfigs.Share_Coins);
	}
	
	public void ShareLater ()
	{
		mg_shareMe.SetActive (false);
	}
	
	public void ShareNo ()
	{
		StaticVariables.sv_noShare = true;
		mg_shareMe.SetActive (false);
	}

	public void BuyLevelsCall ()
	{
		Debug.Log ("Calling buyLevels popup");
	}

	public void BuySharksCall ()
	{
		Debug.Log ("Calling buySharks popup");
	}


	/// <summary>
	/// A timeScale of 0 stops Invoke timers and scaled-time motion until YesQuitLevel or
	/// NoQuitLevel sets it back to 1.
	/// </summary>
	public void QuitLevelPopUp ()
	{
		gameHUD.SetActive (false);
		Controlls.SetActive (false);
		mg_quitLevelPop.SetActive (true);
		Time.timeScale = 0;
	}

	/// <summary>
	/// Quitting counts as failing. It sets the fail flag, runs the timer's fail handler, then runs
	/// LevelHasFailed.
	/// </summary>
	public void YesQuitLevel ()
	{
		mg_quitLevelPop.SetActive (false);
		Time.timeScale = 1;
		TimeManager.LevelFailed = true;
		TimeManager.instance.CallLevelFail ();
		LevelHasFailed ();
	}

	public void NoQuitLevel ()
	{
		mg_quitLevelPop.SetActive (false);
		Time.timeScale = 1;
		gameHUD.SetActive (true);
		Controlls.SetActive (true);
	}


	public void TextMsgWin ()
	{
		mg_winTxt.SetActive (true);	
	}



}
