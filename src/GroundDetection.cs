/*
 * Passes the shark's trigger contacts with objects tagged Ground to the SharkController in
 * _sharkScript. Entering, and every physics step spent inside, calls GroundCollision, while
 * leaving calls GroundCollisonExit, and other colliders are ignored.
 */
using UnityEngine;

public class GroundDetection : MonoBehaviour {
	
	public SharkController _sharkScript;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider _hitGround)
	{
		if (_hitGround.gameObject.tag == "Ground")
		{
			print ("hit ground");
			_sharkScript.GroundCollision();
		}
	}
	
	void OnTriggerStay(Collider _hitGround)
	{
		if (_hitGround.gameObject.tag == "Ground")
		{
			print ("hit ground");
			_sharkScript.GroundCollision();
		}
		
	}
	
	void OnTriggerExit(Collider _hitGroundExit)
	{
		if (_hitGroundExit.gameObject.tag == "Ground")
		{
			print ("exit ground");
			_sharkScript.GroundCollisonExit();
		}
	}
}
