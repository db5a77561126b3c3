/*
 * Moves this object back and forth between _iniPosi and _endPosi forever. Start calls IniPosi,
 * which turns toward _endPosi and tweens there. On completion EndPosi turns back toward _iniPosi
 * and tweens there, then calls IniPosi again. The method names match the tween "name" values, not
 * the destinations.
 */
using UnityEngine;

public class SharkAnimMenu : MonoBehaviour {
	
	public Transform _iniPosi;
	public Transform _endPosi;
	
	public float _speed;
	/// <summary>
	/// When false, only x and y are tweened, so the object keeps its current z for the whole
	/// ping-pong.
	/// </summary>
	public bool _zDepth;					// Can switch between shark's depth if required
	
	void Start(){
		IniPosi ();
	}
	
	void Update(){

	}
	
	void IniPosi(){
		
		// The two branches differ only in whether "z" is passed to MoveTo; the LookTo call is
		// identical in both.
		if (_zDepth == false) {
			
			// The 1.5 second turn overlaps the move, because the move has no delay.
			iTween.LookTo (gameObject, iTween.Hash ("looktarget", _endPosi.position, "time", 1.5
			                                       , "easetype", iTween.EaseType.easeInOutSine));
			
			iTween.MoveTo (gameObject, iTween.Hash (
				
				"name", "IniPosi",
				"x", _endPosi.position.x,
				"y", _endPosi.position.y,
				"speed", _speed,
				"delay", 0,
				"easetype", iTween.EaseType.easeInOutSine,
				
				"OnComplete", "EndPosi",
				"OnCompleteTarget", gameObject
		
			));
		
		} else {
			
			iTween.LookTo (gameObject, iTween.Hash ("looktarget", _endPosi.position, "time", 1.5
			                                        , "easetype", iTween.EaseType.easeInOutSine));
			
			// With z included, the object also travels in depth to reach the exact position of
			// _endPosi.
			iTween.MoveTo (gameObject, iTween.Hash (
				
				"name", "IniPosi",
				"x", _endPosi.position.x,
				"y", _endPosi.position.y,
				"z", _endPosi.position.z,
				"speed", _speed,
				"delay", 0,
				"easetype", iTween.EaseType.easeInOutSine,
				
				"OnComplete", "EndPosi",
				"OnCompleteTarget", gameObject
				
			));
		}	
		
	}
	
	/// <summary>
	/// EndPosi mirrors IniPosi with the targets swapped. Its OnComplete restarts IniPosi, which
	/// closes the loop.
	/// </summary>
	void EndPosi(){
		
		if (_zDepth == false) {
			
			iTween.LookTo (gameObject, iTween.Hash ("looktarget", _iniPosi.position, "time", 1.5
			                                       , "easetype", iTween.EaseType.easeInOutSine));
			
			iTween.MoveTo (gameObject, iTween.Hash (
				
				"name", "EndPosi",
				"x", _iniPosi.position.x,
				"y", _iniPosi.position.y,
				"speed", _speed,
				"delay", 0,
				"easetype", iTween.EaseType.easeInOutSine,
				
				"OnComplete", "IniPosi",
				"OnCompleteTarget", gameObject
				
			));
		
		} else {
			
			iTween.LookTo (gameObject, iTween.Hash ("looktarget", _iniPosi.position, "time", 1.5
			                                        , "easetype", iTween.EaseType.easeInOutSine));
			
			iTween.MoveTo (gameObject, iTween.Hash (
				
				"name", "EndPosi",
				"x", _iniPosi.position.x,
				"y", _iniPosi.position.y,
				"z", _iniPosi.position.z,
				"speed", _speed,
				"delay", 0,
				"easetype", iTween.EaseType.easeInOutSine,
				
				"OnComplete", "IniPosi",
				"OnCompleteTarget", gameObject
				
			));
		}
	}
}
