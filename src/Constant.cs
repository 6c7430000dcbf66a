/*
 * Holds the player's save state in one lazily created shared object: currencies, item and quest
 * counters, fighter ownership flags and per-fighter research progress. Fighter ownership and
 * research counts are strings with one character per fighter; each mutator copies the string to a
 * char array, edits one index and rebuilds the string. Research spends live in data, 20 bytes per
 * fighter, and each byte packs two 4-bit counters. The currency and item setters add the
 * old-to-new difference to quest and daily-quest progress before storing, so game code should
 * change those values through them. CheckCS merges pending grant strings into this state and then
 * saves.
 */
using UnityEngine;

public class Constant {

	/// <summary>
	/// Bytes of data reserved per fighter: fighter idx owns data[idx*20] through data[idx*20+19].
	/// </summary>
	public const int MAX_LAB_TYPE = 20;
	public bool isNewVersion = false;

	
	private static Constant instance = null;
	public int Version = 13;
	public string userNick = "Ace of sky";
	public string userAirplaneIdx = "OXXXXXXXOXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
	public string userUp = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
	public string userMaxUp = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
	public string userLan = "UN";
	public MEncription.EnInt userBP;
	public MEncription.EnInt userM;
	public MEncription.EnInt userGold;

	public string userItemCSNum = string.Empty;
	public string userItemCS = string.Empty;
	public string userFighterCS = string.Empty;
	public int userGroup = 0;

	public int userFreeAD = 0;
	public int userGlodCS = 0;

	public byte[] saveData1 = new byte[1024];
	public byte[] saveData2 = new byte[1024];
	
	public byte[] data = new byte[1000];

	public int[] userItems = new int[100];
	public int[] questLV = new int[20];
	public int[] questNow = new int[20];	
	public int[] dailyQuestNum = new int[6];
	public int[] dailyQuestNow = new int[6];	
	public bool[] dailyQuestClear = new bool[6];	

	/// <summary>
	/// Character code that means a research count of zero in userUp and userMaxUp; a count n is
	/// stored as (char)(n + startIndex). endIndex is the highest code accepted, and endIndex + 1 is
	/// read as zero or as the table maximum (see GetResearchCnt and GetMaxResearchCnt).
	/// </summary>
	public byte startIndex = 35;
	public byte endIndex = 87;
	
	
	/// <summary>
	/// Created on first access and shared afterwards; the methods below also reach it through
	/// Instance.
	/// </summary>
	public static Constant Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new Constant();
			}
			return instance;
		}
	}
	
	/// <summary>
	/// Takes new totals for BP, M and gold. Each delta is measured against the stored value, so the
	/// assignments at the end must stay last. Example: M going from 500 to 300 adds 200 to quest 6,
	/// and also to daily slot 2 when that slot is type 6; M going from 300 to 500 adds 200 to slot
	/// 2 only when it is type 10.
	/// </summary>
	public void UpdateUser(int b, int m, int g) {

		if(userBP.Self > b){
		}else if(TableMgr.dailyQuest_InfoList[3][Instance.dailyQuestNum[3]].QuestType == 14){
			Instance.UpdateDailyQuestNow(3, b-userBP.Self);
		}
		if(userM.Self > m){
			UpdateQuestNow(6, (userM.Self-m));
			if(TableMgr.dailyQuest_InfoList[2][Instance.dailyQuestNum[2]].QuestType == 6){
				Instance.UpdateDailyQuestNow(2, (userM.Self-m));
			}
		}else if(TableMgr.dailyQuest_InfoList[2][Instance.dailyQuestNum[2]].QuestType == 10){
			Instance.UpdateDailyQuestNow(2, (m-userM.Self));
		}
		// Gold follows the same pattern: spending feeds quest 7 and daily type 7, and gaining
		// feeds daily type 12.
		if(userGold.Self > g){
			UpdateQuestNow(7, (userGold.Self-g));
			if(TableMgr.dailyQuest_InfoList[2][Instance.dailyQuestNum[2]].QuestType == 7){
				Instance.UpdateDailyQuestNow(2, (userGold.Self-g));
			}
		}else if(TableMgr.dailyQuest_InfoList[2][Instance.dailyQuestNum[2]].QuestType == 12){
			Instance.UpdateDailyQuestNow(2, (g-userGold.Self));
		}

		userBP.Self = b;
		userM.Self = m;
		userGold.Self = g;
	}
	
	


	/// <summary>
	/// Writes 'O' or 'X' at idx, overwriting whatever was there, including '1'.
	/// </summary>
	public void UdateUserAir(int idx, bool onoff) {
		char[] tempUserUp = userAirplaneIdx.ToCharArray();
		if(onoff){
			tempUserUp[idx] = 'O';
		}else{
			tempUserUp[idx] = 'X';
		}
		userAirplaneIdx = new string(tempUserUp);
	}
	
	public void UpdateQuestLV(int _Num){
		++questLV[_Num];
	}

	public void UpdateQuestNow(int _Num, int _Now){
		questNow[_Num] += _Now;
	}

	public void UpdateDailyQuestNow(int _Num, int _Now){
		dailyQuestNow[_Num] += _Now;
	}

	/// <summary>
	/// True only for '1'; an entry holding 'O' reads as not unlocked until UpdateUserAirUnlock
	/// runs.
	/// </summary>
	public bool IsUnlocked(int idx){
		char[] tempUserUp = userAirplaneIdx.ToCharArray();
		return tempUserUp[idx].Equals('1');
	}
	
	/// <summary>
	/// Promotes 'O' to '1'; an 'X' or an existing '1' is left unchanged.
	/// </summary>
	public void UpdateUserAirUnlock(int idx){
		char[] tempUserUp = userAirplaneIdx.ToCharArray();
		if(tempUserUp[idx].Equals('O')){
			tempUserUp[idx] = '1';
		}
		userAirplaneIdx = new string(tempUserUp);	
	}
	
	/// <summary>
	/// Only an increase counts toward quest 11 and daily type 11, and the difference is taken
	/// before the store; a decrease is stored with no quest change.
	/// </summary>
	public void UpdateItem(int idx, int ic){
		if(ic > userItems[idx]){
			UpdateQuestNow(11, (ic-userItems[idx]));
			if(TableMgr.dailyQuest_InfoList[2][Instance.dailyQuestNum[2]].QuestType == 11){
				Instance.UpdateDailyQuestNow(2, (ic-userItems[idx]));
			}
		}
		userItems[idx] = ic;
	}
		
	/// <summary>
	/// Sets the research count back to zero and clears both counters in the first 14 (MAX_LAB_TYPE
	/// - 6) of the fighter's 20 bytes; the last 6 bytes keep their values and still count in
	/// GetUPInfoTotalCnt.
	/// </summary>
	public void ResetUpInfo(int idx) {
		char[] tempUserUp = userUp.ToCharArray();
		tempUserUp[idx] = (char)startIndex;
		userUp = new string(tempUserUp);
		
		int realIndex = idx * MAX_LAB_TYPE;
		int limit = MAX_LAB_TYPE - 6;
			
		for(int i = 0; i < limit; ++i)
		{
			int index = realIndex + i;
			Nibble.SetLow(0, ref data[index]);
			Nibble.SetHigh(0, ref data[index]);
		}
	}	

	/// <summary>
	/// m is stored offset by startIndex; GetMaxResearchCnt clamps it to the table maximum when it
	/// is read.
	/// </summary>
	public void SetMaxResearchCnt(int idx, byte m) {
		char[] tempUserUp = userMaxUp.ToCharArray();
		tempUserUp[idx] = (char)(m + startIndex);
		userMaxUp = new string(tempUserUp);
	}
	
	//최대 15개 항목
	public bool UpdateUpInfo(int idx, int type, int ti) {
		// Adds one point to counter type of slot ti for fighter idx: type 0 goes to the high
		// nibble and type 1 to the low nibble of data[idx*20+ti].
		if(type < 0 || type > 1) return false;
		
		char[] tempUserUp = userUp.ToCharArray();
		byte temp = (byte)tempUserUp[idx];
		// The endIndex + 1 code is treated as a count of zero.
		temp = (temp == endIndex + 1) ? startIndex : temp;
		
		int realIndex = idx * MAX_LAB_TYPE + ti;
		int[] up = UserGetUPInfo(realIndex);
		// Rejects the point when the count code is out of range, when the count has reached the
		// table maximum or the stored maximum, or when the slot is full: each nibble holds at most
		// 15 and the two together may not reach 15. Example: count 3, both maxima 5, slot high 4
		// and low 2 passes, leaving the slot at high 5 and the count at 4.
		if (temp < startIndex || temp > endIndex || temp - startIndex >= TableMgr.fighter[idx].MaxResearch || temp - startIndex >= GetMaxResearchCnt(idx) || up[0] == 15 || up[1] == 15 || (up[0] + up[1]) >= 15) {
			return false;
		}
		
		if (type == 0) {
			Nibble.SetHigh(++up[type], ref data[realIndex]);
		} else {
			Nibble.SetLow(++up[type], ref data[realIndex]);
		}
		// The fighter's research count rises by one for every accepted point, whichever slot
		// received it.
		tempUserUp[idx] = (char)(++temp);
		
		userUp = new string(tempUserUp);		
		
		return true;
	}
	
	/// <summary>
	/// Sums both counters over all 20 bytes of the fighter's block.
	/// </summary>
	public int GetUPInfoTotalCnt(int idx){
		int startCount = idx * MAX_LAB_TYPE;
		int endCount = (idx + 1) * MAX_LAB_TYPE;
		
		int res = 0;
		for(; startCount < endCount; ++startCount) {
			res += UserGetUPInfoCnt(startCount);
		}
		return res;
	}
	
	/// <summary>
	/// Returns the stored count, reading endIndex + 1 as zero. A count above the table maximum is
	/// replaced by the nibble total, capped at that maximum, and written back, so this getter can
	/// change userUp.
	/// </summary>
	public int GetResearchCnt (int idx) {
		
		char[] tempUserUp = userUp.ToCharArray();
		int temp = tempUserUp[idx];
		temp = (temp == endIndex + 1) ? 0 : tempUserUp[idx] - startIndex;
		
		if (temp > TableMgr.fighter[idx].MaxResearch) {
			int tempUPCnt = GetUPInfoTotalCnt(idx);
			temp = (tempUPCnt > TableMgr.fighter[idx].MaxResearch) ? TableMgr.fighter[idx].MaxResearch : tempUPCnt;
			tempUserUp[idx] = (char)(temp + startIndex);
			userUp = new string(tempUserUp);
		}
		
		return temp;
	}
	
	/// <summary>
	/// Returns the stored maximum. The endIndex + 1 code and any value above the table maximum both
	/// become the table maximum, which is then written back to userMaxUp.
	/// </summary>
	public int GetMaxResearchCnt (int idx) {
		char[] tempUserUp = userMaxUp.ToCharArray();
		int temp = tempUserUp[idx];
		if (temp == endIndex + 1) {
			temp = TableMgr.fighter[idx].MaxResearch;	
			tempUserUp[idx] = (char)(temp + startIndex);
			userMaxUp = new string(tempUserUp);
		} else {
			temp -= startIndex;
			if (temp > TableMgr.fighter[idx].MaxResearch) {
				temp = TableMgr.fighter[idx].MaxResearch;
				tempUserUp[idx] = (char)(temp + startIndex);
				userMaxUp = new string(tempUserUp);
			}
		}
		
		return temp;
	}
	
	public bool isMaxResearch (int idx) {
		return GetResearchCnt (idx) == GetMaxResearchCnt (idx);
	}
	
	/// <summary>
	/// A negative pt yields 0. M and gold items return the currency total, other items return their
	/// count in userItems, and any other item type returns 0.
	/// </summary>
	public int GetUserItemCnt(int pt) {

		int res = 0;
		if (pt >= 0) {
			int _itemType = TableMgr.item_info[pt].ItemType;
			switch(_itemType) {
			case (int)TableMgr.eITEM_TYPE.M:		res = userM.Self;	break;
			case (int)TableMgr.eITEM_TYPE.GOLD:		res = userGold.Self;break;
			case (int)TableMgr.eITEM_TYPE.OTHER:	res = userItems[pt];break;
			}
		}
		return res;
	}	
	
	/// <summary>
	/// Index 0 holds the high nibble (type 0 counter) and index 1 the low nibble.
	/// </summary>
	public int[] UserGetUPInfo(int idx) {
		int[] up = new int[2];
		
		up[0] = Nibble.GetHigh(data[idx]);
		up[1] = Nibble.GetLow(data[idx]);
		return up;
	}
	
	public int UserGetUPInfoCnt(int idx) {
		int[] up = new int[2];
		
		up[0] = Nibble.GetHigh(data[idx]);
		up[1] = Nibble.GetLow(data[idx]);
		return up[0] + up[1];
	}

	
	public void UserSetItem(int idx, int ic){
		userItems[idx] = ic;	
	}
	
	public int UserGetItem(int idx){
		return userItems[idx];	
	}
	public void QuestSetLV(int idx, int ic){
		questLV[idx] = ic;	
	}
	
	public int QuestGetLV(int idx){
		return questLV[idx];	
	}

	public void QuestSetNow(int idx, int ic){
		questNow[idx] = ic;	
	}
	
	public int QuestGetNow(int idx){
		return questNow[idx];	
	}	

	/// <summary>
	/// Fills the first 20 bytes of both save arrays with 3 and every later byte with 2.
	/// </summary>
	public void TEST_STAVE_ALL_OPEN() {
		for(int i = 0; i < saveData1.Length; ++i)
		{
			if (i < MAX_LAB_TYPE)
			{
				saveData1[i] = (1 | 2);
				saveData2[i] = (1 | 2);
			}
			else {
				saveData1[i] = (0 | 2);
				saveData2[i] = (0 | 2);
			}
		}
	}

	/// <summary>
	/// Applies pending grants. userItemCSNum and userItemCS are parallel '|' lists of ids and
	/// amounts. Id 0 adds to M and id 1 to gold directly, bypassing the quest counting in
	/// UpdateUser; other ids go through UpdateItem. Example: ids "0|7" with amounts "50|2" gives M
	/// + 50 and item 7 + 2.
	/// </summary>
	public void CheckCS() {
		bool checkNeedSave = false;
		//글로벌
		if(userItemCSNum != null && userItemCSNum != string.Empty){
			string[] data = userItemCSNum.Split(new char[]{'|'});
			string[] cnt = userItemCS.Split(new char[]{'|'});

			for(int i =0; i < data.Length; ++i){
				switch(int.Parse(data[i])){
				case 0:
					userM.Self += int.Parse(cnt[i]);
					break;
				case 1:
					userGold.Self += int.Parse(cnt[i]);	
					break;
				default:
					UpdateItem(int.Parse(data[i]), userItems[int.Parse(data[i])] +  int.Parse(cnt[i]));	
					break;
				}
			}
			// The lists are cleared only after the loop, so if int.Parse throws, the grants stay
			// pending.
			userItemCSNum = string.Empty;
			userItemCS = string.Empty;
			checkNeedSave = true;
		}
		// Each listed fighter index is marked owned with 'O'.
		if(userFighterCS != null && userFighterCS != string.Empty){
			string[] data = userFighterCS.Split(new char[]{'|'});
			for(int i =0; i < data.Length; ++i){
				UdateUserAir(int.Parse(data[i]), true);
			}
			userFighterCS = string.Empty;
			checkNeedSave = true;
		}


		// Saves once, and only when at least one list was applied.
		if(checkNeedSave){
			TableMgr.SaveForEncrypt (true);
		}


	}	
}
