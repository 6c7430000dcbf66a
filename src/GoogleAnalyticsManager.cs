using UnityEngine;

public class GoogleAnalyticsManager : MonoBehaviour
{
	//////////////////////////////////////////
	// PROPERTIES
	//////////////////////////////////////////
	private static GoogleAnalyticsManager _Instance;
	public GoogleAnalyticsV4		googleAnalytics					= null;

	//////////////////////////////////////////
	// METHODS
	//////////////////////////////////////////
	public static GoogleAnalyticsManager	Instance
	{
		get { return  _Instance; }
	}
	void	Awake()
	{
		// Any later instance overwrites this reference, and every instance is kept across scene
		// loads.
		_Instance = GetComponent<GoogleAnalyticsManager>();

		DontDestroyOnLoad(gameObject);
	}

	void	Start()
	{
		googleAnalytics.androidTrackingCode				= "YOUR_TRACKING_CODE";
		googleAnalytics.productName						= "Ace of Sky";
		googleAnalytics.bundleIdentifier				= "com.example.aospackage";
		googleAnalytics.bundleVersion					= "1.13";
		// The settings are set on the referenced object before Instantiate, so the copy receives
		// them; the copy is kept across scene loads and is the tracker from here on.
		googleAnalytics = Instantiate(googleAnalytics);
		DontDestroyOnLoad(googleAnalytics.gameObject);

		googleAnalytics.StartSession();
	}

	#region controls
	void OnApplicationQuit()
	{
		googleAnalytics.StopSession();
	}
	#endregion
};
