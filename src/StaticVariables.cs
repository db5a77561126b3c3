/*
 * Static fields shared across scenes, because static values outlive scene loads. Shown users are:
 * SharkController reads _sharkDead; SharkSelection writes _sharkSelected and _loadScene, reads
 * _goToMenu, and reads and clears _nextButtonTap; WalkingGirl reads _selectedCamAngle to choose
 * its blood effect.
 */
using UnityEngine;

public class StaticVariables{
	
	
	
	
	public static int _levelScore;
	public static bool _sharkDead;
	public static int _sharkSelected;
	public static int _currentLevel;
	public static int _nextLevel;
	public static string _levelToLoad;
	
	public static int _levelSelected;
	public static string _goToMenu;
	
	public static string _cumFrom;
	
	/// <summary>
	/// While true, SharkSelection ignores clicks and clears this flag after 1.5 seconds.
	/// </summary>
	public static bool _nextButtonTap;

	public static string _loadScene;
	
	public static int _selectedCamAngle;

	public static bool _retryMission;

	public static int _lvl1played;
	public static int _lvl2played;
	public static int _lvl3played;
	public static int _lvl4played;
	public static int _lvl5played;

	/// <summary>
	/// These two start at 1 and 2, unlike the other numeric fields, which default to 0.
	/// </summary>
	public static int _presentKillTask = 1;
	public static int _limitInc = 2;

	public static int sv_showShark;
	public static int sv_showLevel;

	public static bool sv_noRate;

	public static bool sv_noShare;

	public static bool sv_allSharksUnlocked;

	public static bool sv_allLevelsUnlocked;

	public static bool sv_gameStarted;


	//Marketing Theme Variables
	public static string SelectedTheme = "SelectedThemeA";



}
