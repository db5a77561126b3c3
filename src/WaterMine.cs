/*
 * A floating mine that stays in place and spins at 15 degrees per second. On its first collision
 * with "PlayerBody", it hides its mesh, emits its explosion particles for 0.2 seconds, and reports
 * _bombDamage to GameManagerUW.
 */
using UnityEngine;

public class WaterMine : MonoBehaviour {

	public ParticleEmitter _explode;

	public float _bombDamage;
	
	void Awake(){
		
		_explode = gameObject.GetComponentInChildren<ParticleEmitter>();
		
		_explode.emit = false;

	}

	void Start () {

	}
	
	void Update () {
		
		// The velocity is cleared every frame, so collisions never push the mine away.
		gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
		transform.Rotate(Vector3.up * Time.deltaTime * 15);
	}
	
	
	void OnCollisionEnter(Collision _mineBomb){
		
		// The enabled mesh acts as a once-only guard: after the mesh is hidden, further hits do
		// nothing.
		if(_mineBomb.gameObject.tag=="PlayerBody" && gameObject.GetComponent <MeshRenderer>().enabled==true){
			
			gameObject.GetComponent <MeshRenderer>().enabled = false;
			
			_explode.emit = true;
			
			GameManagerUW._gameMgrUW.WaterMineDamage(_bombDamage);

			Invoke("StopExplosion", 0.2f);
		}
	}
	
	void StopExplosion(){
		
		_explode.emit = false;
		
	}
}
