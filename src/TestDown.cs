using UnityEngine;

public class TestDown : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// This moves one unit per frame, unscaled by deltaTime. At 60 fps that is 60 units per
		// second.
		transform.position -= new Vector3(0,1,0);
	}
}
