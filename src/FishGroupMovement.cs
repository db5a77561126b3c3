/*
 * Swims a school back and forth between _iniPosi and _endPosi. IniPosi and EndPosi call each other
 * through iTween OnComplete, and each child is turned to face the next destination. A
 * Player-tagged collider entering the trigger stops the group tween and scatters each child by a
 * random offset. Every frame CheckFishes counts disabled fish renderers. Once all are off and the
 * PlayerBody object is at least 15 units away, BackInGame shows them again and restarts the swim.
 * Start must fill _fishes and _visibleFish before Update reads them.
 */
using UnityEngine;
using System.Collections.Generic;

public class FishGroupMovement : MonoBehaviour {

	public Transform _iniPosi;
	public Transform _endPosi;
	public Transform _presentPosi;
	Transform[] _children;
	public float _speed;

	public bool _sharkAttack;
	public bool _zDepth;

	Vector2 _rdmPosi;

	public SkinnedMeshRenderer[] _visibleFish;
	public Vector3[] _iniPosiVector;

	public GameObject _playShark;

	private List<GameObject> _fishes = new List<GameObject>();


	void Awake ()
	{
	}



	// Use this for initialization
	void Start () {
	

		_playShark = GameObject.FindGameObjectWithTag ("PlayerBody");

		// The array is sized from the direct child count and filled in SmallFishCount in the same
		// index order as _fishes.
		_visibleFish = new SkinnedMeshRenderer[this.transform.childCount];


		SmallFishCount ();
		IniPosi ();

	}

	void Update ()
	{
		CheckFishes ();
	}



	void IniPosi ()
	{
		foreach (Transform _child in this.transform) {
			iTween.LookTo (_child.gameObject, iTween.Hash ("looktarget", _endPosi.position, "time", 1.5, "easetype", iTween.EaseType.easeInOutSine));

		}

		// Without _zDepth, z is left out, so the group moves only in x and y.
		if (!_zDepth) {
						iTween.MoveTo (this.gameObject, iTween.Hash ("name", "IniPosi", "x", _endPosi.position.x, "y", _endPosi.position.y, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine 
				,"OnComplete", "EndPosi","OnCompleteTarget",this.gameObject));
				} else 
		{
			iTween.MoveTo (this.gameObject, iTween.Hash ("name", "IniPosi", "x", _endPosi.position.x, "y", _endPosi.position.y,"z",_endPosi.position.z, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine 
				,"OnComplete", "EndPosi","OnCompleteTarget",this.gameObject));
				}
	}

	void EndPosi ()
	{
		foreach (Transform _child in this.transform) {
			iTween.LookTo (_child.gameObject, iTween.Hash ("looktarget", _iniPosi.position, "time", 1.5, "easetype", iTween.EaseType.easeInOutSine));
			
		}
		
		if (!_zDepth) {
						iTween.MoveTo (this.gameObject, iTween.Hash ("name", "EndPosi", "x", _iniPosi.position.x, "y", _iniPosi.position.y, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine
				,"OnComplete", "IniPosi","OnCompleteTarget",this.gameObject));
				} else {
			iTween.MoveTo (this.gameObject, iTween.Hash ("name", "EndPosi", "x", _iniPosi.position.x, "y", _iniPosi.position.y, "z",_iniPosi.position.z, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine
				,"OnComplete", "IniPosi","OnCompleteTarget",this.gameObject));
				}
	}

	void RandomDirection ()
	{
		_sharkAttack = true;
		foreach (Transform _child in this.transform)
		{
			_rdmPosi = new Vector2 (Random.Range (-5f, 5f), Random.Range (-5f, 5f));
			print ("Random: " + _rdmPosi);


			// The offset for each child is between -5 and 5 on x and y around its current
			// position.
			Vector3 _target = new Vector3 (_child.position.x + _rdmPosi.x, _child.position.y + _rdmPosi.y, _child.position.z);

			iTween.LookTo(_child.gameObject,iTween.Hash ("looktarget", _target,"time", 0.5,"easetype", iTween.EaseType.easeInOutSine));

			// In local space the random x value is used as the z offset.
			iTween.MoveAdd(_child.gameObject, iTween.Hash ("z", _rdmPosi.x, "y", _rdmPosi.y,"speed",_speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine,"islocal",true));
		}
		// The slower speed stays in effect for every later swim of this group.
		_speed = 4;
		_sharkAttack = false;
	}
	void SmallFishCount ()
	{


		foreach (Transform _child in this.transform)
		{
			_fishes.Add(_child.gameObject);
		}

		 _iniPosiVector = new Vector3[_fishes.Count];
		for (int i = 0; i < _fishes.Count; i++) {
			_iniPosiVector [i] = _fishes [i].transform.localPosition;

			_visibleFish[i] = _fishes[i].GetComponentInChildren<SkinnedMeshRenderer>();
		}


	}

	void CheckFishes ()
	{
		int check = 0;

		for (int _checkFish = 0; _checkFish < _fishes.Count; _checkFish ++) {

			if (!_visibleFish [_checkFish].enabled) {
				check ++;
			}

		}

		// For example, with 5 fish and all 5 renderers off, check reaches 5 and BackInGame is
		// tried. With no children, 0 equals 0 and it is tried every frame.
		if (check == _fishes.Count) {
			BackInGame();
		}

	}

	void GatherBack ()
	{
		int _childApply = 0;

		foreach (Transform _child in this.transform)
		{
			// A single Lerp step moves each child only part of the way back to the local position
			// stored in the same index order.
			_child.localPosition = Vector3.Lerp(_child.localPosition,_iniPosiVector[_childApply],Time.deltaTime *2);
			_childApply ++;
		}
		Invoke ("IniPosi",2);
	}

	void BackInGame ()
	{
		float _playerdistance = (_playShark.transform.position - transform.position).magnitude;
		// Until the shark is 15 units away, this runs again each frame. Once the renderers are
		// back on, CheckFishes stops calling it.
		if (_playerdistance >= 15) {
		for (int _groupFish = 0; _groupFish < _fishes.Count; _groupFish ++) {
						_visibleFish [_groupFish].enabled = true;
				}
				IniPosi ();
		}
	}

	void OnTriggerEnter (Collider sharkAttack)
	{
		if (sharkAttack.gameObject.tag == "Player" && _sharkAttack == false ) 
		{
			// Stopping the group's tweens breaks the IniPosi and EndPosi chain. It restarts only
			// when IniPosi is called again, as BackInGame does.
			iTween.Stop(this.gameObject);
			RandomDirection();
		}
	}
}
