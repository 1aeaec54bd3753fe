// Stand-in for Unity Ads (UnityEngine.Advertisements, legacy API): the rewarded video is ready, is logged, and answers Skipped.
using System;
using StandIn;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		// Test hook: what the next Show answers (back to Skipped on Host.Reset).
		public static ShowResult TestResult = ShowResult.Skipped;

		static Advertisement() { Host.Resetting += () => TestResult = ShowResult.Skipped; }

		public static bool isInitialized { get { return true; } }
		public static bool isSupported { get { return true; } }
		public static bool IsReady() { return true; }

		public static void Show(string placementId, ShowOptions options)
		{
			Host.Write("Ads: rewarded video shown, result " + TestResult);
			options?.resultCallback?.Invoke(TestResult);
		}
	}
}
