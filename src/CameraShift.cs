/*
 * While the mouse button is held over the up or down texture, moves this object vertically at
 * _speed units per second.
 */
using UnityEngine;

public class CameraShift : MonoBehaviour {

	
	public GUITexture btn_Up;
	public GUITexture btn_Down;
	
	public int _speed = 10;
	void Start () 
	{
		
	}
	void Update () 
	{
		if(Input.GetMouseButton(0))
		{
			if(btn_Up.GetScreenRect().Contains(Input.mousePosition))
			{
				transform.position += new Vector3(0,1,0)*Time.deltaTime*_speed;
			}
			// This is not an else, so if the two rects overlap, the moves cancel out.
			if(btn_Down.GetScreenRect().Contains(Input.mousePosition))
			{
				transform.position -= new Vector3(0,1,0)*Time.deltaTime*_speed;
			}
		}
	}
}
