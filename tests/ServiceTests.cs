/*
 * Tests the ad, analytics, sound and option services on objects built as the scenes build them,
 * with EngineHost giving frames, scene loads and a log of device and SDK calls. Ad tests reset the
 * SDK's static events and agent by reflection, start a SupersonicManager, load a mission with Fly
 * and read rewards from Constant. Sound tests load the SoundMgr through its loader coroutine and
 * find what it plays as clones named by row. Option tests point the data folder at a new directory
 * and clear PrefsMgr's statics before LoadPrefs, so the values they check were read back from
 * storage.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Services: rewarded and interstitial ads, analytics, sound and the options, each on
/// objects built as the scenes build them.
/// </summary>
public class ServiceTests
{
	static Constant C { get { return Constant.Instance; } }

	/// <summary>Only runs coroutines, as the loading scripts do.</summary>
	sealed class Runner : MonoBehaviour { }

	/// <summary>
	/// Runs before each test. SetMissionUpdate is called after the selection statics are set, so
	/// the mission list matches group 1, episode 0 and difficulty 0.
	/// </summary>
	public ServiceTests()
	{
		World.Fresh();
		NewAdService();
		C.userGroup						= 1;
		EpisodeCtl.selectIdx			= 0;
		DifficultyBtn.DifficultyLevel	= 0;
		MissionInfoCtl.mSelectIdx		= 0;
		MainPivot.selectIdx				= 0;
		MainUIMgr.isTutorial			= false;
		TagMgr._MissionTest				= false;
		TableMgr.LastMissionSuccess		= false;
		TagMgr._ChooseReward.Clear();
		EpisodeCtl.SetMissionUpdate();
	}

	/// <summary>
	/// The ad SDK as on a new device: nothing loaded and no handlers. Its events are static, so
	/// without this a manager started by an earlier test would pay every reward again.
	/// </summary>
	static void NewAdService()
	{
		// Each field-like static event is backed by a private static field of the same name;
		// setting that field to null drops every handler at once.
		foreach (EventInfo e in typeof(SupersonicEvents).GetEvents())
			typeof(SupersonicEvents).GetField(e.Name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		NoAdLoaded();
	}

	/// <summary>A new agent: no rewarded video available and no interstitial ready.</summary>
	static void NoAdLoaded()
	{
		typeof(Supersonic).GetField("_Agent", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>The manager as the loading scene holds it, started by a frame.</summary>
	static SupersonicManager StartAds()
	{
		// The frame runs the manager's start-up, after which the tests expect a rewarded video and
		// an interstitial ready.
		var ads = new GameObject("SupersonicManager").AddComponent<SupersonicManager>();
		EngineHost.Frame();
		return ads;
	}

	/// <summary>Loads mission slot `slot` of episode A1 at difficulty 0 into the game scene.</summary>
	static void Fly(int slot)
	{
		MissionInfoCtl.mSelectIdx = slot;
		EngineHost.LoadScene(LoadingMgr.SCENE_GAME);
		// Fails the test if the game manager has not finished building the mission within the
		// limit given to RunUntil.
		Assert.True(EngineHost.RunUntil(() => TagMgr.GameMgr != null && TagMgr.GameMgr.bLoadingCpmplete, 500));
	}

	/// <summary>
	/// Counts exact matches in EngineHost.Logs, where SDK and device calls leave lines such as
	/// "Supersonic: showInterstitial".
	/// </summary>
	static int Logged(string line) { return EngineHost.Logs.Count(l => l == line); }

	[Fact]
	public void RewardedAdsPayTheChosenReward()
	{
		SupersonicManager ads = StartAds();
		Assert.True(Supersonic.Agent.isRewardedVideoAvailable());
		Assert.True(Supersonic.Agent.isInterstitialReady());

		// Lobby: one more free ad counted, the next ad in two minutes.
		EngineHost.LoadScene(LoadingMgr.SCENE_MENU);
		// The times taken before and after the call bound the next-ad time: the current time plus
		// 120 seconds.
		uint before = TableMgr.GetTimestamp();
		ads.ShowRewardedVideo(0);
		Assert.Equal(1, C.userFreeAD);
		Assert.InRange(PrefsMgr._ShowAD, before + 120, TableMgr.GetTimestamp() + 120);
		// The same time is also stored as a float under ShowAD.
		Assert.Equal(PrefsMgr._ShowAD, PlayerPrefs.GetFloat("ShowAD"));

		// In game, mission A1 (no target to protect): a reward pick from group 1, whose rows
		// 0, 1, 2 give 100 M, 5 gold, one repair kit.
		Fly(0);
		int m = C.userM.Self, gold = C.userGold.Self, kits = C.userItems[3], strikes = C.userItems[7];
		ads.ShowRewardedVideo(1);
		// The pick is recorded in TagMgr._ChooseReward. Its row can be 0, 1 or 2, so each check
		// below adds only for its own row.
		int row = Assert.Single(TagMgr._ChooseReward);
		Assert.InRange(row, 0, 2);
		Assert.Equal(m + (row == 0 ? 100 : 0), C.userM.Self);
		Assert.Equal(gold + (row == 1 ? 5 : 0), C.userGold.Self);
		// += keeps kits in step with row 2's kit, so the later asserts count from it.
		Assert.Equal(kits += (row == 2 ? 1 : 0), C.userItems[3]);

		// Reward 2 gives one of item 7 and one of item 3.
		ads.ShowRewardedVideo(2);
		Assert.Equal(strikes + 1, C.userItems[7]);
		Assert.Equal(kits + 1, C.userItems[3]);

		// Reward 3 pays the same and also closes the airplane's popup.
		TagMgr.AirplaneCtl._Popup = true;
		ads.ShowRewardedVideo(3);
		Assert.Equal(strikes + 2, C.userItems[7]);
		Assert.Equal(kits + 2, C.userItems[3]);
		Assert.False(TagMgr.AirplaneCtl._Popup);

		Constant saved = World.Reloaded();
		Assert.Equal(1, saved.userFreeAD);
		Assert.Equal(strikes + 2, saved.userItems[7]);
		Assert.Equal(kits + 2, saved.userItems[3]);
	}

	[Fact]
	public void RewardedAdWithholdsAirStrikeOnProtectMissionAndPaysNothingWithoutVideo()
	{
		SupersonicManager ads = StartAds();
		Fly(1);
		// Mission slot 1 has a target to protect.
		Assert.True(TagMgr.NPCMgr.Protect_OnOff);
		int kits = C.userItems[3];

		// Both rewards still add a kit each, but item 7 is not given on this mission.
		ads.ShowRewardedVideo(2);
		TagMgr.AirplaneCtl._Popup = true;
		ads.ShowRewardedVideo(3);
		Assert.Equal(0, C.userItems[7]);
		Assert.Equal(kits + 2, C.userItems[3]);
		Assert.False(TagMgr.AirplaneCtl._Popup);

		// With no video loaded, neither reward pays, closes the popup or records a pick; only the
		// two earlier shows reached the SDK.
		NoAdLoaded();
		TagMgr.AirplaneCtl._Popup = true;
		ads.ShowRewardedVideo(3);
		ads.ShowRewardedVideo(1);
		Assert.Equal(kits + 2, C.userItems[3]);
		Assert.True(TagMgr.AirplaneCtl._Popup);
		Assert.Empty(TagMgr._ChooseReward);
		Assert.Equal(2, Logged("Supersonic: showRewardedVideo"));
	}

	[Fact]
	public void InterstitialLoadsTheNextAndLandsAndFollowsPause()
	{
		SupersonicManager ads = StartAds();
		Fly(0);
		// A pending pick and a won mission, to see what the interstitial's landing does with them.
		TagMgr._ChooseReward.Add(2);
		TableMgr.LastMissionSuccess = true;

		ads.ShowInterstitial();
		Assert.Equal(1, Logged("Supersonic: showInterstitial"));
		// After the show, another interstitial is ready.
		Assert.True(Supersonic.Agent.isInterstitialReady());
		Assert.Empty(TagMgr._ChooseReward);
		// saveData1[20] becomes 2 and the pending picks are cleared; the reload below shows it was
		// saved.
		Assert.Equal(2, C.saveData1[20]);
		Assert.Equal(LoadingMgr.SCENE_GAME, Application.loadedLevelName);
		// The menu scene loads one frame later, not during the call.
		EngineHost.Frame();
		Assert.Equal(LoadingMgr.SCENE_MENU, Application.loadedLevelName);
		Assert.Equal(2, World.Reloaded().saveData1[20]);

		// Pause and resume are each passed on to the SDK once.
		EngineHost.Pause(true);
		Assert.Equal(1, Logged("Supersonic: onPause"));
		EngineHost.Pause(false);
		Assert.Equal(1, Logged("Supersonic: onResume"));
	}

	[Fact]
	public void InterstitialNotReadyStillLands()
	{
		SupersonicManager ads = StartAds();
		Fly(0);
		NoAdLoaded();
		TagMgr._ChooseReward.Add(2);
		TableMgr.LastMissionSuccess = true;

		ads.ShowInterstitial();
		// Nothing is shown, yet afterwards an interstitial is ready, the landing still runs and
		// the menu follows a frame later.
		Assert.Equal(0, Logged("Supersonic: showInterstitial"));
		Assert.True(Supersonic.Agent.isInterstitialReady());
		Assert.Empty(TagMgr._ChooseReward);
		Assert.Equal(2, C.saveData1[20]);
		EngineHost.Frame();
		Assert.Equal(LoadingMgr.SCENE_MENU, Application.loadedLevelName);
	}

	[Fact]
	public void AnalyticsOpensSessionAtStartAndClosesAtQuit()
	{
		// The manager holds the tracker on a child object. After one frame the test expects a
		// second tracker with the same settings, and the manager's reference moved to it.
		var go = new GameObject("GoogleAnalyticsManager");
		var child = new GameObject("GoogleAnalyticsV4");
		child.transform.parent = go.transform;
		GoogleAnalyticsV4 ga = child.AddComponent<GoogleAnalyticsV4>();
		go.AddComponent<GoogleAnalyticsManager>().googleAnalytics = ga;
		EngineHost.Frame();

		Assert.All(new[] { ga.androidTrackingCode, ga.productName, ga.bundleIdentifier, ga.bundleVersion },
			s => Assert.False(string.IsNullOrEmpty(s)));
		// Exactly one GoogleAnalyticsV4 other than ga exists.
		GoogleAnalyticsV4 copy = Assert.Single(EngineHost.Objects.Select(o => o.GetComponent<GoogleAnalyticsV4>()), c => c != null && c != ga);
		Assert.Equal(new[] { ga.androidTrackingCode, ga.productName, ga.bundleIdentifier, ga.bundleVersion },
			new[] { copy.androidTrackingCode, copy.productName, copy.bundleIdentifier, copy.bundleVersion });
		// The session runs on the copy, which outlives the next scene load.
		Assert.True(copy.sessionOpen && !ga.sessionOpen);
		EngineHost.LoadScene("SkyBoxMgr");
		EngineHost.Frame();
		Assert.Same(copy, go.GetComponent<GoogleAnalyticsManager>().googleAnalytics);
		// Unity's bool conversion: true means the copy was not destroyed by the scene load.
		Assert.True(copy);

		EngineHost.Quit();
		Assert.False(copy.sessionOpen);
	}

	static SoundMgr LoadSound()
	{
		// The loader coroutine needs a MonoBehaviour to run on; Runner has no code of its own.
		new GameObject("Loader").AddComponent<Runner>().StartCoroutine(SingletonGO2<SoundMgr>.LoadManager(true));
		// Waits until the manager and its object list exist and row 55 is loaded.
		Assert.True(EngineHost.RunUntil(() => TagMgr.SoundMgr != null && TagMgr.SoundMgr.Objects != null && TagMgr.SoundMgr.Objects[55] != null, 300));
		return TagMgr.SoundMgr;
	}

	static GameObject[] Sounds(params int[] rows)
	{
		// Played sounds are found by clone name with a three-digit row: row 6 is Sound_006(Clone).
		return EngineHost.Objects.Where(o => rows.Any(r => o.name == string.Format("Sound_{0:000}(Clone)", r))).ToArray();
	}

	/// <summary>
	/// Fails unless the looping sound for the row exists exactly once.
	/// </summary>
	static AudioSource Loop(int row) { return Assert.Single(Sounds(row)).GetComponent<AudioSource>(); }

	[Fact]
	public void SoundPlaysMusicEffectsAndLoops()
	{
		SoundMgr sound = LoadSound();

		// Lobby music: a repeated pick keeps the track playing, the other track replaces it.
		bool kept = false, replaced = false;
		GameObject last = null;
		// Twelve calls give the lobby pick room to both repeat and switch tracks; the test needs
		// to see both.
		for (int i = 0; i < 12; ++i)
		{
			sound.PlaySoundBGMLoby();
			GameObject now = Assert.Single(Sounds(0, 1));
			// The last track is compared by reference: once replaced it is destroyed and equals null.
			if (last is object && now.name == last.name) { Assert.Same(last, now); kept = true; }
			if (last is object && now.name != last.name) { Assert.False(last); replaced = true; }
			last = now;
		}
		Assert.True(kept && replaced);

		// Lobby and in-game music replace each other, so only one music object is alive.
		sound.PlaySoundBGMIngame();
		Assert.Empty(Sounds(0, 1));
		Assert.Single(Sounds(2, 3));
		sound.PlaySoundBGMLoby();
		Assert.Empty(Sounds(2, 3));
		Assert.Single(Sounds(0, 1));

		// Effects are not shared: a second call adds a second clone.
		sound.PlaySoundEff(6);
		Assert.Single(Sounds(6));
		sound.PlaySoundEff(6);
		Assert.Equal(2, Sounds(6).Length);

		// The second time, effects are turned off while the loops play: they still stop.
		foreach (float fx in new[] { 1f, 0f })
		{
			// Each loop is started twice and must still be a single object per row.
			sound.PlaySoundGun(4);
			sound.PlaySoundGun(4);
			sound.PlaySoundBoosterUp();
			sound.PlaySoundBoosterUp();
			sound.PlaySoundAutoCannon(5);
			sound.PlaySoundAutoCannon(5);
			foreach (int row in new[] { 4, 55, 5 })
				Assert.True(Loop(row).loop && Loop(row).isPlaying);
			// FX is set between play and stop: 1 on the first pass, 0 on the second.
			PrefsMgr.SetFX(fx);
			sound.StopSoundGun();
			sound.StopSoundBoosterUp();
			sound.StopSoundAutoCannon();
			foreach (int row in new[] { 4, 55, 5 })
				Assert.False(Loop(row).isPlaying);
		}

		// Setting 1 vibrates; the next test shows that 0 and 2 do not.
		PrefsMgr.SetVivration(1);
		sound.Vibrate();
		Assert.Equal(1, Logged("Handheld.Vibrate"));
	}

	[Fact]
	public void SoundStaysSilentWhenOffAndSkipsBadRows()
	{
		SoundMgr sound = LoadSound();

		// With FX at 0 no effect or loop object is made, and BGM at 0 does the same for music.
		PrefsMgr.SetFX(0f);
		sound.PlaySoundEff(6);
		sound.PlaySoundGun(4);
		sound.PlaySoundBoosterUp();
		sound.PlaySoundAutoCannon(5);
		Assert.Empty(Sounds(4, 5, 6, 55));

		PrefsMgr.SetBGM(0f);
		sound.PlaySoundBGMLoby();
		sound.PlaySoundBGMIngame();
		Assert.Empty(Sounds(0, 1, 2, 3));

		foreach (int setting in new[] { 0, 2 })
		{
			PrefsMgr.SetVivration(setting);
			sound.Vibrate();
		}
		Assert.Equal(0, Logged("Handheld.Vibrate"));

		// An empty row, a row past the list and no cannon: nothing, and no error thrown.
		PrefsMgr.SetFX(1f);
		int objects = EngineHost.Objects.Length;
		// Row 10 is empty, Objects.Length is one past the end and -1 has no cannon. None adds an
		// object, and only the row past the end is logged, with its number.
		sound.PlaySoundEff(10);
		sound.PlaySoundEff(sound.Objects.Length);
		sound.PlaySoundAutoCannon(-1);
		Assert.Equal(objects, EngineHost.Objects.Length);
		Assert.Equal(1, Logged("Sound Create Idx Error!:::: " + sound.Objects.Length));
	}

	/// <summary>A restart: the option statics cleared, then read again from the same data folder.</summary>
	static void Restart()
	{
		// Clears the statics, so the asserts after a restart see only what LoadPrefs sets.
		PrefsMgr._Language = 0;
		PrefsMgr._BGM = PrefsMgr._FX = PrefsMgr._Sensitive = NGUITools.soundVolume = -1f;
		PrefsMgr._Vivration = PrefsMgr._Graphics = PrefsMgr._VirtualPAD = PrefsMgr._Camp = PrefsMgr._Rating = -1;
		PrefsMgr._ShowAD = 7;
		PrefsMgr._InviteCnt = 0;
		PrefsMgr._InviteDate = null;
		PrefsMgr._InviteFirend.Clear();
		MainPivot.selectIdx = -1;
		PrefsMgr.LoadPrefs();
	}

	static void NewDevice(SystemLanguage language)
	{
		// A new folder on each call means no earlier save exists.
		Application.persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Application.systemLanguage = language;
		Restart();
	}

	[Fact]
	public void OptionsStartAtDefaultsAndComeBackAfterRestart()
	{
		NewDevice(SystemLanguage.English);
		Assert.Equal(PrefsMgr.Language.English, PrefsMgr._Language);
		// Defaults: music, effects and UI volume at 1, sensitivity at 0.5.
		Assert.Equal(new[] { 1f, 1f, 1f, 0.5f }, new[] { PrefsMgr._BGM, PrefsMgr._FX, NGUITools.soundVolume, PrefsMgr._Sensitive });
		Assert.Equal(new[] { 1, 1, 2, 0, 0, 0 }, new[] { PrefsMgr._Vivration, PrefsMgr._Graphics, PrefsMgr._VirtualPAD, PrefsMgr._Camp, PrefsMgr._Rating, MainPivot.selectIdx });
		Assert.Equal(0u, PrefsMgr._ShowAD);
		Assert.Equal(0, PrefsMgr._InviteCnt);

		PrefsMgr.SetLanguage(PrefsMgr.Language.Spanish);
		PrefsMgr.SetBGM(0.25f);
		PrefsMgr.SetFX(0.5f);
		PrefsMgr.SetSensitive(0.75f);
		PrefsMgr.SetVivration(0);
		PrefsMgr.SetGraphic(2);
		PrefsMgr.SetVirtualPAD(1);
		PrefsMgr.SetCamp(1);
		PrefsMgr.SetRating(3);
		PrefsMgr.SetFighter(2);
		PrefsMgr.SetShowAD(1u << 20);
		PrefsMgr.SetInviteFriend("ann");
		// Two invites give a count of 2 and keep their order.
		PrefsMgr.SetInviteFriend("bob");

		Restart();
		Assert.Equal(PrefsMgr.Language.Spanish, PrefsMgr._Language);
		Assert.Equal(new[] { 0.25f, 0.5f, 0.5f, 0.75f }, new[] { PrefsMgr._BGM, PrefsMgr._FX, NGUITools.soundVolume, PrefsMgr._Sensitive });
		Assert.Equal(new[] { 0, 2, 1, 1, 3, 2 }, new[] { PrefsMgr._Vivration, PrefsMgr._Graphics, PrefsMgr._VirtualPAD, PrefsMgr._Camp, PrefsMgr._Rating, MainPivot.selectIdx });
		Assert.Equal(1u << 20, PrefsMgr._ShowAD);
		Assert.Equal(2, PrefsMgr._InviteCnt);
		Assert.Equal(new[] { "ann", "bob" }, PrefsMgr._InviteFirend);
	}

	[Fact]
	public void LanguageDefaultsFromSystemUntilOneIsSaved()
	{
		// Portuguese and Spanish systems get their own language; French and Korean fall back to
		// English.
		foreach (var (system, expected) in new[] {
			(SystemLanguage.Portuguese, PrefsMgr.Language.Portuguese),
			(SystemLanguage.Spanish, PrefsMgr.Language.Spanish),
			(SystemLanguage.French, PrefsMgr.Language.English),
			(SystemLanguage.Korean, PrefsMgr.Language.English) })
		{
			NewDevice(system);
			Assert.Equal(expected, PrefsMgr._Language);
		}

		// A saved language wins over the system language on the next load.
		PrefsMgr.SetLanguage(PrefsMgr.Language.Japanese);
		Application.systemLanguage = SystemLanguage.Spanish;
		Restart();
		Assert.Equal(PrefsMgr.Language.Japanese, PrefsMgr._Language);
	}

	[Fact]
	public void OnlyTodaysInvitesComeBack()
	{
		PrefsMgr._InviteCnt = 0;
		PrefsMgr._InviteFirend.Clear();
		PrefsMgr.SetInviteFriend("ann");
		// The invite date is saved as month and day in MMdd form.
		Assert.Equal(DateTime.Now.ToString("MMdd"), PlayerPrefs.GetString("InviteDate"));

		// A date other than today drops the count and the list on the next load.
		PlayerPrefs.SetString("InviteDate", DateTime.Now.AddDays(1).ToString("MMdd"));
		Restart();
		Assert.Equal(0, PrefsMgr._InviteCnt);
		Assert.Empty(PrefsMgr._InviteFirend);
	}
}
