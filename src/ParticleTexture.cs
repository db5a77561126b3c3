using UnityEngine;
using System.Collections;

public class ParticleTexture : MonoBehaviour {
	
	public Texture[] _texture;							// Textures that are to be changed in order over time
	public GameObject _target;							// The particle whose textures are to be changed
	Renderer _rend;
	
	public float _delay;								// The time delay between each texture change/animation
	public bool loopAnim;								// Do we replay the animation loop once it completes?
	
	void Start () {
		// _target must carry a Renderer. Using .material gives this renderer its own material
		// copy, so other objects sharing the asset keep their texture.
		_rend = _target.GetComponent<Renderer>();		// Recieves the target particle ( Required to call the renderer and change the particle texture )
		StartCoroutine(ChangeTexture());				// Runs the coroutine that affects the behaviour of how we change the textures
	}
	
	void Update () {

	}
	
	// This is where the code for texture change is contained
	// We basically change the texture materials
	// A coroutine runs in the background while the rest of the code executes
	// Each texture is assigned in turn to the main texture of the target's renderer
	// Then in order to display the different textures, we add in a wait for Seconds until the next texture change takes place
	// The code then runs again until it reaches the last texture
	IEnumerator ChangeTexture() 
	{
		for (int i = 0; i<_texture.Length; i++) {
			
			_rend.material.mainTexture = _texture[i];
			
			// Each texture stays for _delay seconds, including the last. For example, 4 textures
			// at 0.25 s make a one-second cycle.
			yield return new WaitForSeconds(_delay);
		}

		// If looping of animation is required, we run the same function, ChangeTexture, all over again
		// This makes it act almost like a loop in terms of the results
		if (loopAnim) {			
			// Starting by name lets StopCoroutine("ChangeTexture") stop the loop. The current run
			// ends here, and the new one takes over.
			StartCoroutine("ChangeTexture");
		}
	}
}
