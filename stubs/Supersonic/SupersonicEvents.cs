// Stand-in for the Supersonic ad SDK's callbacks: the events that the agent stand-in raises.
using System;

public class SupersonicEvents
{
	public static event Action<SupersonicPlacement> onRewardedVideoAdRewardedEvent;
	public static event Action onInterstitialInitSuccessEvent;
	public static event Action onInterstitialReadyEvent;
	public static event Action onInterstitialShowSuccessEvent;

	internal static void RaiseRewardedVideoAdRewarded(SupersonicPlacement placement)
	{
		if (onRewardedVideoAdRewardedEvent != null) onRewardedVideoAdRewardedEvent(placement);
	}

	internal static void RaiseInterstitialInitSuccess()
	{
		if (onInterstitialInitSuccessEvent != null) onInterstitialInitSuccessEvent();
	}

	internal static void RaiseInterstitialReady()
	{
		if (onInterstitialReadyEvent != null) onInterstitialReadyEvent();
	}

	internal static void RaiseInterstitialShowSuccess()
	{
		if (onInterstitialShowSuccessEvent != null) onInterstitialShowSuccessEvent();
	}
}
