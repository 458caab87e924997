// Stand-in for Unity Ads (not the ad service): ready once initialized; Show prints a line and
// answers the result callback with Finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		public static bool allowPrecache;
		public static bool isSupported { get { return true; } }

		internal static void Reset() { initialized = false; }

		public static void Initialize(string appId, bool testMode = false) { initialized = true; }
		public static bool isReady(string zoneId = null) { return initialized; }

		public static void Show(string zoneId = null, ShowOptions options = null)
		{
			Host.Line("ad shown");
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
