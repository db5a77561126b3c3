/*
 * Counts a 25-second level timer down each frame while the level is neither failed nor completed.
 * At zero it clamps the timer, marks the timeout, shows the replay offer and tells GameManager the
 * level failed. The display rounds up, so 0.3 seconds left shows as 1.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour {

	public static TimeManager instance;
	public static bool LevelFailed;
	public static float guiTime;				// Seconds left in the level

	public bool timerfalse;						// The time ran out
	public GameObject _lvlreplay;				// The replay offer
	public GUIText _timerText;

	void Awake () {
		instance = this;
		LevelFailed = false;
		guiTime = 25;
	}

	void Start () {
		_lvlreplay.SetActive(false);
	}

	void Update () {
		if (!LevelFailed && !GameManager.LevelCompleted) {
			guiTime -= Time.deltaTime;
			if (guiTime <= 0) {
				guiTime = 0;
				timerfalse = true;
				CallLevelFail();
				GameManager._gameManagerScript.LevelHasFailed();
			}
		}
		_timerText.text = Mathf.CeilToInt(guiTime).ToString();
	}

	public void CallLevelFail () {
		LevelFailed = true;
		_lvlreplay.SetActive(true);
	}
}
