// Stand-in for the Supersonic ad SDK's settings.
using UnityEngine;

public class SupersonicConfig
{
	static SupersonicConfig _Instance;

	public static SupersonicConfig Instance
	{
		get
		{
			if (_Instance == null) _Instance = new SupersonicConfig();
			return _Instance;
		}
	}

	// The stand-in always calls the game's handlers on its own side, so there is nothing to set.
	public void setClientSideCallbacks(bool status)
	{ }
}
