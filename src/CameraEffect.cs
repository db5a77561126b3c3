/*
 * Eases the camera toward one of three marker transforms. The GoTo methods only swap _targetPosi,
 * and Update lerps the camera toward it each frame.
 */
using UnityEngine;

public class CameraEffect : MonoBehaviour
{
	public static CameraEffect _camPathControl;

	public Transform _initialPosi;
	public Transform _storePosi;
	public Transform _themePosi;

	public Transform _targetPosi;



	void Start ()
	{
		Time.timeScale = 1;
		_targetPosi = _initialPosi;
		_camPathControl = this;
	}
	void Update ()
	{

		// The camera covers about deltaTime of the remaining distance each frame, roughly one
		// sixtieth at 60 fps, so it slows as it nears the target.
		transform.position = Vector3.Lerp (transform.position, _targetPosi.position, Time.deltaTime * 1);
	}

	public void GoToStore ()
	{
		_targetPosi = _storePosi;
	}
	public void GoToTheme ()
	{
		_targetPosi = _themePosi;
	}
	public void GoToMenuFromTheme ()
	{
		_targetPosi = _initialPosi;
	}
	public void GoToMenuFromStore ()
	{
		_targetPosi = _initialPosi;
	}

}
