using UnityEngine;

public class WalkingCharacter : MonoBehaviour {


	public Transform _iniPosi;
	public Transform _walkTo;
	
	public float _speed;							// Speed at which the game object (mostly humans) walk/run
	public bool _loopWalk;

	public GameObject Croc;
	
	private bool ScreamNow;
	Animator _animGirl;								// This is to get a reference to the animator so that we can change the boolean at a later step
		
	void Start () {
		
		_animGirl = gameObject.GetComponent<Animator>();	// Getting the animator and storing it for reference

		_animGirl.SetBool("Screaming", false);
		_animGirl.SetBool("Walking", true);
		_animGirl.SetBool("Idle", false);
		
		// With _loopWalk the first leg heads to _walkTo, otherwise back to _iniPosi. After that
		// the two alternate via OnComplete.
		if (_loopWalk == true) {
			WalkingPosi ();
		} else {
			IniPosi ();
		}

	}
	
	void Update () {

		// The player is looked up by tag only once AutoCam.PlayerEnabled is true, and only while
		// Croc is still null.
		if((AutoCam.PlayerEnabled==true)&&(Croc== null)){

			Croc = GameObject.FindGameObjectWithTag("Player");

		}

		if ((AutoCam.PlayerEnabled == true)&&(Vector3.Distance (transform.position, Croc.transform.position) < 30.0f) && (ScreamNow == false)) {

		} else if ((AutoCam.PlayerEnabled == true)&&((ScreamNow == true) && (Vector3.Distance (transform.position, Croc.transform.position) > 30.0f))) {
			ScreamNow = false;	// To turn the action on and off. Basically, if the char is screaming and this is false, it will stop and turn to idle eventually
		}
	}
	
	
	
	
	void WalkingPosi(){
		
		iTween.LookTo(gameObject,iTween.Hash("looktarget",_walkTo.position,"time",.5
		                                     ,"easetype",iTween.EaseType.easeInOutSine));
		
		
		// The 0.5 s delay matches the 0.5 s LookTo, so the character finishes turning before it
		// starts moving.
		iTween.MoveTo(gameObject,iTween.Hash(
			
			"x",_walkTo.position.x,
			"y",_walkTo.position.y,
			"z",_walkTo.position.z,
			"speed",_speed,
			"delay",0.5,
			"easetype",iTween.EaseType.easeInOutSine,
			
			"OnComplete","IniPosi",
			"OnCompleteTarget",gameObject
			
			));
		
	}
	
	void LookBack(){
		
		iTween.LookTo(gameObject,iTween.Hash("looktarget",_iniPosi.position,"time",.5
		                                     ,"easetype",iTween.EaseType.easeInOutSine));
	}
	
	/// <summary>
	/// WalkingPosi and IniPosi start each other by name through OnComplete. Renaming either breaks
	/// the loop.
	/// </summary>
	void IniPosi(){
		
		iTween.LookTo(gameObject,iTween.Hash("looktarget",_iniPosi.position,"time",.5
		                                     ,"easetype",iTween.EaseType.easeInOutSine));
		
		iTween.MoveTo(gameObject,iTween.Hash(
			
			"x",_iniPosi.position.x,
			"y",_iniPosi.position.y,
			"z",_iniPosi.position.z,
			"speed",_speed,
			"delay",0.5,
			"easetype",iTween.EaseType.easeInOutSine,
			
			"OnComplete","WalkingPosi",
			"OnCompleteTarget",gameObject
			
			));
	}


}
