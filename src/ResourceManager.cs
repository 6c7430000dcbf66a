/*
 * Singleton manager base that builds a table of prefab paths named after the concrete type, then
 * loads the prefabs into Objects either all at once or lazily on the first Create. Load must
 * finish before Create, because Create reads both Objects and list. Loaded prefabs stay cached in
 * Objects, and each Create returns a new instance.
 */
using System.Collections;
using UnityEngine;


public abstract class ResourceManager<T> : SingletonGO2<T> where T : ResourceManager<T>
{
	public static string pathString = "11_table/{0}";
	public GameObject[]	Objects;
	protected System.Collections.Generic.List<TableMgr.Resource_Info> list = new System.Collections.Generic.List<TableMgr.Resource_Info>();

	protected override IEnumerator Load( bool loadAll = true )
	{
		// A non-null Objects means a load has already run, so a second call keeps the cached
		// prefabs.
		if (Objects != null)
		{
			yield break;
		}

		// For a subclass named EnemyMgr, the path becomes 11_table/EnemyMgr.
		var p = string.Format(pathString, typeof(T).Name);
		ResourceRequest request = Resources.LoadAsync<TextAsset>( p );

		yield return request;

		TableMgr.LoadResourceList( ref p, out list, true );

		Objects = new GameObject[ list.Count ];

		if (loadAll)
		{
			for (int i = 0; i < list.Count; ++i)
			{
				if (!string.IsNullOrEmpty(list[i].path))
				{
					// Loads run one after another, and each fills the slot given by the entry's
					// index field, not by its position in the list.
					yield return StartCoroutine( LoadObjectAsync( list[i].index ) );
				}
			}
		}
	}

	public GameObject Create( int idx )
	{
		if (idx < Objects.Length && idx >= 0 && !string.IsNullOrEmpty(list[idx].path))
		{
			// Entries that were not preloaded are loaded synchronously here on first use.
			if( Objects[ idx ] == null )
				LoadObject( idx );

			return GameObject.Instantiate( Objects[ idx ] );
		}
		else
		{
			Debug.LogError("[error] " + typeof(T).Name + " : Index Out Of Range(" + idx + ")");
			return null;
		}
	}

	public GameObject Create( int idx, Vector3 pos, Quaternion rot )
	{
		if (idx < Objects.Length && idx >= 0 && !string.IsNullOrEmpty(list[idx].path))
		{
			if (Objects[idx] == null)
				LoadObject(idx);

			return Instantiate(Objects[idx], pos, rot) as GameObject;
		}
		else
		{
			Debug.LogError("[error] " + typeof(T).Name + " : Index Out Of Range or null reference(" + idx + ")");
			return null;
		}
	}

	protected void LoadObject( int idx )
	{
		if( Objects[ idx ] != null )
		{
			Debug.LogError( "[error] " + typeof( T ).Name + " : Object of Idx(" + idx + ") is Exists" );
			return;
		}

		Objects[ idx ] = Resources.Load( list[ idx ].path ) as GameObject;
	}

	protected IEnumerator LoadObjectAsync( int idx )
	{
		if( Objects[ idx ] != null )
		{
			Debug.LogError( "[error] " + typeof( T ).Name + " : Object of Idx(" + idx + ") is Exists" );
			yield break;
		}

		ResourceRequest request = Resources.LoadAsync<GameObject>( list[idx].path );

		yield return request;

		Objects[ idx ] = request.asset as GameObject;
	}

	protected override void OnApplicationQuit()
	{
		Release();
	}
}
