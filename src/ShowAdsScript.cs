/*
 * Wraps Chartboost ads: banner on or off, interstitial, and rewarded video. A rewarded video
 * reports completion to GameController only if Chartboost signalled completion before dismissal.
 * Otherwise, or when no video is ready, it reports an exit.
 */
using UnityEngine;
using ChartboostSDK;

public class ShowAdsScript : MonoBehaviour
{
#region Initialize variables
	
	private bool videoRewarded;
#endregion
	
	private void Start ()
	{
		Chartboost.didCompleteRewardedVideo=didCompleteRewardedVideo;
		Chartboost.didDismissRewardedVideo=didDismissRewardedVideo;
	}
	
	public void showAds(bool val)
	{
		Chartboost.showBanner(val);
	}
	
	public void showFullAd()
	{
		Chartboost.showInterstitial(CBLocation.Default);
	}
	
	public void showVideoAd()
	{
		// Cleared here so that a reward from an earlier video cannot carry over.
		videoRewarded=false;
		
		if(Chartboost.hasRewardedVideo(CBLocation.Default))
		{
			Chartboost.showRewardedVideo(CBLocation.Default);
		}
		else
		{
			GameController.controller.rewardedVideoExit();
		}
	}
	
	private void didCompleteRewardedVideo(CBLocation location, int reward)
	{
		videoRewarded=true;
	}
	
	private void didDismissRewardedVideo(CBLocation location)
	{
		if(videoRewarded)
		{
			GameController.controller.rewardedVideoCmplt();
		}
		else
		{
			GameController.controller.rewardedVideoExit();
		}
	}
}
