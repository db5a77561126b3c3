/*
 * Toggles all game audio from a GUITexture button. The static Sound flag is shared across
 * instances and scenes. Update repaints the texture from it every frame, so an outside change to
 * Sound is reflected. A left-button release inside the button's screen rect flips Sound and sets
 * AudioListener.volume to 0 or 1.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {

	public GUITexture Btn_Sound;
	

	
	public Texture Sound_Off_Texture;
	public Texture Sound_On_Texture;
	
	public static bool Sound = true;
	
	// Use this for initialization
	void Start () {
		GetComponent<GUITexture>().texture = Sound_On_Texture;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Sound == true) {	
			GetComponent<GUITexture>().texture = Sound_On_Texture;	
		} 
		if (Sound == false) {	
			GetComponent<GUITexture>().texture = Sound_Off_Texture;
		}
		if (Input.GetMouseButtonUp (0)) {
			MouseButtonClick (Input.mousePosition);
		}
	}


	void MouseButtonClick (Vector3 MousePosi) {

		// The click counts only if the button object is active in the hierarchy.
		if(Btn_Sound.GetScreenRect().Contains(MousePosi) && Btn_Sound.gameObject.activeInHierarchy){
			
			if(Sound == true){
					Sound = false;
					GetComponent<GUITexture>().texture = Sound_Off_Texture;
					AudioListener.volume = 0.0f;
					print("Sound Off");
				} else {
					Sound = true;
					GetComponent<GUITexture>().texture = Sound_On_Texture;
					AudioListener.volume = 1.0f;
					print("Sound On");
				}
		}

	}
}
