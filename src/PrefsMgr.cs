/*
 * Keeps the game's option settings in static fields and mirrors each change into Unity PlayerPrefs
 * under a fixed key. The setters update the field, then the key; SetFighter writes only the key.
 * LoadPrefs reads every key back through those same setters and uses a default when a key is
 * absent, so it has to run before other code reads the fields. Friend invites are tracked per
 * calendar day as a count, a month-day stamp and a pipe-joined list of names.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

public class PrefsMgr : MonoBehaviour {

	public enum Language {
		Korean = 1,
		English,
		Spanish,
		Portuguese,
		Russian,
		French,
		German,
		Italian,
		Turkish,
		Indonesian,
		Japanese,
		Thai,
		Chinese,
		Vietnamese,
		Hindi,
		/// <summary>
		/// Count sits one past the last language (Hindi is 15, so Count is 16) because numbering
		/// starts at 1.
		/// </summary>
		Count
	}

	//----------------------------------------------------
	// Option Variables
	//----------------------------------------------------
	public static Language 		_Language;
	public static float 		_BGM;
	public static float			_FX;
	public static int			_Vivration;
	public static int			_Graphics;
	public static int			_VirtualPAD;
	public static float			_Sensitive;
	public static int			_Camp;

	public static int			_Rating;
	public static uint			_ShowAD;

	public static List<Language> _LanguageList = new List<Language>();

	//----------------------------------------------------
	// Invite Variables
	//----------------------------------------------------
	public static int			_InviteCnt;
	public static string		_InviteDate;
	public static List<string>	_InviteFirend = new List<string>();

	
	static public void SetLanguage(Language _Sel)
	{
		_Language = _Sel;
		PlayerPrefs.SetInt("Language", (int)_Language);
	}

	static public void SetFighter(int _Num)
	{
		PlayerPrefs.SetInt("Fighter", _Num);
	}

	static public void SetBGM(float _Volumn)
	{
		_BGM = _Volumn;
		PlayerPrefs.SetFloat("BGM", _BGM);
	}

	static public void SetFX(float _Volumn)
	{
		_FX = _Volumn;
		// Unlike SetBGM, this also pushes the volume straight to NGUI's global sound volume.
		NGUITools.soundVolume = _Volumn;
		PlayerPrefs.SetFloat("FX", _FX);
	}

	static public void SetVivration(int _OnOff)
	{
		_Vivration = _OnOff;
		PlayerPrefs.SetInt("Vivration", _Vivration);
	}

	static public void SetGraphic(int _Num)
	{
		_Graphics = _Num;
		PlayerPrefs.SetInt("Graphics", _Graphics);
	}

	static public void SetVirtualPAD(int _Num)
	{
		_VirtualPAD = _Num;
		PlayerPrefs.SetInt("virtualPAD" ,_VirtualPAD);
	}

	static public void SetSensitive(float _Num)
	{
		_Sensitive = _Num;
		PlayerPrefs.SetFloat("Sensitive", _Sensitive);
	}

	static public void SetCamp(int _Num)
	{
		_Camp = _Num;
		PlayerPrefs.SetInt("Camp", _Camp);
	}

	static public void SetRating(int _Num)
	{
		_Rating = _Num;
		PlayerPrefs.SetInt("Rating", _Rating);
	}

	static public void SetShowAD(uint _Num)
	{
		_ShowAD = _Num;
		// Stored as a float, so LoadPrefs must read it back with GetFloat and cast to uint.
		PlayerPrefs.SetFloat( "ShowAD", _ShowAD );
	}

	static public void SetInviteFriend(string _Friend)
	{
		_InviteCnt++;
		// Zero-padded month then day, for example March 7 gives "0307"; the year is not part of
		// the stamp.
		_InviteDate = string.Format("{0:D2}{1:D2}", DateTime.Now.Month,DateTime.Now.Day);
		_InviteFirend.Add(_Friend);

		PlayerPrefs.SetInt("InviteCnt", _InviteCnt);
		PlayerPrefs.SetString("InviteDate", _InviteDate);

		// The whole list is rebuilt on each call, with every name followed by "|", so names a and
		// b give "a|b|".
		string _Friends = string.Empty;
		for(int i = 0; i < _InviteFirend.Count; i++)
		{
			_Friends += _InviteFirend[i] + "|";
		}
		PlayerPrefs.SetString("InviteFriend", _Friends);
	}

	static public void LoadPrefs()
	{
		// No static field holds the fighter, and GetInt returns 0 when the key is absent.
		MainPivot.selectIdx = PlayerPrefs.GetInt("Fighter"); 

		if(PlayerPrefs.HasKey("Language") == true)
			SetLanguage((Language)PlayerPrefs.GetInt("Language") );
		else	// default value
		{
			// Only Portuguese and Spanish system languages are matched; every other one, Korean
			// included, starts in English.
			switch( Application.systemLanguage )
			{
			case SystemLanguage.Portuguese:
				SetLanguage( PrefsMgr.Language.Portuguese );
				break;
			case SystemLanguage.Spanish:
				SetLanguage( PrefsMgr.Language.Spanish );
				break;
			default:
				SetLanguage( PrefsMgr.Language.English );
				break;
			}
		}

		if(PlayerPrefs.HasKey("BGM") == true)
			SetBGM(PlayerPrefs.GetFloat("BGM"));
		else
			SetBGM(1.0f);

		if(PlayerPrefs.HasKey("FX") == true)
			SetFX(PlayerPrefs.GetFloat("FX"));
		else
			SetFX(1.0f);

		if(PlayerPrefs.HasKey("Vivration") == true)
			SetVivration(PlayerPrefs.GetInt("Vivration"));
		else
			SetVivration(1);

		if(PlayerPrefs.HasKey("Graphics") == true)
			SetGraphic(PlayerPrefs.GetInt("Graphics"));
		else
			SetGraphic(1);

		if(PlayerPrefs.HasKey("virtualPAD") == true)
			SetVirtualPAD(PlayerPrefs.GetInt("virtualPAD"));
		else
			SetVirtualPAD(2);

		if(PlayerPrefs.HasKey("Sensitive") == true)
			SetSensitive(PlayerPrefs.GetFloat("Sensitive"));
		else
			SetSensitive(0.5f);	// default value

		if(PlayerPrefs.HasKey("Camp") == true)
			SetCamp(PlayerPrefs.GetInt("Camp"));
		else
			SetCamp(0);	// default value

		if(PlayerPrefs.HasKey("Rating") == true)
			SetRating(PlayerPrefs.GetInt("Rating"));
		else
			SetRating(0);	// default value

		if(PlayerPrefs.HasKey("ShowAD") == true)
			SetShowAD((uint)PlayerPrefs.GetFloat("ShowAD"));
		else
			SetShowAD(0);	// default value

		if(PlayerPrefs.HasKey("InviteDate") == true)
		{
			// Only invites stamped with today's month-day are restored, so on another day the
			// count and list are left as they are. The list is appended to, not cleared, so a
			// second call on the same day adds each name again.
			if(PlayerPrefs.GetString("InviteDate") == string.Format("{0:D2}{1:D2}", DateTime.Now.Month,DateTime.Now.Day))
			{
				_InviteCnt = PlayerPrefs.GetInt("InviteCnt");
				string _Friends = PlayerPrefs.GetString("InviteFriend");
				// RemoveEmptyEntries drops the empty piece after the trailing "|".
				string[] _arCode = _Friends.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

				for(int i = 0; i < _arCode.Length; i++)
				{
					_InviteFirend.Add(_arCode[i]);
				}
			}
		}

	}
}
