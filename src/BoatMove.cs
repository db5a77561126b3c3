/*
 * Animates a boat with iTween: a looping vertical bob on this object, an optional side roll, and a
 * trip toward point A by moving _boatFloat rather than the boat itself. The steps run in a fixed
 * order through iTween completion callbacks: PointA, then TurnBoat, then Reverse, which goes on to
 * PointB only when _goToPntB is set.
 */
using UnityEngine;

public class BoatMove : MonoBehaviour {

	public GameObject _boatFloat;

	public Transform _pointA;
	public Transform _pointB;
	public Transform _lookAt;

	public int		 _speed;

	public bool _goToPntB;
	public bool _waterEffectOnly;
	public bool _sideWave;

	void Update () {
	}

	void Start () {
		// The integer overload of Random.Range excludes its maximum, so the bob starts after 0, 1
		// or 2 seconds, which keeps several boats out of step.
		Invoke ("MoveVerticle", Random.Range (0, 3));
		if(_sideWave)
			Invoke("SideWave",Random.Range(0,3));
		// With _waterEffectOnly set, the boat only bobs and rolls in place and never travels.
		if(!_waterEffectOnly)
		PointA ();
	}

	void MoveVerticle()
	{
		iTween.MoveAdd (this.gameObject, iTween.Hash ("y", 0.3, "Time", 1, "delay", 0.1, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong, "islocal", true));
	}

	void PointA()
	{
		iTween.LookTo (this.gameObject,iTween.Hash("looktarget",_pointA.position,"time",4,"delay",0,"easetype",iTween.EaseType.easeInOutSine,"islocal",true));
		// Arrival at A calls TurnBoat on this object, which carries the chain forward.
		iTween.MoveTo (_boatFloat, iTween.Hash ("x", _pointA.position.x, "z", _pointA.position.z, "speed",_speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "Oncomplete", "TurnBoat", "OnCompleteTarget", this.gameObject));
	}
	void TurnBoat()
	{
		// When the turn toward _lookAt finishes, Reverse runs and decides whether to head for B.
		iTween.LookTo (this.gameObject,iTween.Hash("looktarget",_lookAt.position,"time",4,"delay",0,"easetype",iTween.EaseType.easeInOutSine,"islocal",true,"Oncomplete","Reverse","OnCompleteTarget", this.gameObject));
	}
	void PointB()
	{
		// The trip to B runs 3 slower than the trip to A and is the end of the chain.
		iTween.MoveTo (_boatFloat, iTween.Hash ("x", _pointB.position.x,"z",_pointB.position.z, "speed",_speed -3, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
	}
	void Reverse()
	{
		if(_goToPntB)
		{
			PointB ();
		}
	}
	

	void SideWave()
	{
		iTween.RotateAdd (this.gameObject,iTween.Hash ("z", 6, "Time", 1, "delay", 0.1, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong, "islocal", true));
	}
}
