using UnityEngine;

/// <summary>
/// Its scene holds it, with the skybox prefabs set in the inspector.
/// </summary>
public class SkyBoxMgr : SingletonGO<SkyBoxMgr>
{
	public GameObject[]	skyboxes;

	public GameObject Create( int idx )
	{
		if (idx < skyboxes.Length && idx >= 0)
		{
			return GameObject.Instantiate( skyboxes[ idx ] );
		}
		else
		{
			Debug.LogError("[error] " + typeof(SkyBoxMgr).Name + " : Index Out Of Range(" + idx + ")");
			return null;
		}
	}
}
