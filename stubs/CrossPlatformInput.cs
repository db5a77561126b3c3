// Stand-in for the CrossPlatformInput of Unity's standard assets, in its standalone input mode.
using UnityEngine;

public static class CrossPlatformInput
{
	public static float GetAxis(string name) { return Input.GetAxis(name); }
}
