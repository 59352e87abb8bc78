// Stands in for the Chartboost SDK (Chartboost, CBLocation): banner state, interstitial requests recorded (none shown), no rewarded video unless a test sets one.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default=new CBLocation();
	}
	
	public static class Chartboost
	{
		private static bool testVideo, testVideoCompletes;
		
		public static Action<CBLocation, int> didCompleteRewardedVideo;
		public static Action<CBLocation> didDismissRewardedVideo;
		
		public static bool bannerShown { get; private set; }
		
		public static void setTestRewardedVideo(bool available, bool completes=true)
		{
			testVideo=available;
			testVideoCompletes=completes;
		}
		
		public static void showBanner(bool show) { bannerShown=show; }
		
		public static void showInterstitial(CBLocation location)
		{
			Host.Requests.Add("Chartboost showInterstitial");
		}
		
		public static bool hasRewardedVideo(CBLocation location) { return testVideo; }
		
		public static void showRewardedVideo(CBLocation location)
		{
			if(!testVideo) return;
			// Callbacks fire inside this call with reward 1; the real SDK raises them only after
			// the video plays.
			if(testVideoCompletes && didCompleteRewardedVideo!=null) didCompleteRewardedVideo(location, 1);
			if(didDismissRewardedVideo!=null) didDismissRewardedVideo(location);
		}
	}
}
