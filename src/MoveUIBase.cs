using UnityEngine;

/// <summary>
/// Slides the element between its scene position and _outPosi; the tweens ignore time scale, so
/// they still run while the game is paused.
/// </summary>
public class MoveUIBase : MonoBehaviour {

	public Vector3 _outPosi;				// Off-screen place of the element, set in the scene

	Vector3 _inPosi;						// The element's place in the scene

	void Awake () {
		_inPosi = transform.position;
	}

	public void CallStart () {
		iTween.MoveTo(gameObject, iTween.Hash("x", _inPosi.x, "y", _inPosi.y, "z", _inPosi.z, "time", 0.5f,
		                                      "easetype", iTween.EaseType.easeInOutSine, "ignoretimescale", true));
	}

	public void Reverse () {
		iTween.MoveTo(gameObject, iTween.Hash("x", _outPosi.x, "y", _outPosi.y, "z", _outPosi.z, "time", 0.5f,
		                                      "easetype", iTween.EaseType.easeInOutSine, "ignoretimescale", true));
	}
}
