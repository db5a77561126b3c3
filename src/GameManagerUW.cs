/*
 * Runs one underwater round of the shark game. Start picks the shark texture and takes the health
 * bar's starting height as full health, and Update drains that height each frame while showing the
 * score and the cash it would pay. FishEaten raises health, WaterMineDamage lowers it and
 * ScoreCount adds points. When the bar empties, Update schedules GameFailUnderWater once, which
 * pays the cash tier into PlayerPrefs and brings in the end screen. PausePage and BackToGame swap
 * the play area and the pause page.
 */
using UnityEngine;

public class GameManagerUW : MonoBehaviour 
{
	public static GameManagerUW _gameMgrUW;

	public GUIText _scoreCount;
	public GUIText _inCashDisplay;
	public GUIText _cashDisplay;
	public GUIText _HighestScore;
	public GUIText _presentScore;

	public GUITexture _healthBar;				//the health bar of shark

	public float _hungerSpeed;					//speed of hunger of shark
	/// <summary>
	/// Full health is the bar's pixel height when Start runs, and FishEaten never fills the bar
	/// past it.
	/// </summary>
	public float _healthBarValue;

	private bool _sharkStarved;

	/// <summary>
	/// Keeps Update from scheduling GameFailUnderWater more than once after the bar empties.
	/// </summary>
	private bool calledDead;

	public GameObject _bubbleMenu;
	public GameObject _ray;
	public GameObject _sharkBody;
	public GameObject _starvedPage;
	public GameObject _pausePage;
	public GameObject _playArea;

	public GameObject _sharkPlayer;

	public UIparent _levelEndUI;
	
	public Texture[] _sharkTextures;

	private float GUIPageWidth = 1280;
	private float GUIPageHeight = 800;

	private int _checkCounter;

	private int _hungerCounter;
	
	public AudioSource _winMusic;
	public AudioSource _eatingSound;
	public AudioSource _BombSound;

	public GUITexture _joystick;
	
	
	void OnEnable()
	{																		//MonoBehaviour initialization call
		if (_gameMgrUW == null)
		{ _gameMgrUW = this; }
	}
	
	void OnDisable()
	{
		if (_gameMgrUW != null)
		{
			_gameMgrUW = null;
		}
	}
	
	void Awake()
	{
	}

	void Start () 
	{
		GuiTextureSizer(_joystick);

		
		// These are looked up by tag, so they replace any sources set in the inspector, and each
		// tagged object must exist in the scene.
		_winMusic = GameObject.FindGameObjectWithTag("WinMusic").GetComponent<AudioSource>();
		_eatingSound = GameObject.FindGameObjectWithTag("Eating").GetComponent<AudioSource>();
		_BombSound = GameObject.FindGameObjectWithTag("UnderWaterMine").GetComponent<AudioSource>();
		
		_cashDisplay.text = " ";
		
		_checkCounter = -1;
		_hungerCounter = 0;
		
		//set the shark model material 
		if (StaticVariables._sharkSelected == 1)															
		{
			// Selection values 1 to 5 use texture indices 0 to 4, and any other value leaves the
			// material's texture unchanged.
			_sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[0];								//set the shark material to texture 1
		}

		else if (StaticVariables._sharkSelected == 2)
		{
			_sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[1];								//set the shark material to texture 2
		}

		else if (StaticVariables._sharkSelected == 3)
		{
			print ("Entered 3rd Texture");
			_sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[2];								//set the shark material to texture 3
		}

		else if (StaticVariables._sharkSelected == 4)
		{
			_sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[3];								//set the shark material to texture 4
		}
		else if (StaticVariables._sharkSelected == 5)
		{
			_sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[4];								//set the shark material to texture 5
		}


		_healthBarValue = _healthBar.pixelInset.height;

		// Hunger starts at a tenth of full height, and Update drains 0.25 of it per second. A
		// 200-pixel bar gives 20, a drain of 5 pixels a second, and about 40 seconds from full to
		// empty.
		_hungerSpeed = (_healthBarValue / 100) * 10;
		
		calledDead = false;
		
		StaticVariables._sharkDead = false;
		
		_sharkStarved = false;

		//declaring current score so that current score will come to zero
		StaticVariables._levelScore = 0;
		
		_pausePage.SetActive(false);
		print("calling add in INGAME");
	}
	


	void Update () 
	{

		// Adds 2 hunger every 300 seconds. The modulo test opens a 0.1-second window at each
		// multiple of 300, and the counter allows one rise per multiple. At 300.05 s the remainder
		// is 0.05 and the counter 0 is below 1, so it becomes 1. A frame at 300.08 s then fails
		// the counter test.
		if (Time.timeSinceLevelLoad > 1 && (Time.timeSinceLevelLoad % 300) <= 0.1 && _hungerCounter < (int)(Time.timeSinceLevelLoad / 300))
		{
			_hungerCounter++;
			_hungerSpeed += 2;
		}
		//Display score
		_scoreCount.text = "" + StaticVariables._levelScore;
		
		//Display incash
		if (StaticVariables._levelScore >= 500 && StaticVariables._levelScore < 1000)
		{
			// Shows the cash the current score would pay, using the same tiers as
			// GameFailUnderWater, so a score of 3500 shows 2000.
			_inCashDisplay.text = "250";
		}
		else if (StaticVariables._levelScore >= 1000 && StaticVariables._levelScore < 1500)
		{
			_inCashDisplay.text = "500";
		}
		else if (StaticVariables._levelScore >= 1500 && StaticVariables._levelScore < 2000)
		{
			_inCashDisplay.text = "750";
		}
		else if (StaticVariables._levelScore >= 2000 && StaticVariables._levelScore < 3000)
		{
			_inCashDisplay.text = "1000";
		}
		else if (StaticVariables._levelScore >= 3000 && StaticVariables._levelScore < 4000)
		{
			_inCashDisplay.text = "2000";
		}
		else if (StaticVariables._levelScore >= 4000 && StaticVariables._levelScore < 8000)
		{
			_inCashDisplay.text = "2500";
		}
		else if (StaticVariables._levelScore >= 8000)
		{
			_inCashDisplay.text = "4000";
		}
		else if (StaticVariables._levelScore < 500)
		{
			_inCashDisplay.text = "0";
		}
		
		
		
		// The drain is scaled by deltaTime so it runs per second, and the last step can take the
		// height below zero.
		if(_healthBar.pixelInset.height  > 0 )
		{
			_healthBar.pixelInset = new Rect(_healthBar.pixelInset.x , _healthBar.pixelInset.y , _healthBar.pixelInset.width , _healthBar.pixelInset.height - 0.25f* Time.deltaTime * _hungerSpeed);
		}
		else 
		{
			StaticVariables._sharkDead = true;
			if(!calledDead)
			{
				calledDead = true;
				Invoke ("GameFailUnderWater", 2);
			}
		}
	}
	
	
	/// <summary>
	/// Plays the eating sound unless it is already playing, then adds health capped at full. With
	/// full 200, height 190 and a gain of 30, the height becomes 220 and is clamped back to 200. At
	/// full health nothing is added.
	/// </summary>
	public void FishEaten (float _gainHealth)										//method to increase health 
	{
		if (!_eatingSound.isPlaying)
		{
			_eatingSound.Play();
		}

		if(_healthBar.pixelInset.height  < _healthBarValue  )
		{
			_healthBar.pixelInset = new Rect (_healthBar.pixelInset.x, _healthBar.pixelInset.y, _healthBar.pixelInset.width, _healthBar.pixelInset.height + _gainHealth ) ;

			if(_healthBar.pixelInset.height  > _healthBarValue  )
			{
				_healthBar.pixelInset = new Rect (_healthBar.pixelInset.x, _healthBar.pixelInset.y, _healthBar.pixelInset.width, _healthBarValue) ;
			}
		}

	}

	/// <summary>
	/// Subtracts health with no floor, so if the height reaches zero or below, the next Update
	/// starts the fail sequence.
	/// </summary>
	public void WaterMineDamage(float _minusHealth)
	{
		_BombSound.Play();
		iTween.ShakePosition (Camera.main.gameObject, iTween.Hash("x", 1, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutElastic));
		iTween.ShakeRotation (Camera.main.gameObject, iTween.Hash("z", 1, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutElastic));

		_sharkPlayer.GetComponent<SharkController>().PushEffect();
		_healthBar.pixelInset = new Rect (_healthBar.pixelInset.x, _healthBar.pixelInset.y, _healthBar.pixelInset.width, _healthBar.pixelInset.height - _minusHealth ) ;
	}



	/// <summary>
	/// Counts each fish once: the first call hides its skinned mesh and adds the score, and later
	/// calls for the same hidden fish add nothing.
	/// </summary>
	public void ScoreCount (int _score, GameObject fishAte)						//method which updates score
	{
		if (fishAte.GetComponent<SkinnedMeshRenderer>().enabled)
		{
			fishAte.GetComponent<SkinnedMeshRenderer>().enabled = false;
			StaticVariables._levelScore += _score;
		}
		print ("score: " + StaticVariables._levelScore);
	}


	/// <summary>
	/// Pays the tier for the final score into the stored cash total, so every call adds again, and
	/// scores under 500 add nothing. A score of 1200 shows and adds 500.
	/// </summary>
	public void GameFailUnderWater()
	{
		if (!_winMusic.isPlaying)
		{
			_winMusic.Play();
		}

		if (StaticVariables._levelScore >= 500 && StaticVariables._levelScore < 1000)
		{
			_cashDisplay.text = "250";
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 250); 
		}
		else if (StaticVariables._levelScore >= 1000 && StaticVariables._levelScore < 1500)
		{
			_cashDisplay.text = "500";
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 500);
		}
		else if (StaticVariables._levelScore >= 1500 && StaticVariables._levelScore < 2000)
		{
			_cashDisplay.text = "750";
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 750); 
		}
		else if (StaticVariables._levelScore >= 2000 && StaticVariables._levelScore < 3000)
		{
			_cashDisplay.text = "1000";
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 1000); 
		}
		else if (StaticVariables._levelScore >= 3000 && StaticVariables._levelScore < 4000)
		{
			_cashDisplay.text = "2000";
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 2000);
		}
		else if (StaticVariables._levelScore >= 4000 && StaticVariables._levelScore < 8000)
		{
			_cashDisplay.text = "2500";
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 2500);
		}
		else if (StaticVariables._levelScore >= 8000)
		{
			_cashDisplay.text = "4000";
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 4000); 
		}
		else if (StaticVariables._levelScore < 500)
		{
			_cashDisplay.text = "0";
		}

		_playArea.SetActive(false);

		_levelEndUI.MoveInGUI();

		_sharkStarved = true;
		
		iTween.ScaleTo(_bubbleMenu, iTween.Hash("x",0.8,"y",0.8,"time",1,"delay", 0.2 ,"easetype", iTween.EaseType.easeInOutSine));
		iTween.ScaleTo(_ray, iTween.Hash("x",1,"y",1,"time", 1, "delay", 0.8 ,"easetype", iTween.EaseType.easeInOutSine));

		_HighestScore.text = StaticVariables._levelScore.ToString();

		_presentScore.text = StaticVariables._levelScore.ToString();
		
		print("Level Failed");
		
		Invoke ("LevelFailed",2);
	}

	void LevelFailed()
	{
		print ("calling add in LEVEL FAIL");
	}
	
	/// <summary>
	/// ignoretimescale lets the bubble menu tween run whatever Time.timeScale is.
	/// </summary>
	public void PausePage()
	{
		_playArea.SetActive(false);
		_pausePage.SetActive(true);
		
		iTween.ScaleTo(_bubbleMenu, iTween.Hash("x",0.8,"y",0.8,"time",0.2,"delay",0,"easetype", iTween.EaseType.easeInOutSine, "ignoretimescale", true));
	}
	
	public void BackToGame()
	{
		_playArea.SetActive(true);
		_pausePage.SetActive(false);
		
		iTween.ScaleTo(_bubbleMenu, iTween.Hash("x",0,"y",0,"time",0,"delay",0,"easetype", iTween.EaseType.easeInOutSine, "ignoretimescale", true));	
	}

	/// <summary>
	/// Scales a GUITexture from the 1280 by 800 reference layout to the screen, anchored at 0,0. A
	/// 128-pixel-wide texture on a 1920-pixel screen gets 1920 * 128 / 1280 = 192 pixels, and the
	/// float fields keep the ratio from being truncated.
	/// </summary>
	void GuiTextureSizer( GUITexture GUITextureName )
	{
		GUITextureName.pixelInset = new Rect (0,0, Screen.width * (GUITextureName.texture.width / GUIPageWidth), Screen.height * (GUITextureName.texture.height / GUIPageHeight));
	}
}
