/*
 * Plays a flip-book animation by showing each texture of _loading on _target for delay seconds.
 * With loopAnim set, it starts itself in Start and restarts after the last frame. Otherwise
 * SplashNow must be called, and it first centres this object's texture on its position.
 */
using UnityEngine;
using System.Collections;

public class GuiTextureAnimation : MonoBehaviour {
	
	public GameObject _target;
	public Texture[] _loading;
	public bool loopAnim = false;
	public float delay = 0.1f;
	// Use this for initialization
	void Start () 
	{
		if(loopAnim)
		{
			SplashNow();
		}
	}
	
	public void SplashNow()
	{
		if (!loopAnim)
		{
			Rect tempRect = this.GetComponent<GUITexture>().pixelInset;
			tempRect.x = -(tempRect.width/2);
			tempRect.y = -(tempRect.height/2);
			this.GetComponent<GUITexture>().pixelInset = tempRect;
		}
		StartCoroutine("ChangeTexture");
	}
	
	
	IEnumerator ChangeTexture()
	{
		for (int i = 0; i < _loading.Length; i++)
		{
			_target.GetComponent<GUITexture>().texture = _loading[i];
			yield return new WaitForSeconds(delay);
		}
		
		if(loopAnim)
		{
			StartCoroutine("ChangeTexture");
		}

		
	}
}
