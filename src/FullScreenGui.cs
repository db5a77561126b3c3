/*
 * When enabled, stretches this object's GUITexture pixel inset to cover the whole screen, starting
 * at the bottom-left corner.
 */
using UnityEngine;

public class FullScreenGui : MonoBehaviour
{
	GUITexture mgui_image;

	float GUIPageWidth = 1280;
	float GUIPageHeight = 800;

	void OnEnable ()
	{
		mgui_image = gameObject.GetComponent<GUITexture> ();
		GuiTextureSizer (mgui_image);
	}


	void GuiTextureSizer (GUITexture GUITextureName)
	{
		// Screen size is read only here, so a later resolution change is not applied until the
		// object is enabled again.
		GUITextureName.pixelInset = new Rect (0f, 0f,
		                                      Screen.width, Screen.height);	
	}


}
