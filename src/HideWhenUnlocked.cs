/*
 * Deactivates its object once everything it offers is unlocked: with _islands, when IslandUnlocked
 * is 5 or more, and otherwise when all four SharkBought prefs equal 1. Nothing happens until
 * UnlockCheck is called.
 */
using UnityEngine;

public class HideWhenUnlocked : MonoBehaviour {

	public bool _islands;					// Offers the five islands instead of the four sharks

	public void UnlockCheck () {
		bool _allUnlocked = true;
		if (_islands) {
			_allUnlocked = PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 5;
		} else {
			for (int i = 0; i < SharkGameEnum._sharkBought.Length; i++) {
				if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[i]) != 1) {
					_allUnlocked = false;
				}
			}
		}
		if (_allUnlocked) {
			gameObject.SetActive(false);
		}
	}
}
