using UnityEngine;

public class BlockadeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Bobs the object 0.5 units up and back forever, one second per leg at constant speed.
		iTween.MoveAdd (this.gameObject, iTween.Hash ("y", 0.5, "time", 1, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
