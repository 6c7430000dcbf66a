/*
 * Shows a spinning loading indicator while it prepares data and shared managers, then loads the
 * scene named in sceneName. Start keeps the loading UI's parent object across scene loads and
 * registers in TagMgr, and GameMgr destroys that object once the game scene is ready. Load reads
 * prefs and tables, decrypts the saved data, loads missing manager singletons one per frame, and
 * finally switches scene asynchronously.
 */
using UnityEngine;
using System.Collections;

public class LoadingMgr : MonoBehaviour
{
	//////////////////////////////////////////
	// PROPERTIES
	//////////////////////////////////////////
	public static	string	SCENE_GAME							= "GameScene";
	public static	string	SCENE_MENU							= "MainUIScene";
	public static	string	SCENE_LOGO							= "LoginUIScene";
	public static	string	SCENE_C_TUTORIAL					= "GameScene_C_Tutorial";
	public static	string	SCENE_A_TUTORIAL					= "GameScene_A_Tutorial";
	
	/// <summary>
	/// This is the target of Load's final scene switch. It starts as the game scene, and any of the
	/// constants above can be assigned to it before this object starts.
	/// </summary>
	public static	string	sceneName							= SCENE_GAME;
	
	public			Transform		loadingBar						= null;
	
	private			float			m_fElapsedTimer					= 0.0f;
	
	//////////////////////////////////////////
	// METHODS
	//////////////////////////////////////////
	void Start()
	{
		// GameMgr leaves timeScale at 0 after loading, so it is reset to 1 here before the next
		// load.
		Time.timeScale		= 1.0f;
		
		DontDestroyOnLoad(transform.parent.gameObject);
		
		TagMgr.LoadingMgr	= this;
		StartCoroutine(Load());
	}
	
	void LateUpdate()
	{
		// The step grows by 0.5 every frame, so the spinner speeds up: it turns 0.5, 1.0 and 1.5
		// degrees over the first three frames, 3 degrees in total.
		m_fElapsedTimer				+= 0.5f;
		
		loadingBar.Rotate(0.0f, 0.0f, m_fElapsedTimer);
	}
	
	public IEnumerator Load()
	{
		// The device's options are read once a run, on the first pass, before the tables load.
		if (!TableMgr.loaded)
			PrefsMgr.LoadPrefs();
		TableMgr.LoadAll();
		TableMgr.SetDefault();
		yield return new WaitForEndOfFrame();
		
		
		// With the mission-test flag set, every stage is opened and saved before the saved data is
		// decrypted below.
		if (TagMgr._MissionTest)
		{
			Constant.Instance.TEST_STAVE_ALL_OPEN();
			
			TableMgr.SaveForEncrypt(true);
			yield return new WaitForEndOfFrame();
		}
		
		yield return new WaitForEndOfFrame();
		
        TableMgr.LoadForDecrypt(false);

        Constant.Instance.CheckCS();
		yield return new WaitForEndOfFrame();
		
		if(TagMgr.SoundMgr == null)
		{ yield return StartCoroutine(SingletonGO2<SoundMgr>.LoadManager(true)); }
		
		yield return new WaitForEndOfFrame();
		
		if(TagMgr.SkyBoxMgr == null)
		{ yield return StartCoroutine(SingletonGO<SkyBoxMgr>.LoadManager()); }
		
		yield return new WaitForEndOfFrame();
		
		if(TagMgr.AirplaneMgr == null)
		{ yield return StartCoroutine(SingletonGO2<AirplaneMgr>.LoadManager(true)); }
		
		yield return new WaitForEndOfFrame();
		
		if(TagMgr.EtcMgr == null)
		{ yield return StartCoroutine(SingletonGO2<EtcMgr>.LoadManager(true)); }
		
		yield return new WaitForEndOfFrame();
		
		if(TagMgr.EffectMgr == null)
		{ yield return StartCoroutine(SingletonGO2<EffectMgr>.LoadManager(true)); }
		
		yield return new WaitForEndOfFrame();
		
		if(TagMgr.DropItemMgr == null)
		{ yield return StartCoroutine(SingletonGO2<DropItemMgr>.LoadManager(true)); }
		
		yield return new WaitForEndOfFrame();
		
		if(TagMgr.BulletMgr == null)
		{ yield return StartCoroutine(SingletonGO2<BulletMgr>.LoadManager(true)); }
		
		
		yield return new WaitForEndOfFrame();
		
		
		// This replaces the current scene; the loading UI survives because its parent was marked
		// DontDestroyOnLoad in Start.
		AsyncOperation async = Application.LoadLevelAsync(sceneName);
		
		// Update while loading
		while(!async.isDone)
		{
			yield return true;
		}
	}
};
