/*
 * Keeps the camera at a fixed offset from the Player-tagged object, searching for it each frame
 * until found; the offset is taken at first find, and PlayerEnabled reports whether an object is
 * being followed.
 */
using UnityEngine;

public class AutoCam : MonoBehaviour {

	public static bool PlayerEnabled;			// The camera has a player to follow

	GameObject _player;
	Vector3 _offset;

	void Update () {
		if (_player == null) {
			_player = GameObject.FindGameObjectWithTag("Player");
			if (_player != null) {
				_offset = transform.position - _player.transform.position;
			}
		}
		PlayerEnabled = _player != null;
		if (PlayerEnabled) {
			transform.position = _player.transform.position + _offset;
		}
	}

	void OnDisable () {
		PlayerEnabled = false;
	}
}
