// Stand-in of Unity Ads (UnityEngine.Advertisements): no video is played; once initialised, a shown
// video ends on a later frame and its result reaches the caller's callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		public static bool isSupported => true;
		public static void Initialize(string appId)
		{
			initialized = true;
			Debug.Log("Unity Ads initialised: " + appId);
		}
		public static bool IsReady() => initialized;
		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("Unity Ads video played: " + zoneId);
			Host.Later(() => options.resultCallback(ShowResult.Finished));
		}
	}
}
