// Stand-in for the Supersonic ad SDK's agent: a rewarded video is available only after
// initRewardedVideo and is then watched at once; an interstitial is ready only after loadInterstitial.
// It pays nothing itself; the game's handlers of SupersonicEvents do.
using UnityEngine;

public class Supersonic
{
	static Supersonic _Agent;

	bool _RewardedVideoAvailable = false;
	bool _InterstitialReady = false;

	public static Supersonic Agent
	{
		get
		{
			if (_Agent == null) _Agent = new Supersonic();
			return _Agent;
		}
	}

	public void start()
	{ Debug.Log("Supersonic: start"); }

	public void reportAppStarted()
	{ Debug.Log("Supersonic: reportAppStarted"); }

	public string getAdvertiserId()
	{ return "00000000-0000-0000-0000-000000000000"; }

	public void validateIntegration()
	{ Debug.Log("Supersonic: validateIntegration"); }

	public void initRewardedVideo(string appKey, string userId)
	{
		Debug.Log("Supersonic: initRewardedVideo " + appKey + " " + userId);
		_RewardedVideoAvailable = true;
	}

	public bool isRewardedVideoAvailable()
	{ return _RewardedVideoAvailable; }

	/// <summary>
	/// Rewards at once, as if the video was watched to the end.
	/// </summary>
	public void showRewardedVideo()
	{
		Debug.Log("Supersonic: showRewardedVideo");
		SupersonicEvents.RaiseRewardedVideoAdRewarded(new SupersonicPlacement());
	}

	public void initInterstitial(string appKey, string userId)
	{
		Debug.Log("Supersonic: initInterstitial " + appKey + " " + userId);
		SupersonicEvents.RaiseInterstitialInitSuccess();
	}

	public void loadInterstitial()
	{
		_InterstitialReady = true;
		SupersonicEvents.RaiseInterstitialReady();
	}

	public bool isInterstitialReady()
	{ return _InterstitialReady; }

	public void showInterstitial()
	{
		Debug.Log("Supersonic: showInterstitial");
		_InterstitialReady = false;
		SupersonicEvents.RaiseInterstitialShowSuccess();
	}

	public void onPause()
	{ Debug.Log("Supersonic: onPause"); }

	public void onResume()
	{ Debug.Log("Supersonic: onResume"); }
}
