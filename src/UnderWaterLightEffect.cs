/*
 * Spins the object about its own up axis at _speed degrees per second.
 */
using UnityEngine;

public class UnderWaterLightEffect : MonoBehaviour {
	
	public float _speed;
	
	void Start () {
	
	}
	
	void Update () {
	
		transform.Rotate(Vector3.up * Time.deltaTime * _speed);
	}
}
