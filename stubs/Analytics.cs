// Stand-in for the analytics kit (Analytics.gua): the analytics service is not here; each hit is logged.
namespace Analytics
{
	public static class gua
	{
		public static void sendEventHit(string category, string action, string label, int value)
		{
			UnityEngine.Debug.Log("Analytics hit " + category + " " + action + " " + label + " " + value);
		}
	}
}
