// Stand-in for the Supersonic ad SDK's settings.
using UnityEngine;

public class SupersonicConfig
{
	static SupersonicConfig _Instance;

	bool _ClientSideCallbacks = false;

	public static SupersonicConfig Instance
	{
		get
		{
			if (_Instance == null) _Instance = new SupersonicConfig();
			return _Instance;
		}
	}

	public void setClientSideCallbacks(bool status)
	{ _ClientSideCallbacks = status; }
}
