/*
 * Runs the loading screen: Start restores normal time, fills the screen with the background and
 * starts the animated dots. Update polls the stream progress of the selected level and, once it
 * reaches 1, loads _loadScene after half a second.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour 
{
	
	private float min;
	private float max;
	
	public GUITexture _loadingScreen;
	public GUIText _loadingText;

	private float GUIPageWidth = 1280;
	private float GUIPageHeight = 800;
	
	// Use this for initialization
	
	void Start () 
	{
		Time.timeScale = 1;
		GuiTextureSizer(_loadingScreen);
		StartCoroutine("SetText", "...");
		
	}
	
	
	
	/// <summary>
	/// Reveals the text one character every 0.2 seconds, then restarts from empty, so the dots
	/// cycle until the scene changes.
	/// </summary>
	IEnumerator SetText(string _text)
	{
		string temp = string.Empty;
		for (int i = 0; i < _text.Length; i++) 
		{
			temp = temp.Insert(i, _text[i].ToString());
			_loadingText.text = temp;
			yield return new WaitForSeconds(0.2f);
		}
		StartCoroutine("SetText", "...");
	}
	
	void Update () 
	{
		float _loaded = Application.GetStreamProgressForLevel (StaticVariables._levelSelected);
		
		if (min <= _loaded) 
		{
			min= min + 1; 
		}
		
		if (Application.GetStreamProgressForLevel(StaticVariables._levelSelected) == 1) 
		{
			StartCoroutine(LoadGame(0.5f));
		}
		
	}
	
	IEnumerator LoadGame(float _time)
	{
		yield return new WaitForSeconds (_time);
		Application.LoadLevel(StaticVariables._loadScene);
	}
	
	void GuiTextureSizer( GUITexture GUITextureName )
	{
		if (GUITextureName.texture != null)
		{
			GUITextureName.pixelInset = new Rect (0,0, Screen.width , Screen.height);   
		}
	}
}
