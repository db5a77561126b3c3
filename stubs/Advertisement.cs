// Stand-in for Unity Ads (UnityEngine.Advertisements): the ad service is not here; an ad shown is logged.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; internal set; }

		public static void Initialize(string appId, bool testMode)
		{
			isInitialized = true;
			Debug.Log("Unity Ads initialized " + appId);
		}

		public static bool IsReady() { return isInitialized; }

		public static void Show(string zoneId) { Debug.Log("Unity Ads show " + zoneId); }
	}
}
