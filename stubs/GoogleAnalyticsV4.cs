// Stand-in for the Google Analytics V4 plugin: keeps its settings and whether a session is open, and
// logs instead of sending.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public string androidTrackingCode;
	public string productName;
	public string bundleIdentifier;
	public string bundleVersion;

	public bool sessionOpen = false;

	public void StartSession()
	{
		Debug.Log("GoogleAnalyticsV4: StartSession " + androidTrackingCode + " " + productName + " " + bundleIdentifier + " " + bundleVersion);
		sessionOpen = true;
	}

	public void StopSession()
	{
		Debug.Log("GoogleAnalyticsV4: StopSession");
		sessionOpen = false;
	}
}
