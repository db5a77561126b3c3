/*
 * Plays an intro in which the camera follows the MenuCamIn path for 10 seconds. A 10 second
 * rotation toward _endCameraRotation starts 1.5 seconds into the move.
 */
using UnityEngine;

public class CameraMenu : MonoBehaviour {

	public Transform _endCameraRotation;

	// Use this for initialization
	void Start () {
		iTween.MoveTo (this.gameObject, iTween.Hash ("name", "CameraIntro", "path", iTweenPath.GetPath ("MenuCamIn"),"time",10, "easetype",iTween.EaseType.easeOutSine));
		Invoke ("CameraRotate", 1.5f);
	}

	void CameraRotate()
	{
		// Euler angles are read from the marker at call time and applied on each axis.
		iTween.RotateTo (this.gameObject, iTween.Hash ("x", _endCameraRotation.eulerAngles.x, "y", _endCameraRotation.eulerAngles.y, "z", _endCameraRotation.eulerAngles.z, "time", 10, "easetype", iTween.EaseType.easeOutSine));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
