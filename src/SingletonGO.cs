/*
 * Scene-based singleton: LoadManager additively loads a scene named after T, a T component in that
 * scene registers itself in Awake and survives scene changes, and on quit Release destroys its
 * object and clears Instance.
 */
using System.Collections;
using UnityEngine;


public abstract class SingletonGO<T> : MonoBehaviour where T : SingletonGO<T>
{
	public static T Instance { get; protected set; }

	public static IEnumerator LoadManager()
	{
		string n = typeof( T ).Name;
		AsyncOperation async = Application.LoadLevelAdditiveAsync( n );
		yield return async;
	}

	protected static void Release()
	{
		if( Instance != null )
			DestroyObject( Instance.gameObject );
		Instance = null;
	}

	protected virtual void Awake()
	{
		Instance = (T)this;
		DontDestroyOnLoad( Instance.gameObject );
	}

	protected virtual void OnApplicationQuit()
	{
		Release();
	}
}
