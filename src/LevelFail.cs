/*
 * Shows the level-fail screen. On start it scales its textures from a 1280x800 layout and slides
 * them into place with iTween. Each frame it checks left clicks against the Retry and Home buttons
 * and loads a scene. Retry reloads the scene named "Level" plus the number GameManager saved under
 * the "Level" key.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour
{
	public GUITexture Title;
	public GUITexture Board;
	public GUITexture RetryButton;
	public GUITexture Mgames;
	public GUITexture Home;

	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;

	void Start ()
	{

		GuiTextureSizer (Board, 844f, 433f);
		GuiTextureSizer (Title, 491, 95);
		GuiTextureSizer (RetryButton, 126.0f, 124.5f);
		GuiTextureSizer (Mgames, 84.0f, 83.0f);
		GuiTextureSizer (Home, 84.0f, 83.0f);


		
		// iTween targets here are viewport coordinates; Retry's 0.4-second delay brings it in
		// after the other elements.
		iTween.MoveTo (Board.gameObject, iTween.Hash ("x", 0.2f, "y", 0.2f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo (Title.gameObject, iTween.Hash ("x", 0.32f, "y", 0.8f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo (Mgames.gameObject, iTween.Hash ("x", 0.75f, "y", 0.32f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo (Home.gameObject, iTween.Hash ("x", 0.25f, "y", 0.32f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo (RetryButton.gameObject, iTween.Hash ("x", 0.48f, "y", 0.35f, "time", 0.1, "delay", 0.4, "easetype", "spring"));
		Invoke ("LevelFailAd", 0.35f);
	}

	void LevelFailAd ()
	{
			print (" add in Level Fail");

	}

	void Update ()
	{
		InputActions ();

	}
	void InputActions ()
	{
		
		if (Input.GetMouseButtonDown (0)) {
						// GetScreenRect and Input.mousePosition both use pixel coordinates with a
						// bottom-left origin, so the hit test needs no conversion.
						if (RetryButton.GetScreenRect ().Contains (Input.mousePosition)) {
						// GetInt returns 0 when "Level" was never saved, in which case this loads
						// "Level0".
						Application.LoadLevel ("Level" + PlayerPrefs.GetInt ("Level").ToString ()); 
						}

					
				if (Home.GetScreenRect ().Contains (Input.mousePosition)) {
						Application.LoadLevel ("SharkMenu");
				}
				}

	}
	private void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new Rect (0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));	
	}
}
