/*
 * Drives the level-select screen. The next and previous buttons step _cameraNumber between 1 and 5
 * and rotate this object to a matching yaw. One second later LockCheck shows the lock overlay if
 * the saved unlock count in PlayerPrefs is below that number. A mouse release over an object named
 * Level_N stores the choice in StaticVariables and loads LoadingScene, but only when that level is
 * unlocked. Start counts visits and, on every third visit while some level is still locked, opens
 * the unlock popup after 2 seconds.
 */
using UnityEngine;

public class CamLevelSelection : MonoBehaviour 
{
	public static CamLevelSelection _camLSscript;
	public Transform _camLvl1;
	public Transform _camLvl2;
	public Transform _camLvl3;
	public Transform _camLvl4;
	public Transform _camLvl5;

	public GUITexture _lock;

	public GUITexture btn_nextLvl;
	public GUITexture btn_prevLvl;

	public int _cameraNumber;

	public GameObject mg_levelPop;
	public UIparent _levelSelectUI;
	public HideWhenUnlocked mscript_unlockLevels;
	
	
	

	void Start ()
	{
		btn_prevLvl.enabled = false;
		mg_levelPop.SetActive (false);
		Time.timeScale = 1;
		_cameraNumber = 1; 
		// The static reference is set here, so other scripts can reach this instance only after
		// Start has run.
		_camLSscript = this;
		_levelSelectUI.MoveInGUI ();
		_lock.enabled = false;
		_cameraNumber = 1;

		// The counter persists across scene loads; for example, visits 3, 6 and 9 give a remainder
		// of 0 and schedule the popup.
		StaticVariables.sv_showLevel = StaticVariables.sv_showLevel + 1;
		// An unlock count of 5 or more means every island is open, which turns off the popup for
		// good.
		if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 5)
		{
			StaticVariables.sv_allLevelsUnlocked = true;
		}

		if(StaticVariables.sv_showLevel % 3 == 0 && StaticVariables.sv_allLevelsUnlocked == false)
		{
			Invoke("LevelShowUnlock",2);
		}

	}

	void Update ()
	{
				Ray _ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit _hit;

				// The else-if lets one mouse release move only one step. _cameraNumber stays
				// within 1 to 5 because ChangeLevelView hides the button at each end.
				if (Input.GetMouseButtonUp(0) && btn_nextLvl.enabled && btn_nextLvl.GetScreenRect().Contains(Input.mousePosition)) {
					_cameraNumber++;
					ChangeLevelView();
				} else if (Input.GetMouseButtonUp(0) && btn_prevLvl.enabled && btn_prevLvl.GetScreenRect().Contains(Input.mousePosition)) {
					_cameraNumber--;
					ChangeLevelView();
				}
				// This raycast runs apart from the button check and reaches up to 500 units into
				// the scene.
				if (Input.GetMouseButtonUp(0) && Physics.Raycast (_ray, out _hit, 500)) {
					// Level 1 loads with no unlock check; levels 2 to 5 each need an unlock count
					// of at least their own number.
					if (_hit.transform.name == "Level_1") {
						StaticVariables._levelSelected = 1;
						StaticVariables._loadScene = "Level1";
						Application.LoadLevel ("LoadingScene");
						print ("Level" + StaticVariables._levelSelected);

		} else if (_hit.transform.name == "Level_2") {
						if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 2)
						{
							StaticVariables._levelSelected = 2;
							StaticVariables._loadScene = "Level2";
							Application.LoadLevel ("LoadingScene");
							print ("Level" + StaticVariables._levelSelected);
						}

		} else if (_hit.transform.name == "Level_3") {
						if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 3)
						{
							StaticVariables._levelSelected = 3;
							StaticVariables._loadScene = "Level3";
							Application.LoadLevel ("LoadingScene");
							print ("Level" + StaticVariables._levelSelected);
						}
			
				}
				else if (_hit.transform.name == "Level_4") {
						if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 4)
						{
			    			StaticVariables._levelSelected = 4;
			    			StaticVariables._loadScene = "Level4";
			    			Application.LoadLevel ("LoadingScene");
							print ("Level" + StaticVariables._levelSelected);			
						}
			}
						else if(_hit.transform.name == "Level_5") {
							if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 5)
							{
								StaticVariables._levelSelected = 5;
								StaticVariables._loadScene = "Level5";
								Application.LoadLevel ("LoadingScene");
								print ("Level" + StaticVariables._levelSelected);
							}
			    		}
		}
	}

	public void ChangeLevelView ()
	{
			// Both buttons are enabled first, and the end views 1 and 5 then hide the one that
			// would go out of range.
			btn_nextLvl.enabled=true;
			btn_prevLvl.enabled=true;
		
		
			// The yaw steps are 0, 73, 145, 217.5 and 289.5 degrees.
			if(_cameraNumber == 1)
		{
			btn_prevLvl.enabled=false;
			iTween.RotateTo (this.gameObject, iTween.Hash ("y", 0, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			// View 1 is always unlocked, so its lock is cleared at once instead of through
			// LockCheck.
			_lock.enabled = false;
		}
		if(_cameraNumber == 2)
		{
			iTween.RotateTo (this.gameObject, iTween.Hash ("y", 73, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			// The 1 second delay matches the 1 second rotation, so the lock appears once the turn
			// is done.
			Invoke("LockCheck",1);
		}
		if(_cameraNumber == 3)
		{
			iTween.RotateTo (this.gameObject, iTween.Hash ("y", 145, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			Invoke("LockCheck",1);
		}
		if(_cameraNumber == 4)
		{
			iTween.RotateTo (this.gameObject, iTween.Hash ("y", 217.5, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			Invoke("LockCheck",1);
		}
		if(_cameraNumber == 5)
		{
			btn_nextLvl.enabled=false;
			iTween.RotateTo (this.gameObject, iTween.Hash ("y", 289.5, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			Invoke("LockCheck",1);
		}
	}


	void LockCheck()
	{
		// For example, a saved count of 3 hides the lock on views 2 and 3 and shows it on views 4
		// and 5.
		if(_cameraNumber == 2) {
			if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 2){
				_lock.enabled = false;
			}
			else {
				_lock.enabled = true;
			}
		}
		if(_cameraNumber == 3) {
			if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 3){
				_lock.enabled = false;
			}
			else {
				_lock.enabled = true;
			}
		}
		if(_cameraNumber == 4) {
			if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 4){
				_lock.enabled = false;
			}
			else {
				_lock.enabled = true;
			}
		}
		if(_cameraNumber == 5) {
			if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 5){
				_lock.enabled = false;
			}
			else {
				_lock.enabled = true;
			}
		}
	}

	public void LevelShowUnlock ()
	{
		mg_levelPop.SetActive (true);
	}

	public void RemoveUnlockLevel ()
	{
		mg_levelPop.SetActive (false);
	}

	public void CheckBuyLevel ()
	{
		mscript_unlockLevels.UnlockCheck ();
	}
}
