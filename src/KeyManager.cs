/*
 * Holds per-app keys, identifiers and network names set on the component, and keeps one instance
 * across scene loads for other code to read through Instance.
 */
using UnityEngine;

public class KeyManager : MonoBehaviour
{
	//////////////////////////////////////////
	// PROPERTIES
	//////////////////////////////////////////
	private static KeyManager _Instance;
	public static KeyManager Instance	{ get { return _Instance; }}
	public string				_AppKey					= string.Empty;
	public string				_AndroidTrackingCode	= string.Empty;
	public string				_ProductName			= string.Empty;
	public string				_BundleIdentifier		= string.Empty;
	public string				_BundleVersion			= string.Empty;

	public string[] _Network;
	public int	    _Num;

	public string	_TableKey;
	public string	_DataKey;

	public int[] _Start;

	//////////////////////////////////////////
	// METHODS
	//////////////////////////////////////////
	void	Awake()
	{
		// The first KeyManager to wake becomes Instance; any later one destroys its own
		// GameObject.
		if(Instance == null)
		{ _Instance = GetComponent<KeyManager>(); }
		else
		if(Instance != this)
		{ Destroy(gameObject); }

		DontDestroyOnLoad(gameObject);
	}

	public string GetNetwork()
	{
		// _Num picks the entry, so it must be a valid index into _Network.
		return _Network[_Num];
	}
};
