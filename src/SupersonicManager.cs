/*
 * Connects the game to the Supersonic ad agent for rewarded videos and interstitials. Start
 * initialises the agent and subscribes the handlers. ShowRewardedVideo records a _Type that the
 * reward callback later uses to pick the game system that gets the reward. ShowInterstitial
 * reaches InterstitialShowSuccessEvent, either through the agent's show-success event or directly
 * when no ad is ready, and that handler moves the game to landing.
 */
using UnityEngine;

public class SupersonicManager : MonoBehaviour
{
	//////////////////////////////////////////
	// PROPERTIES
	//////////////////////////////////////////
	private static SupersonicManager	_Instance;
	public int							_Type;
	public string						_UserId					= string.Empty;
	public string						_AppKey					= string.Empty;

	//////////////////////////////////////////
	// METHODS
	//////////////////////////////////////////
	public static SupersonicManager	Instance
	{ get { return _Instance; } }

	void	Awake()
	{
		_Instance = GetComponent<SupersonicManager>();

		DontDestroyOnLoad(gameObject);
	}

	void	Start()
	{
		_UserId					= SystemInfo.deviceUniqueIdentifier;
		_AppKey					= "YOUR_APP_KEY";

		Supersonic.Agent.start();
		Supersonic.Agent.reportAppStarted();  
		
		SupersonicConfig.Instance.setClientSideCallbacks(true);
		
		// get the advertisers ID
		string  advertisingId   = Supersonic.Agent.getAdvertiserId();
		
		// validate the integration
		Supersonic.Agent.validateIntegration();
		
		// Each handler is attached before its matching init call, so any event the init raises
		// already has a handler.
		SupersonicEvents.onRewardedVideoAdRewardedEvent     += RewardedVideoAdRewardedEvent;
		// init the video
		Supersonic.Agent.initRewardedVideo(_AppKey, _UserId);

		SupersonicEvents.onInterstitialInitSuccessEvent     += InterstitialInitSuccessEvent;
		// set up callbacks for the interstitial
		SupersonicEvents.onInterstitialReadyEvent           += InterstitialReadyEvent;
		SupersonicEvents.onInterstitialShowSuccessEvent     += InterstitialShowSuccessEvent;
		
		// init the interstitial
		Supersonic.Agent.initInterstitial(_AppKey, _UserId);
	}
	
	void OnApplicationPause(bool isPaused)
	{
		if( isPaused )
		{
			Supersonic.Agent.onPause();
		}
		else
		{
			Supersonic.Agent.onResume();
		}
	}

	public void	ShowRewardedVideo(int _Type)
	{
		// _Type is stored even when no video is available; in that case nothing is shown here.
		this._Type = _Type;

		if(Supersonic.Agent.isRewardedVideoAvailable())
			Supersonic.Agent.showRewardedVideo();
	}

	private void	RewardedVideoAdRewardedEvent(SupersonicPlacement ssp)
	{
		// The stored _Type picks the recipient; values other than 0 to 3 grant nothing.
		switch(_Type)
		{
		case 0:
			TagMgr.MainUIMgr.OnADFinished(true);
			// 60 * 2, that is 120, is added to the current TableMgr timestamp before the result is
			// stored with SetShowAD.
			PrefsMgr.SetShowAD(TableMgr.GetTimestamp() + (60 * 2));

			break;

		case 1:
			TagMgr.GameUIMgr.reward.GetComponent<ChooseReward>().ChooseOnceADResult();

			break;

		case 2:
			// When NPCMgr.Protect_OnOff is false, Pause_ItemAdd runs with idx 7 first; it then
			// runs with idx 3 in every case. Case 3 does the same and also clears
			// AirplaneCtl._Popup.
			if(TagMgr.NPCMgr.Protect_OnOff == false)
			{
				Pause.idx = 7;
				TagMgr.GameUIMgr.Pause_ItemAdd(true);
			}
			
			Pause.idx = 3;
			TagMgr.GameUIMgr.Pause_ItemAdd(true);

			break;

		case 3:
			if(TagMgr.NPCMgr.Protect_OnOff == false)
			{
				Pause.idx = 7;
				TagMgr.GameUIMgr.Pause_ItemAdd(true);
			}
			
			Pause.idx = 3;
			TagMgr.GameUIMgr.Pause_ItemAdd(true);

			TagMgr.AirplaneCtl._Popup = false;
			
			break;
		}
	}

	public void	ShowInterstitial()
	{
		if ( Supersonic.Agent.isInterstitialReady() ) 
		{
			Supersonic.Agent.showInterstitial();
		}
		else
		{
			// With no interstitial ready, the success handler is called directly, so the landing
			// flow goes on without an ad.
			InterstitialShowSuccessEvent();
		}
	}

	private void	InterstitialInitSuccessEvent()
	{
		// The first interstitial is requested as soon as initialisation succeeds.
		Supersonic.Agent.loadInterstitial();
	} 
	
	void InterstitialReadyEvent()
	{ }

	void InterstitialShowSuccessEvent()
	{
		// A new interstitial is requested for the next show before the reward state is cleared and
		// the game moves to landing.
		Supersonic.Agent.loadInterstitial();

		TagMgr._ChooseReward.Clear();
		TagMgr.GameUIMgr.InGame_GoLanding();
	}
}
