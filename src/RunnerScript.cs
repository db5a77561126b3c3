/*
 * Makes this character flee around a fixed loop of four waypoints once the object tagged "Player"
 * comes within 30 units. Update watches the distance, and on the first hit it sets the animator
 * bool "SharkSeen" and starts the chain at Point1. Each PointN faces the next waypoint and tweens
 * there with iTween. Its OnComplete names the next method, so control runs Point1 to Point2 to
 * Point3 to Point4 with no further calls from Update.
 */
using UnityEngine;

public class RunnerScript : MonoBehaviour {


	
	public Transform _pnt1;
	public Transform _pnt2;
	public Transform _pnt3;
	public Transform _pnt4;
	
	public float _speed;							// Speed at which the game object (mostly humans) walk/run
	public bool _loopWalk;

	public bool _run;

	public GameObject _shark;
	
	private bool ScreamNow;
	Animator _animGirl;								// This is to get a reference to the animator so that we can change the boolean at a later step
		
	void Start () {
		
		_animGirl = gameObject.GetComponent<Animator>();	// Getting the animator and storing it for reference

		_shark = GameObject.FindGameObjectWithTag ("Player");

		// _run arms the trigger in Update; it is cleared there, so the flee chain starts only
		// once.
		_run = true;
	}
	
	void Update () {

		// The distance is measured in full 3D, so height differences count toward the 30-unit
		// radius.
		if (((transform.position - _shark.transform.position).magnitude < 30.0f)&&(_run)) {
			_animGirl.SetBool("SharkSeen", true);
			_run = false;
			Point1();
		}



	}
	





	/// <summary>
	/// The waypoints are offset by one: PointN heads for _pnt(N+1), and Point4 heads back to _pnt1.
	/// </summary>
	void Point1(){
		
		iTween.LookTo(gameObject,iTween.Hash("looktarget",_pnt2.position,"time",.5,"easetype",iTween.EaseType.linear));
		
		
		// With "speed" set, iTween derives the travel time from distance. For example, 20 units at
		// _speed 5 takes 4 seconds after the 0.1 second delay.
		iTween.MoveTo(gameObject,iTween.Hash(
			
			"x",_pnt2.position.x,
			"y",_pnt2.position.y,
			"z",_pnt2.position.z,
			"speed",_speed,
			"delay",0.1,
			"easetype",iTween.EaseType.linear,
			
			"OnComplete","Point2",
			"OnCompleteTarget",gameObject
			
			));
		
	}
	
	void Point2(){
		
		iTween.LookTo(gameObject,iTween.Hash("looktarget",_pnt3.position,"time",.5,"easetype",iTween.EaseType.linear));
		
		
		iTween.MoveTo(gameObject,iTween.Hash(
			
			"x",_pnt3.position.x,
			"y",_pnt3.position.y,
			"z",_pnt3.position.z,
			"speed",_speed,
			"delay",0.1,
			"easetype",iTween.EaseType.linear,
			
			"OnComplete","Point3",
			"OnCompleteTarget",gameObject
			
			));
		
	}
	
	void Point3(){
		
		iTween.LookTo(gameObject,iTween.Hash("looktarget",_pnt4.position,"time",.5,"easetype",iTween.EaseType.linear));
		
		
		iTween.MoveTo(gameObject,iTween.Hash(
			
			"x",_pnt4.position.x,
			"y",_pnt4.position.y,
			"z",_pnt4.position.z,
			"speed",_speed,
			"delay",0.1,
			"easetype",iTween.EaseType.linear,
			
			"OnComplete","Point4",
			"OnCompleteTarget",gameObject
			
			));
		
	}
	
	void Point4(){

		iTween.LookTo(gameObject,iTween.Hash("looktarget",_pnt1.position,"time",.5,"easetype",iTween.EaseType.linear));
		
		// _loopWalk is read when this tween is built, so changing it mid-lap only affects the next
		// arrival at _pnt1.
		iTween.MoveTo(gameObject,iTween.Hash(
			
			"x",_pnt1.position.x,
			"y",_pnt1.position.y,
			"z",_pnt1.position.z,
			"speed",_speed,
			"delay",0.1,
			"easetype",iTween.EaseType.linear,
			
			"OnComplete",_loopWalk ? "Point1" : "EndAnimation",
			"OnCompleteTarget",gameObject
			
			));
	}
	
	
	
	void EndAnimation(){

	}
}
