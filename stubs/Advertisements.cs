// Stand-in for the ad service (UnityEngine.Advertisements): no ad is fetched or shown. Once
// initialized a video is always ready, and showing one writes a line and reports it watched to
// the end.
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

		public static void Initialize(string gameId, bool testMode) { initialized = true; }

		public static bool IsReady() { return initialized; }
		public static bool IsReady(string placementId) { return initialized; }

		public static void Show() { Show(null, null); }
		public static void Show(string placementId) { Show(placementId, null); }

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("ad: video " + (placementId ?? "default") + " watched to the end");
			if (options != null && options.resultCallback != null)
				options.resultCallback(ShowResult.Finished);
		}
	}
}
