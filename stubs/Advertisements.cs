// Stand-in for Unity Ads 1.x (UnityEngine.Advertisements): no ad network is reached. It logs each call,
// and a video that is shown reports at once how it ended: watched to the end unless a test sets result.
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
		public static bool isSupported { get { return true; } }
		public static bool allowPrecache;
		public static ShowResult result = ShowResult.Finished;

		public static void Initialize(string appId) { Debug.Log("Unity Ads: initialized " + appId); }

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("Unity Ads: video shown");
			if (options != null && options.resultCallback != null)
				options.resultCallback(result);
		}
	}
}
