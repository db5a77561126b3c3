/*
 * Drives a panel's child UI animations together. Each time the object is enabled, it rebuilds
 * _moveGUI from the MoveUIBase on every direct child and calls Reverse on each. MoveInGUI calls
 * CallStart on all children, and MoveOutGUI calls Reverse on all.
 */
using UnityEngine;

public class UIparent : MonoBehaviour {
	
	
	public MoveUIBase[] _moveGUI;
	

	
	void Awake(){
		
		
		
	}
	void OnEnable(){
		
		_moveGUI = new MoveUIBase[this.transform.childCount];
		
		for (int i = 0; i < this.transform.childCount; i++) {
			_moveGUI[i] = transform.GetChild(i).GetComponent<MoveUIBase> ();
			_moveGUI[i].Reverse ();
			
		}
		
		
	}
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void MoveInGUI(){
		
		for (int i = 0; i < this.transform.childCount; i++) {
			
			_moveGUI[i].CallStart ();
			
		}
		
	}
	
	public void MoveOutGUI(){
		for (int i = 0; i < this.transform.childCount; i++) {
			
			_moveGUI[i].Reverse ();
			
		}	
	}
	
	
	
}
