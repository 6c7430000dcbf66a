/*
 * Code-built singleton: LoadManager creates a GameObject named after T, adds the T component,
 * keeps it across scene loads and waits for the subclass's Load coroutine to finish; on
 * application quit Release destroys it.
 */
using System.Collections;
using UnityEngine;


public abstract class SingletonGO2<T> : MonoBehaviour where T : SingletonGO2<T>
{
	public static T Instance { get; protected set; }

	public static IEnumerator LoadManager( bool loadAll = true )
	{
		string n = typeof( T ).Name;
		GameObject go = new GameObject( n );
		Instance = go.AddComponent<T>();

		DontDestroyOnLoad( Instance.gameObject );
		yield return Instance.StartCoroutine( Instance.Load(loadAll) );
	}

	protected static void Release()
	{
		if( Instance != null )
			DestroyObject( Instance.gameObject );
		Instance = null;
	}

	protected abstract IEnumerator Load( bool loadAll = true );

	protected virtual void OnApplicationQuit()
	{
		Release();
	}

}
