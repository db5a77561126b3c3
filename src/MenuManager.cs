using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

	public static MenuManager _menuMgr;
	public static MenuManager _rateCheck;

	public static bool storepage;
	public static int _sharkNumber;

	public GameObject _underWaterShark;
	public GameObject _prevBtn;
	public GameObject _nextBtn;
	public GameObject _mainCamera;
	public GameObject Watchvideo, Videoshark;

	public GameObject[] _skarkPlayer;
	public GameObject[] _sharkVisible;
	public GameObject[] _sharkTeeth;

	public UIparent _settingsPage, _playGame, _storePage, _menuPage;
	public UIparent _sharkDisplay, _sharkSelection, _shark1, _shark2, _shark3, _shark4,_shark5;
	public bool _buttonPressed;
	public static bool _surface;
	public static bool _underSea;

	public GUIText _cashText,_shark2Price,_shark3Price,_shark4Price,_shark5Price,sharkvideotext;
	public GUITexture 	_sharkBougt,
		_notEnoughMoney,buy1,buy2,buy3,buy4,
		_shark2Bubble,_shark3Bubble,_shark4Bubble,_shark5Bubble,
		_lock, _menuTitle, _menuBubble;
	public GameObject mg_showSharkBuy;
	public GameObject mg_showRateMe;
	public HideWhenUnlocked mscript_checkSharks;

	public static string activepage;
	void OnEnable()
	{
		if(_menuMgr==null )
		{
			_menuMgr=this;
		}
		if(!StaticVariables.sv_gameStarted)
		{
			StaticVariables.sv_gameStarted=true;
			if(!PlayerPrefs.HasKey(SharkGameEnum._noOfOpen)) 
			{
				PlayerPrefs.SetInt(SharkGameEnum._noOfOpen, 1);
			}
			else 
			{
				PlayerPrefs.SetInt(SharkGameEnum._noOfOpen, PlayerPrefs.GetInt(SharkGameEnum._noOfOpen) + 1);
			}
		}			
	}
	void OnDisable()
	{
		if(_menuMgr!=null)
		{
			_menuMgr=null;			
		}
	}
	// Use this for initialization
	void Awake()
	{
		iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash( "alpha", 0, "time", 0f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine,
		                                                       "Oncomplete", "PopUpClose",
		                                                       "OnCompleteTarget", gameObject));
		iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash( "alpha", 0, "time", 0f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine,
		                                                   "Oncomplete", "PopUpClose",
		                                                   "OnCompleteTarget", gameObject));
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash( "alpha", 0, "time", 0f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine));
		print("++++"+PlayerPrefs.GetString(SharkGameEnum._ratedGame));
	}
	void Start () 
	{
		if(PlayerPrefs.HasKey(GameEnums.Videocount)==false)
		{
			PlayerPrefs.SetInt(GameEnums.Videocount,5);
		}

		StaticVariables._presentKillTask = 1;
		
		mg_showRateMe.SetActive(false);
		mg_showSharkBuy.SetActive(false);
		Input.multiTouchEnabled = false;
		for (int i = 0; i < _sharkVisible.Length; i++)
		{
			_sharkVisible[i].GetComponent<Renderer>().enabled = false;
			_sharkTeeth[i].SetActive(false);
		}

		_cashText.text=PlayerPrefs.GetInt(SharkGameEnum._inGameCash).ToString();
		if(StaticVariables._goToMenu=="SharkSelection")
		{
			SharkSelection();
			StaticVariables._goToMenu="LevelSelection";
		}
		else
		{
			MenuUI();			
		}
		_buttonPressed=false;
		_underSea=false;
		_sharkNumber=1;

		Time.timeScale=1;
		if(PlayerPrefs.GetInt(SharkGameEnum._noOfOpen) % 2 == 0 && PlayerPrefs.GetString(SharkGameEnum._ratedGame) != "true")
		{
		}
	}

	void Update()
	{
		_cashText.text=PlayerPrefs.GetInt(SharkGameEnum._inGameCash).ToString();
	}
	//************************************************************
//===============MENU PAGE FUNCTIONS===========================
	public void PlayButton()
	{
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash( "alpha", 0, "time", 0.5f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveTo(_menuTitle.gameObject,iTween.Hash("x",-20.64811f,"time",2.0f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine,
		                                                "OnComplete", "TitlePosiReset",
		                                                "OnCompleteTarget", gameObject));

		_menuPage.MoveOutGUI();
		_settingsPage.MoveOutGUI();
		_storePage.MoveOutGUI();
	}

	public void SettingsButton()
	{
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash( "alpha", 0, "time", 0.5f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveTo(_menuTitle.gameObject,iTween.Hash("x",-20.64811f,"time",2.0f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine,
		                                                "OnComplete", "TitlePosiReset",
		                                                "OnCompleteTarget", gameObject));



		_menuPage.MoveOutGUI();
		_settingsPage.MoveInGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveOutGUI();
	}

	public void StoreButton()
	{
		storepage=true;
		iTween.MoveTo(_menuTitle.gameObject,iTween.Hash("x",-20.64811f,"time",2.0f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine,
		                                                "OnComplete", "TitlePosiReset",
		                                                "OnCompleteTarget", gameObject));
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash( "alpha", 0, "time", 0.5f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine));

		_menuPage.MoveOutGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveInGUI();
	}

	public void MenuUI()
	{
		Debug.Log("dfdfdfdfdfdfdf");
		storepage=false;
		Invoke("SharkOff",1);
		_notEnoughMoney.enabled = true;
		_sharkBougt.enabled = true;
		_menuBubble.enabled = true;
		Time.timeScale = 1;
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash( "alpha", 0.5f, "time", 1.0f, "delay", 0.8f,"easetype", iTween.EaseType.easeInOutSine));
  		iTween.MoveTo(_menuTitle.gameObject,iTween.Hash("x",0.2f, "time",1.0f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine));
		_menuPage.MoveInGUI();
		_sharkSelection.MoveOutGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveOutGUI();
	}
	public void TitlePosiReset()
	{
		_menuTitle.transform.position=new Vector3(3.710352f,_menuTitle.transform.position.y,
		                                                     _menuTitle.transform.position.z);

		if(_sharkNumber == 1)
		{
			_skarkPlayer[1].transform.position=new Vector3(-153.02177f,_underWaterShark.transform.position.y,
			                                                          _underWaterShark.transform.position.z);
		}
		else if(_sharkNumber == 2)
		{
			_skarkPlayer[0].transform.position=new Vector3(-53.02177f,_underWaterShark.transform.position.y,
			                                                          _underWaterShark.transform.position.z);
			_skarkPlayer[2].transform.position=new Vector3(-53.02177f,_underWaterShark.transform.position.y,
			                                                          _underWaterShark.transform.position.z);
		}
		else if(_sharkNumber == 3)
		{
			_skarkPlayer[1].transform.position=new Vector3(-53.02177f,_underWaterShark.transform.position.y,
			                                                          _underWaterShark.transform.position.z);
			_skarkPlayer[3].transform.position=new Vector3(-53.02177f,_underWaterShark.transform.position.y,
			                                                          _underWaterShark.transform.position.z);
		}
		else if(_sharkNumber == 4)
		{
			_skarkPlayer[4].transform.position=new Vector3(-53.02177f,_underWaterShark.transform.position.y,
			                                                          _underWaterShark.transform.position.z);
			_skarkPlayer[2].transform.position=new Vector3(-53.02177f,_underWaterShark.transform.position.y,
			                                                          _underWaterShark.transform.position.z);
		}
		else if(_sharkNumber == 5)
		{
			_skarkPlayer[3].transform.position=new Vector3(-53.02177f,_underWaterShark.transform.position.y,
			                                                          _underWaterShark.transform.position.z);
		}
	}
	//************************************************************
	//===============SHARKS SELECTION PAGE FUNCTIONS===========================
	public void SharkSelection()
	{	
		CheckBuyShark ();
		
		_sharkNumber=1;
		_prevBtn.SetActive(false);
		_surface=true;
		_sharkSelection.MoveInGUI();
		_playGame.MoveOutGUI();
		ChangeShark(2);
		Invoke ("SharkOn", 0.2f);
	
		StaticVariables.sv_showShark++;

		if ((PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0])==1  && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1])==1 
		     && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2])==1 && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3])==1)==true)
		{
			StaticVariables.sv_allSharksUnlocked=true;
		}
		
		if(StaticVariables.sv_showShark%3==0 && StaticVariables.sv_allSharksUnlocked==false)
		{
		}

	}
	public void SelectMode(string _mode)
	{
		StaticVariables._goToMenu = _mode;
		SharkSelection();
	}
	public void SharkDisplay()
	{
		_underSea=true;
		_underWaterShark.transform.position=new Vector3(-53.02177f,_underWaterShark.transform.position.y,
		                                                           _underWaterShark.transform.position.z);
		_playGame.MoveOutGUI();
		_sharkDisplay.MoveInGUI();
		iTween.MoveTo(_underWaterShark,iTween.Hash("x",-4.425316f,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine));
	}

	public void BackToTheme()
	{
		Invoke("SharkOff",1);
		_lock.enabled=false;
		Debug.Log("back surface: "+_surface);
		_sharkSelection.MoveOutGUI();
		_sharkDisplay.MoveOutGUI();
		_shark1.MoveOutGUI();
		_shark2.MoveOutGUI();
		_shark3.MoveOutGUI();
		_shark4.MoveOutGUI();	
		_shark5.MoveOutGUI();
		if(_surface)
		{
			_surface=false;
			if(_sharkNumber==1)
			{
				iTween.MoveTo(_skarkPlayer[0],iTween.Hash("x",-100f,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                     "OnComplete", "SetSharkPosi",
				                                                     "OnCompleteTarget", gameObject));
			}
			else if(_sharkNumber==2)
			{
				iTween.MoveTo(_skarkPlayer[1],iTween.Hash("x",100f,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                     "OnComplete", "SetSharkPosi",
				                                                     "OnCompleteTarget", gameObject));
			}
			else if(_sharkNumber==3)
			{
				iTween.MoveTo(_skarkPlayer[2],iTween.Hash("x",100f,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                     "OnComplete", "SetSharkPosi",
				                                                     "OnCompleteTarget", gameObject));
			}
			else if(_sharkNumber==4)
			{
				iTween.MoveTo(_skarkPlayer[3],iTween.Hash("x",100f,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                     "OnComplete", "SetSharkPosi",
				                                                     "OnCompleteTarget", gameObject));
			}
			else if(_sharkNumber==5)
			{
				iTween.MoveTo(_skarkPlayer[4],iTween.Hash("x",100f,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                     "OnComplete", "SetSharkPosi",
				                                                     "OnCompleteTarget", gameObject));
			}
		}
	}

	public void ChangeShark(int _nextButton)
	{
		if(_nextButton == 1 || _nextButton == 0)
		{
			_sharkNumber += _nextButton == 1 ? 1 : -1;
			_buttonPressed = true;
			StaticVariables._nextButtonTap = true;
		}
		if(_sharkNumber > 1)
        {
           _prevBtn.SetActive(true);
        }
		else 
        {
           _prevBtn.SetActive(false);
        }
		if(_sharkNumber < 5)
        {
           _nextBtn.SetActive(true);
        }
		else 
        {
           _nextBtn.SetActive(false);
        }

		if(_sharkNumber==1)
		{
			Videoshark.SetActive(false);
			sharkvideotext.gameObject.SetActive(false);
			iTween.MoveTo(_skarkPlayer[0],iTween.Hash("x",-4.425316f,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine));
			Invoke ("CheckLockUI", 1f);
			_shark1.MoveInGUI();
			_shark2.MoveOutGUI();
			_shark3.MoveOutGUI();
			_shark4.MoveOutGUI();
			_shark5.MoveOutGUI();
			
			if(_buttonPressed)
			{
				if(_nextButton == 1)
				{
					iTween.MoveTo(_skarkPlayer[0],iTween.Hash("x",100,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine,
					                                                     "OnComplete", "TitlePosiReset",
					                                                     "OnCompleteTarget", gameObject));
				}
				else if(_nextButton == 0)
				{
					iTween.MoveTo(_skarkPlayer[1],iTween.Hash("x",100,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine,
					                                                     "OnComplete", "TitlePosiReset",
					                                                     "OnCompleteTarget", gameObject));
				}
			}
			
		}
		else if(_sharkNumber==2)
		{
            if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1)
            {
                sharkvideotext.gameObject.SetActive(false);
                Videoshark.SetActive(false);
            }
            else
            {
                sharkvideotext.gameObject.SetActive(true);
                Videoshark.SetActive(true);
            }
            iTween.MoveTo(_skarkPlayer[1], iTween.Hash("x", -4.425316f, "time", 1.0f, "delay", 0f, "easetype", iTween.EaseType.easeInOutSine));

			Invoke ("CheckLockUI", 1f);
			_shark2.MoveInGUI();
			_shark4.MoveOutGUI();
			_shark5.MoveOutGUI();
			if(_nextButton == 1)
			{
				iTween.MoveTo(_skarkPlayer[0],iTween.Hash("x",100,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                     "OnComplete", "TitlePosiReset",
				                                                     "OnCompleteTarget", gameObject));
				_shark1.MoveOutGUI();
			}
			else if(_nextButton == 0)
			{
				iTween.MoveTo(_skarkPlayer[2],iTween.Hash("x",100,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                     "OnComplete", "TitlePosiReset",
				                                                     "OnCompleteTarget", gameObject));

				_shark3.MoveOutGUI();
			}		
		}
		else if(_sharkNumber==3)
		{
			Videoshark.SetActive(false);
			sharkvideotext.gameObject.SetActive(false);
			iTween.MoveTo(_skarkPlayer[2],iTween.Hash("x",-4.425316f,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine));
			Invoke ("CheckLockUI", 1f);
			_shark1.MoveOutGUI();
			_shark3.MoveInGUI();
			_shark5.MoveOutGUI();
			if(_nextButton == 1)
			{
				iTween.MoveTo(_skarkPlayer[1],iTween.Hash("x",100,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                     "OnComplete", "TitlePosiReset",
				                                                     "OnCompleteTarget", gameObject));
				
				_shark2.MoveOutGUI();
			}
			else if(_nextButton == 0)
			{
				iTween.MoveTo(_skarkPlayer[3],iTween.Hash("x",100,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                     "OnComplete", "TitlePosiReset",
				                                                     "OnCompleteTarget", gameObject));
				
				_shark4.MoveOutGUI();
			}		
		}
		else if(_sharkNumber==4)
		{
			iTween.MoveTo(_skarkPlayer[3],iTween.Hash("x",-4.425316f,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine));
			Invoke ("CheckLockUI", 1f);
			_shark1.MoveOutGUI();
			_shark2.MoveOutGUI();		
			_shark4.MoveInGUI();
			if(_nextButton == 1)
			{
				iTween.MoveTo(_skarkPlayer[2],iTween.Hash("x",100,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                     "OnComplete", "TitlePosiReset",
				                                                     "OnCompleteTarget", gameObject));
				
				_shark3.MoveOutGUI();
			}
			else if(_nextButton == 0)
			{
				iTween.MoveTo(_skarkPlayer[4],iTween.Hash("x",100,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                     "OnComplete", "TitlePosiReset",
				                                                     "OnCompleteTarget", gameObject));

				_shark5.MoveOutGUI();
			}
		}
		else if(_sharkNumber==5)
		{
			iTween.MoveTo(_skarkPlayer[4],iTween.Hash("x",-4.425316f,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine));
			Invoke ("CheckLockUI", 1f);
			_shark1.MoveOutGUI();
			_shark2.MoveOutGUI();
			_shark3.MoveOutGUI();
			_shark5.MoveInGUI();
			if(_nextButton == 1)
			{
				iTween.MoveTo(_skarkPlayer[3],iTween.Hash("x",100,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                     "OnComplete", "TitlePosiReset",
				                                                     "OnCompleteTarget", gameObject));

				_shark4.MoveOutGUI();
			}
			else if(_nextButton == 0)
			{}
		}
	}

	void SetSharkPosi()
	{
		Debug.Log("SetSharkPosi Called");
		_skarkPlayer[0].transform.position=new Vector3(-63.02177f,_underWaterShark.transform.position.y,
		                                                          _underWaterShark.transform.position.z);
		_skarkPlayer[1].transform.position=new Vector3(-63.02177f,_underWaterShark.transform.position.y,
		                                                          _underWaterShark.transform.position.z);
		_skarkPlayer[2].transform.position=new Vector3(-63.02177f,_underWaterShark.transform.position.y,
		                                                          _underWaterShark.transform.position.z);
		_skarkPlayer[3].transform.position=new Vector3(-63.02177f,_underWaterShark.transform.position.y,
		                                                          _underWaterShark.transform.position.z);
		_skarkPlayer[4].transform.position=new Vector3(-63.02177f,_underWaterShark.transform.position.y,
		                                                          _underWaterShark.transform.position.z);
	}
	//Buy Shark
	public void BuyShark(int sharkbuy)
	{
		if(sharkbuy == 2)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 5000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash)-5000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[0], 1);
				              	iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash( "alpha", 1, "time", 0.5f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine,
				              	                                                   "Oncomplete", "PopUpClose",
				              	                                                   "OnCompleteTarget", gameObject));
				_lock.enabled=false;
			}
			else 
			{
				iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash( "alpha", 1, "time", 0.5f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                       "Oncomplete", "PopUpClose",
				                                                       "OnCompleteTarget", gameObject));
			}
		}
		else if(sharkbuy == 3)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 10000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash)-10000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[1], 1);
				iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash( "alpha", 1, "time", 0.5f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                   "Oncomplete", "PopUpClose",
				                                                   "OnCompleteTarget", gameObject));
				_lock.enabled=false;
			}
			else 
			{
				iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash( "alpha", 1, "time", 0.5f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                       "Oncomplete", "PopUpClose",
				                                                       "OnCompleteTarget", gameObject));
			}
		}
		else if(sharkbuy == 4)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 15000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash)-15000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[2], 1);
				iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash( "alpha", 1, "time", 0.5f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                   "Oncomplete", "PopUpClose",
				                                                   "OnCompleteTarget", gameObject));
				_lock.enabled=false;
			}
			else 
			{
				iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash( "alpha", 1, "time", 0.5f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                       "Oncomplete", "PopUpClose",
				                                                       "OnCompleteTarget", gameObject));
			}
		}
		else if(sharkbuy == 5)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 20000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash)-20000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[3], 1);
				iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash( "alpha", 1, "time", 0.5f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                   "Oncomplete", "PopUpClose",
				                                                   "OnCompleteTarget", gameObject));
				_lock.enabled=false;
			}
			else 
			{
				iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash( "alpha", 1, "time", 0.5f, "delay", 0f,"easetype", iTween.EaseType.easeInOutSine,
				                                                       "Oncomplete", "PopUpClose",
				                                                       "OnCompleteTarget", gameObject));
			}
		}
	}

	void PopUpClose()
	{
		iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash( "alpha", 0, "time", 0.5f, "delay", 0.2f,"easetype", iTween.EaseType.easeInOutSine));
		iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash( "alpha", 0, "time", 0.5f, "delay", 0.2f,"easetype", iTween.EaseType.easeInOutSine));
	}

	public void SharkCheck()
	{
		
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0])==1)
		{
			_shark2Price.text=string.Empty;
			buy1.enabled=false;
		}
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1])==1)
		{
			_shark3Price.text=string.Empty;
			buy2.enabled=false;
		}
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2])==1)
		{
			_shark4Price.text=string.Empty;
			buy3.enabled=false;
		}
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3])==1)
		{
			_shark5Price.text=string.Empty;
			buy4.enabled=false;
			StaticVariables.sv_allSharksUnlocked=true;
		}
	}

	public void CheckLockUI()
	{
		if(_sharkNumber==1)
		{
			_lock.enabled=false;
		}
		else if(_sharkNumber==2)
		{
            if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1)
            {
                _lock.enabled = false;
            }
            else
            {
                _lock.enabled = true;
            }
        }
		else if(_sharkNumber==3)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1])==1)
			{
				_lock.enabled=false;
			}
			else 
			{
				_lock.enabled=true;
			}
		}
		else if(_sharkNumber==4)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2])==1)
			{
				_lock.enabled=false;
			}
			else 
			{
				_lock.enabled=true;
			}
		}
		else if(_sharkNumber==5)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3])==1)
			{
				_lock.enabled=false;
			}
			else 
			{
				_lock.enabled=true;
			}
		}
	}

	void SharkOff()
	{
		for (int i = 0; i < _sharkVisible.Length; i++)
		{
			_sharkVisible[i].GetComponent<Renderer>().enabled = false;
			_sharkTeeth[i].SetActive(false);
		}
	}

	void SharkOn()
	{
		for (int i = 0; i < _sharkVisible.Length; i++)
		{
			_sharkVisible[i].GetComponent<Renderer>().enabled = true;
			_sharkTeeth[i].SetActive(true);
		}
	}

	public void ShowSharkPopup()
	{
		mg_showSharkBuy.SetActive(true);
	}

	public void RemovePopUp()
	{
		mg_showSharkBuy.SetActive(false);
	}

	
	public void RateGameNow()
	{
		mg_showRateMe.SetActive(true);
	}

	public void RateYes()
	{
		mg_showRateMe.SetActive(false);

		#if UNITY_ANDROID
		Application.OpenURL ("market://details?id=com.example.sharkgame");

		#elif UNITY_IPHONE
		Application.OpenURL("itms-apps://itunes.apple.com/app/idYOUR_APP_ID");

		#endif
		PlayerPrefs.SetString(SharkGameEnum._ratedGame, "true");
	}

	public void RateNo()
	{
		mg_showRateMe.SetActive(false);
	}

	public void CheckBuyShark()
	{
		mscript_checkSharks.UnlockCheck();
	}

}
