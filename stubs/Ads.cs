// Stand-ins for the two ad services: Unity Ads (UnityEngine.Advertisements) and the Google Mobile Ads
// plugin's demo script. They show no ad; each prints that one was shown.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		static bool initialized;
		public static bool isSupported => true;
		public static void Initialize(string gameId, bool testMode) => initialized = true;
		public static bool IsReady() => initialized;

		public static void Show(string placementId, ShowOptions options) {
			Console.WriteLine("Unity ad shown");
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public void PressForInterstitial() => Console.WriteLine("Google interstitial ad shown");
}
