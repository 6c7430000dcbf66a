/*
 * Holds the game's static data tables and the player's local save files in static fields. Each
 * Load method reads one comma-separated text asset from Resources under 11_table, can AES-decrypt
 * each line with KeyManager.Instance._DataKey, skips the first (header) line and parses the other
 * lines by column position into a typed row list. LoadAll runs the loaders in dependency order:
 * research tabs before research types and institutes, and daily quests before CheckDailyQuest.
 * Lookup helpers index those lists directly and pick a localized column from PrefsMgr._Language.
 * SaveCheckResult advances mission progress bytes in Constant.Instance.saveData1 or saveData2,
 * then writes three encrypted JSON save files under Application.persistentDataPath. LoadForDecrypt
 * reads those files back into Constant.Instance and NPCMgr.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class TableMgr
{
    /// <summary>
    /// Number of mission slots in one difficulty row of a progress array. SaveCheckResult also uses
    /// it as the stride from a mission to the same mission one difficulty higher, and GetMaxData
    /// reuses it as the SPEED multiplier.
    /// </summary>
    private const int MISSION_MAX = 12;
    
    private const int OLD_FILE_LEN = 3072;
    private const int FILE_LEN = 4096;

    static System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
    private static byte[] currentByteArr;

    /// <summary>
    /// Set by LoadAll only after every loader and CheckDailyQuest have returned, so later LoadAll
    /// calls do nothing. An exception part way through leaves it false while the lists loaded so
    /// far stay filled.
    /// </summary>
    public static bool loaded = false;

    public static byte _byte = 1;
    public static short _short = 2;
    public static int _int = 3;
    public static long _long = 4;

    public static int LastSelMission = -1;
    public static bool LastMissionSuccess = false;


    // <ARMY POINT 시트의 Fighter_Info>
    public class Fighter
    {
        /// <summary>
        /// Each Fighter is one data line of aFighter_Info, filled by LoadFighter in exactly the
        /// order of the fields below. The three cool-time floats hold the file value divided by
        /// 1000. GetMaxData reads the Max* shorts, and GetAirplaneData adds research bonuses to the
        /// base stats.
        /// </summary>
        public int Index;           //AirPlaneNo
        public short Group;         //편대번호
        public string Model;        //모델링
        public short Grade;         //필요연구레벨
        public int HP;              //내구도		            항공기
        public int TopSpeed;        //항공기 이동속도
        public int TurnRate;        //선회속도
        public int Avoidability;    //회피계수
        public short WingType;      //무장배치타입
        public short GunLoad;       //기관총LOAD
        public string GunModel;     //기관총모델링
        public int BulletLoad;      //기관총LOAD
        public int BulletAccuracy;  //기관총명중률
        public int BulletDPower;    //기관총파워		        무기1 기관총
        public short RateOfFire;    //기관총_연사력
        public short BulletReloadTime;  //기관총_재장전시간
        public int BulletRange;     //기관총사거리
        public int BulletCost;      //기관총연비
        public int UnlockPriceType; //구매타입
        public int UnlockPriceValue;//구매가격
        public string FireModel;    //화염방사기모델링
        public int FireLoad;        //화염방사기LOAD
        public int FireAccuracy;    //화염방사기명중률
        public int FireDPower;      //화염방사기파워		    무기2 화염방사기
        public short FireRateOfFire;    //화염방사기_연사력
        public short FireReloadTime;    //화염방사기_재장전시간
        public int FireRange;           //화염방사기사거리
        public int FireCost;            //화염방사기연비
        public string BomModel;         //폭탄모델링
        public int BombLoad;            //폭탄LOAD
        public int BombAccuracy;		//폭탄명중률
        public int BombDPower;			//폭탄파워
        public int BombDRadius;			//폭탄범위		        무기3 폭탄
        public float BombCoolTime;		//폭탄_재장시간
        public short BombCost;          //폭탄연비
        public string RocketModel;      //로켓미사일모델링
        public short RocketLoad;        //로켓미사일LOAD
        public int RocketAccuracy;      //로켓미사일명중률
        public int RocketDPower;        //로켓미사일파워
        public int RocketDRadius;       //로켓미사일범위      무기4 로켓미사일
        public float RocketCoolTime;    //로켓미사일_재장전시간
        public int RocketRange;         //로켓미사일사거리
        public int RocketCost;          //로켓미사일연비
        public int FlechetteLoad;       //플래시테LOAD
        public int FlechAccuracy;       //플래시테명중률
        public int FlechDPower;         //플래시테파워
        public int FlechDRadius;        //플래시테범위		    무기5 폭죽유도탄
        public float FlechCoolTime;     //플래시테_재장전시간
        public int FlechCost;           //플래시테연비
        public short GunFireEffect;     //기관총_발사_이펙트
        public short GunBulletEffect;   //기관총_탄_이펙트
        public short GunFireSound;      //기관총_발사_사운드
        public short GunBulletSound;    //기관총_탄_사운드
        public short FireBulletEffect;  //화염방사기_탄_이펙트
        public short FireFireEffect;    //화염방사기_발사_이펙트
        public short FireFireSound;     //화염방사기_발사_사운드
        public short FireBulletSound;   //화염방사기_탄_사운드
        public short RoketFireEffect;   //로켓미사일_발사_이펙트
        public short RoketBulletEffect; //로켓미사일_탄_이펙트
        public short RoketHitEffect;    //로켓미사일_명중_이펙트
        public short RoketFireSound;    //로켓미사일_발사_사운드
        public short RoketBulletSound;  //로켓미사일_탄_사운드
        public short RoketHitSound;     //로켓미사일_명중_사운드
        public short BombFireEffect;    //폭탄_발사_이펙트
        public short BombBulletEffect;  //폭탄_탄_이펙트
        public short BombHitEffect;     //폭탄_명중_이펙트
        public short BombFireSound;     //폭탄_발사_사운드
        public short BombBulletSound;   //폭탄_탄_사운드
        public short BombHitSound;      //폭탄_명중_사운드
        public short TopSpeedUI;        //항공기UI용 속도 표시
        public short MaxHp;             //항공기 MAX
        public short MaxTopSpeed;       //항공기MAX
        public short MaxBulletLoad;     //기관총MAX
        public short MaxBulletDPower;   //기관총파워MAX
        public short MaxRocketLoad;     //로켓미사일MAX
        public short MaxRocketDPower;   //로켓미사일파워MAX
        public short MaxRocketDRadius;  //로켓미사일범위MAX
        public short MaxBombLoad;       //폭탄MAX
        public short MaxBombDPower;     //폭탄파워MAX
        public short MaxBombDRadius;    //폭탄범위MAX
        public short MaxFireLoad;       //화염방사기MAX
        public short MaxFireDPower;     //화염방사기파워MAX
        public short MaxFireRateOfFire; //화염방사기_연사력MAX
        public short MaxFireReloadTime; //화염방사기_재장전시간MAX
        public short MaxResearch;       //연구소가격
    }

    // <ARMY POINT 시트의 Fighter_Info>
    public class FighterReinforce
    {
        /// <summary>
        /// One data line of aFighterReinforce_Info, parsed by LoadFighterReinforce in field order.
        /// Here FireModel, BomModel and RocketModel are ints rather than text. This type also
        /// carries BombRange after BombCoolTime and FlechRange before FlechCoolTime, so its column
        /// layout is not the same as aFighter_Info.
        /// </summary>
        public int ItemID;
        public short Fee;
        public short RType;
        public int RLevel;
        public int HP;
        public int TopSpeed;
        public short TurnRate;
        public short Avoidability;
        public short WingType;
        public short GunLoad;
        public string GunModel;
        public int BulletLoad;
        public int BulletAccuracy;
        public int BulletDPower;
        public int RateOfFire;
        public int BulletReloadTime;
        public int BulletRange;
        public int BulletCost;
        public int FireModel;
        public int FireLoad;
        public int FireAccuracy;
        public int FireDPower;
        public int FireRateOfFire;
        public int FireReloadTime;
        public int FireRange;
        public int FireCost;
        public int BomModel;
        public int BombLoad;
        public int BombAccuracy;
        public int BombDPower;
        public int BombDRadius;
        public float BombCoolTime;
        public int BombRange;
        public int BombCost;
        public int RocketModel;
        public int RocketLoad;
        public int RocketAccuracy;
        public int RocketDPower;
        public int RocketDRadius;
        public float RocketCoolTime;
        public int RocketRange;
        public int RocketCost;
        public int FlechetteLoad;
        public int FlechAccuracy;
        public int FlechDPower;
        public int FlechDRadius;
        public int FlechRange;
        public float FlechCoolTime;
        public int FlechCost;
    }

    /// <summary>
    /// Rows in file order. The list position, not the Index column, is the idx taken by
    /// Fighter_TopSpeedUI, GetAirplaneData, GetMaxData and GetResearchInstituteData.
    /// </summary>
    public static List<Fighter> fighter = new List<Fighter>();
    public static List<FighterReinforce> fighterReinforce = new List<FighterReinforce>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT 시트의 NPC_Info>
    public class NPC
    {
        /// <summary>
        /// One data line of bNPC_Info, parsed by LoadNPC in field order. W1CoolTime, W2CoolTime and
        /// SplashTime hold the file value divided by 1000, so 1500 in the file becomes 1.5.
        /// </summary>
        public int Index;
        public string UnitName;
        public short Class;
        public short Group;
        public short Location;
        public int HP;
        public int MoveSpeed;
        public short Weapon1;
        public int Weapon2;
        public int W1Accuracy;
        public int W1DPower;
        public int W1DRadius;
        public int W1RateOfFire;
        public float W1CoolTime;
        public int W1Range;
        public int W2Accuracy;
        public int W2DPower;
        public int W2DRadius;
        public int W2RateOfFire;
        public float W2CoolTime;
        public int W2Range;
        public int DScore;
        public short DieEffect;
        public short DieSound;
        public short AfterEffect;
        public int SplashDamage;
        public int SplashRadius;
        public float SplashTime;
    }

    public static List<NPC> npc = new List<NPC>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT 시트의 NPC_Weapon_Info>
    public class NPC_Weapon
    {
        /// <summary>
        /// Filled by LoadNPCWeapon, which skips the column between Index and AttackDirection. Each
        /// file line therefore has one more column than this type has fields.
        /// </summary>
        public int Index;
        public short AttackDirection;
        public short FireEffectLink;
        public short BulletEffect;
        public short FireSound;
        public short BulletSound;
    }

    public static List<NPC_Weapon> npcWeapon = new List<NPC_Weapon>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT 시트의 EpisodeInfo>
    public class Episode
    {
        /// <summary>
        /// One line of Episode_Info. EpisodeGetText picks one title field by PrefsMgr._Language:
        /// Indonesian reads EpiTitle_Taiwanese, Thai reads EpiTitle_Temp, and any unlisted language
        /// returns an empty string.
        /// </summary>
        public int Index;           //에피소드_no
        public short EpiGroup;      //에피소드_그룹
        public short EpiSodeNo;     //그룹_에피소드_No
        public short PreEpisode;    //이전_그룹
        public int AccessFee_Gold;  //에피소드_진입비용_GOLD
        public int AccessFee_M;     //에피소드_진입비용_M머니
        public int AccessFee_Ad;    //에피소드_진입비용_AD
        public string EpiTitle_Korean; //에피소드_제목_한글
        public string EpiTitle_English; //에피소드_제목_영문
        public string EpiTitle_Spanish; //에피소드_제목_스페인어
        public string EpiTitle_Portuguese; //에피소드_제목_포르투갈어
        public string EpiTitle_Russian; //에피소드_제목_러시아어
        public string EpiTitle_French; //에피소드_제목_프랑스어
        public string EpiTitle_German;  //에피소드_제목_독일어
        public string EpiTitle_Italian;  //에피소드_제목_이탈리아어
        public string EpiTitle_Turkish;  //에피소드_제목_터키어
        public string EpiTitle_Taiwanese;  //에피소드_제목_대만어(번체)
        public string EpiTitle_Japanese;  //에피소드_제목_일본어
        public string EpiTitle_Temp;   //에피소드_제목_ADD
        public string EpiTitle_Chinese;  //에피소드_제목_중문간체
        public string EpiTitle_Vietnamese;  //에피소드_제목_베트남어
        public string EpiTitle_Hindi;  //에피소드_제목_인도어
    }

    public static List<Episode> episode = new List<Episode>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT 시트의 MissionInfo>
    public class Mission
    {
        /// <summary>
        /// One line of epMission_Info, parsed by LoadMission in field order. The next-mission,
        /// kill, protect and drop-item group columns are kept as raw strings. The trailing columns
        /// fill Items.
        /// </summary>
        public int Index;           //미션번호
        public short EpisodeNo;      //에피소드_그룹
        public short MissionNo;      //미션_No
        public string NextMission;    //nextMission
        public short DifficultyLevel; //난이도
        public int AccessFee_M;     //미션_진입비용_M머니
        public int ClearRewardG1;   //미션_완료보상_GOLD
        public int ClearRewardM1;   //미션_완료보상_M머니
        public int ClearRewardStar1;//미션_완료보상_포인트
        public int FailPenaltyStar1;//미션_실패시_패널티_포인트
        public int LimitedTime;     //제한시간
        public short Move_OnOff;     //이동미션_상용여부
        public int Move_TotalPoint; //이동_총지점개수
        public int Move_SucCondition;//이동_성공조건(%)
        public short Kill_OnOff;     //격추미션_성공여부
        public string Kill_TgGroup1;  //격추_목표집단1
        public string Kill_TgGroup1HP;
        public int Kill_TotalTarget1;//격추_총개체수1
        public int Kill_SucCondition1;//추가_성공조건(%)1
        public string Kill_TgGroup2;  //추가_목표집단2
        public string Kill_TgGroup2HP;
        public int Kill_TotalTarget2;//추가_총개체수2
        public int Kill_SucCondition2;//추가_성공조건(%)2
        public string Kill_TgGroup3;  //추가_목표집단3
        public string Kill_TgGroup3HP;
        public int Kill_TotalTarget3;//추가_총개체수3
        public int Kill_SucCondition3;//추가_성공조건(%)3
        public short Score_OnOff;    //스코어_상용여부
        public int Score_SucCondition;//스코어_성공조건(점수)
        public short Protect_OnOff;  //호위미션_성공여부
        public string Protect_TgGroup1;    //호위_목표집단1
        public string Protect_TgGroup1HP;
        public int Protect_TotalTarget1;    //호위_총개체수1
        public int Protect_SucCondition1;   //호위_성공조건(%)1
        public string Protect_TgGroup2;    //허위_목표집단2
        public string Protect_TgGroup2HP;
        public int Protect_TotalTarget2;    //호위_총개체수2
        public int Protect_SucCondition2;   //호위_성공조건(%)2
        public string Protect_TgGroup3;    //호위_목표집단3
        public string Protect_TgGroup3HP;
        public int Protect_TotalTarget3;    //호위_총개체수3
        public int Protect_SucCondition3;   //호위_성공조건(%)3
        public int Mission_Text;    //미션_텍스트
        public int Mission_Spot;    //미션_지점파일
        public int Mission_Terrain; //지형스크립트
        public string  Mission_MiniTerrain; //미니맵_지형파일
        public string DropItem_ItemIndex;   //떨어트릴_아이템ID
        public string DropItem_Count;       //떨어트릴_아이템개수
        public string DropItem_NPC;         //떨어트릴_아이템_연결된항공기
        public short Mission_skybox; //하늘상자
        public short Reward_Gacha;   //보상
        /// <summary>
        /// Sized 3. LoadMission reads exactly Items.Length ints from the end of each line, so
        /// changing this size changes how many columns each line must have.
        /// </summary>
        public int[] Items = new int[3];
    }

    public static List<Mission> mission = new List<Mission>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT 시트의 MissionText>
    public class Mission_Text
    {
        /// <summary>
        /// One line of epMission_Text. For each language it holds nine strings in the order Order,
        /// Title, Story, Desc and Clear1 to Clear5, with the language blocks in the order the
        /// fields are declared. The MissionText_* getters return one of these fields for the
        /// current language.
        /// </summary>
        public int Index;
        public string MissOrder_Korean;
        public string MissTitle_Korean;
        public string MissStory_Korean;
        public string MissDesc_Korean;
        public string MissClear1_Korean;
        public string MissClear2_Korean;
        public string MissClear3_Korean;
        public string MissClear4_Korean;
        public string MissClear5_Korean;
        public string MissOrder_English;
        public string MissTitle_English;
        public string MissStory_English;
        public string MissDesc_English;
        public string MissClear1_English;
        public string MissClear2_English;
        public string MissClear3_English;
        public string MissClear4_English;
        public string MissClear5_English;
        public string MissOrder_Spanish;
        public string MissTitle_Spanish;
        public string MissStory_Spanish;
        public string MissDesc_Spanish;
        public string MissClear1_Spanish;
        public string MissClear2_Spanish;
        public string MissClear3_Spanish;
        public string MissClear4_Spanish;
        public string MissClear5_Spanish;
        public string MissOrder_Portuguese;
        public string MissTitle_Portuguese;
        public string MissStory_Portuguese;
        public string MissDesc_Portuguese;
        public string MissClear1_Portuguese;
        public string MissClear2_Portuguese;
        public string MissClear3_Portuguese;
        public string MissClear4_Portuguese;
        public string MissClear5_Portuguese;
        public string MissOrder_Russian;
        public string MissTitle_Russian;
        public string MissStory_Russian;
        public string MissDesc_Russian;
        public string MissClear1_Russian;
        public string MissClear2_Russian;
        public string MissClear3_Russian;
        public string MissClear4_Russian;
        public string MissClear5_Russian;
        public string MissOrder_French;
        public string MissTitle_French;
        public string MissStory_French;
        public string MissDesc_French;
        public string MissClear1_French;
        public string MissClear2_French;
        public string MissClear3_French;
        public string MissClear4_French;
        public string MissClear5_French;
        public string MissOrder_German;
        public string MissTitle_German;
        public string MissStory_German;
        public string MissDesc_German;
        public string MissClear1_German;
        public string MissClear2_German;
        public string MissClear3_German;
        public string MissClear4_German;
        public string MissClear5_German;
        public string MissOrder_Italian;
        public string MissTitle_Italian;
        public string MissStory_Italian;
        public string MissDesc_Italian;
        public string MissClear1_Italian;
        public string MissClear2_Italian;
        public string MissClear3_Italian;
        public string MissClear4_Italian;
        public string MissClear5_Italian;
        public string MissOrder_Turkish;
        public string MissTitle_Turkish;
        public string MissStory_Turkish;
        public string MissDesc_Turkish;
        public string MissClear1_Turkish;
        public string MissClear2_Turkish;
        public string MissClear3_Turkish;
        public string MissClear4_Turkish;
        public string MissClear5_Turkish;
        public string MissOrder_Taiwanese;
        public string MissTitle_Taiwanese;
        public string MissStory_Taiwanese;
        public string MissDesc_Taiwanese;
        public string MissClear1_Taiwanese;
        public string MissClear2_Taiwanese;
        public string MissClear3_Taiwanese;
        public string MissClear4_Taiwanese;
        public string MissClear5_Taiwanese;
        public string MissOrder_Japanese;
        public string MissTitle_Japanese;
        public string MissStory_Japanese;
        public string MissDesc_Japanese;
        public string MissClear1_Japanese;
        public string MissClear2_Japanese;
        public string MissClear3_Japanese;
        public string MissClear4_Japanese;
        public string MissClear5_Japanese;
        public string MissOrder_Temp;
        public string MissTitle_Temp;
        public string MissStory_Temp;
        public string MissDesc_Temp;
        public string MissClear1_Temp;
        public string MissClear2_Temp;
        public string MissClear3_Temp;
        public string MissClear4_Temp;
        public string MissClear5_Temp;
        public string MissOrder_Chinese;
        public string MissTitle_Chinese;
        public string MissStory_Chinese;
        public string MissDesc_Chinese;
        public string MissClear1_Chinese;
        public string MissClear2_Chinese;
        public string MissClear3_Chinese;
        public string MissClear4_Chinese;
        public string MissClear5_Chinese;
        public string MissOrder_Vietnamese;
        public string MissTitle_Vietnamese;
        public string MissStory_Vietnamese;
        public string MissDesc_Vietnamese;
        public string MissClear1_Vietnamese;
        public string MissClear2_Vietnamese;
        public string MissClear3_Vietnamese;
        public string MissClear4_Vietnamese;
        public string MissClear5_Vietnamese;
        public string MissOrder_Hindi;
        public string MissTitle_Hindi;
        public string MissStory_Hindi;
        public string MissDesc_Hindi;
        public string MissClear1_Hindi;
        public string MissClear2_Hindi;
        public string MissClear3_Hindi;
        public string MissClear4_Hindi;
        public string MissClear5_Hindi;
    }

    /// <summary>
    /// Indexed by list position in the MissionText_* getters. They return an empty string for any
    /// position outside 0 to Count-1.
    /// </summary>
    public static List<Mission_Text> mission_text = new List<Mission_Text>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT 시트의 Item_Info>
    public class Item_Info
    {
        /// <summary>
        /// One line of Item_Info. Item_Info_Name and Item_Info_Desc choose the name or description
        /// for the current language and index this list with no range check.
        /// </summary>
        public int Index;
        public short ItemType;
        public string imageName;
        public string ItemName_Korean;
        public string ItemDesc_Korean;
        public string ItemName_English;
        public string ItemDesc_English;
        public string ItemName_Spanish;
        public string ItemDesc_Spanish;
        public string ItemName_Portuguese;
        public string ItemDesc_Portuguese;
        public string ItemName_Russian;
        public string ItemDesc_Russian;
        public string ItemName_French;
        public string ItemDesc_French;
        public string ItemName_German;
        public string ItemDesc_German;
        public string ItemName_Italian;
        public string ItemDesc_Italian;
        public string ItemName_Turkish;
        public string ItemDesc_Turkish;
        public string ItemName_Taiwanese;
        public string ItemDesc_Taiwanese;
        public string ItemName_Japanese;
        public string ItemDesc_Japanese;
        public string ItemName_Temp;
        public string ItemDesc_Temp;
        public string ItemName_Chinese;
        public string ItemDesc_Chinese;
        public string ItemName_Vietnamese;
        public string ItemDesc_Vietnamese;
        public string ItemName_Hindi;
        public string ItemDesc_Hindi;
    }

    public static List<Item_Info> item_info = new List<Item_Info>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT 시트의 Item_Consumable_Info>
    public class Item_Consumable
    {
        /// <summary>
        /// One line of Item_Consumable_Info: twelve leading stat and price columns (PriceUSD kept
        /// as text), then a name and description pair for each language.
        /// </summary>
        public int Index;
        public short ShopType;
        public short ItemType;
        public short RecoveryRate;
        public int ServiceTime;
        public int Gold;
        public int Mmoney;
        public int BP;
        public int PriceGold;
        public int PriceM;
        public string PriceUSD;
        public int EffectIndex;
        public string ItemName_Korean;
        public string ItemDesc_Korean;
        public string ItemName_English;
        public string ItemDesc_English;
        public string ItemName_Spanish;
        public string ItemDesc_Spanish;
        public string ItemName_Portuguese;
        public string ItemDesc_Portuguese;
        public string ItemName_Russian;
        public string ItemDesc_Russian;
        public string ItemName_French;
        public string ItemDesc_French;
        public string ItemName_German;
        public string ItemDesc_German;
        public string ItemName_Italian;
        public string ItemDesc_Italian;
        public string ItemName_Turkish;
        public string ItemDesc_Turkish;
        public string ItemName_Taiwanese;
        public string ItemDesc_Taiwanese;
        public string ItemName_Japanese;
        public string ItemDesc_Japanese;
        public string ItemName_Temp;
        public string ItemDesc_Temp;
        public string ItemName_Chinese;
        public string ItemDesc_Chinese;
        public string ItemName_Vietnamese;
        public string ItemDesc_Vietnamese;
        public string ItemName_Hindi;
        public string ItemDesc_Hindi;
    }

    public static List<Item_Consumable> item_consumable = new List<Item_Consumable>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT ItemDrop_Info> (zItemDrop)
    public class ItemDrop
    {
        /// <summary>
        /// LoadItemDrop reads only Index and Used; Value is not set by that loader.
        /// </summary>
        public int Index;
        public short Used;
        public int Value;
    }

    public static List<ItemDrop> itemDrop = new List<ItemDrop>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT ItemDropBox_Info>
    public class ItemDropBox
    {
        /// <summary>
        /// LoadItemDropBox keeps the second column as unparsed text in _ItemDropRate_Index.
        /// </summary>
        public int Index;
        public string _ItemDropRate_Index;
        public int[] ItemDropRate_Index = new int[10];
    }

    public static List<ItemDropBox> itemDropBox = new List<ItemDropBox>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT ItemDropRate_Info>
    public class ItemDropRate
    {
        /// <summary>
        /// One line of ItemDropRate_Info: Index, Item and Rate in column order. Rate is parsed as a
        /// short, so it must fit -32768 to 32767.
        /// </summary>
        public int Index;
        public int Item;
        public short Rate;
    }

    public static List<ItemDropRate> itemDropRate = new List<ItemDropRate>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT Map_Spot_Info>
    public class Map_Spot
    {
        public int Index;
    }

    public static List<Map_Spot> map_spot = new List<Map_Spot>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT zWolrdCode>
    public class WolrdCode
    {
        /// <summary>
        /// Both columns stay as text; LoadWolrdCode does no parsing beyond the comma split.
        /// </summary>
        public string code;
        public string name;
    }

    public static List<WolrdCode> wolrdCode = new List<WolrdCode>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT zText_UI>
    public class Text_UI
    {
        /// <summary>
        /// One line of zText_UI: an Index column, then one string per language. Text_UIGetText
        /// reads Taiwanese for Indonesian and Temp for Thai.
        /// </summary>
        public int Index;
        public string Korean;
        public string English;
        public string Spanish;
        public string Portuguese;
        public string Russian;
        public string French;
        public string German;
        public string Italian;
        public string Turkish;
        public string Taiwanese;
        public string Japanese;
        public string Temp;
        public string Chinese;
        public string Vietnamese;
        public string Hindi;
    }

    public static List<Text_UI> text_ui = new List<Text_UI>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT zText_Message>
    public class Text_Message
    {
        /// <summary>
        /// Has the same language columns as Text_UI, plus an RType column that LoadTexMessage reads
        /// as the second column.
        /// </summary>
        public int Index;
        public short RType;
        public string Korean;
        public string English;
        public string Spanish;
        public string Portuguese;
        public string Russian;
        public string French;
        public string German;
        public string Italian;
        public string Turkish;
        public string Taiwanese;
        public string Japanese;
        public string Temp;
        public string Chinese;
        public string Vietnamese;
        public string Hindi;
    }

    public static List<Text_Message> text_message = new List<Text_Message>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT Shop_Exchange_Info>
    public class Shop_Exchange
    {
        /// <summary>
        /// USD and Icon stay as text, Price_Gold is parsed as an int. LoadShopExchange reads the
        /// columns in field order.
        /// </summary>
        public int Index;
        public short MoneyType;
        public int ItemIndex;
        public string USD;
        public int Price_Gold;
        public string Icon;
    }

    public static List<Shop_Exchange> shop_exchange = new List<Shop_Exchange>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT Shop_Fighter_Info>
    public class Shop_Fighter
    {
        /// <summary>
        /// Group decides which filtered list LoadShopFighter also adds the row to: 1 goes to
        /// shop_fighter_a, 2 goes to shop_fighter_c, and any other value goes only into
        /// shop_fighter.
        /// </summary>
        public int Index;
        public short Group;
        public int FighterIndex;
        public int Price_Gold;
        public int Price_M;
        public int EnableCondition;
        public string Icon;
    }

    /// <summary>
    /// Every shop row in file order. GetStoreFighterIndex returns positions in this list.
    /// </summary>
    public static List<Shop_Fighter> shop_fighter = new List<Shop_Fighter>();
    /// <summary>
    /// Group 1 rows in file order. These are the same objects held in shop_fighter, not copies, so
    /// changing one shows in both lists.
    /// </summary>
    public static List<Shop_Fighter> shop_fighter_a = new List<Shop_Fighter>();
    public static List<Shop_Fighter> shop_fighter_c = new List<Shop_Fighter>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT Shop_BattleZone_Info>
    public class Shop_BattleZone
    {
        public int Index;
        public short ItemIndex;
        public int Price_Gold;
        public int Price_M;
    }

    public static List<Shop_BattleZone> shop_battleZone = new List<Shop_BattleZone>();
    //---------------------------------------------------------------------------------------------------

    // <시트의 MissionReward_Info>
    public class MissionReward_Info
    {
        /// <summary>
        /// Number of type/value column pairs LoadMissionReward reads after the retry columns.
        /// </summary>
        public const int ITEM_COUNT = 3;

        public int Index;
        public short group;
        public int retry_consume_type;
        public short retry_consume_value;
        public int[] reward_types = new int[ITEM_COUNT];
        /// <summary>
        /// Reward values stay as text, each at the same position as its type in reward_types.
        /// </summary>
        public string[] reward_vaules = new string[ITEM_COUNT];
    }

    public static List<MissionReward_Info> missionReward_Info = new List<MissionReward_Info>();
    /// <summary>
    /// Maps a group number to the Index values of its rows, in file order, built while
    /// LoadMissionReward reads. A group absent from the file has no key, so indexing the dictionary
    /// with it throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<Int16, List<int>> missionRewardGroup = new Dictionary<Int16, List<int>>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT ResearchTab_Info >
    public class ResearchTab
    {
        public short Index;
        public string IconName;
    }

    public static List<ResearchTab> researchTab = new List<ResearchTab>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT ResearchType_Info >
    public class ResearchType
    {
        public short Index;
        public short TabType;
        public string IconName;
        public string Text;
    }
    /// <summary>
    /// Research stat kinds. Each integer value is the UPType compared in GetResearchInstituteData
    /// and also a position in researchType. The values run 0 to 13, and COUNT equals 14.
    /// </summary>
    public enum eRESEARCH_TYPE
    {
        HP = 0,
        SPEED = 1,
        BULLET_LOAD,
        BULLET_POWER,
        ROCKET_LOAD,
        ROCKET_POWER,
        ROCKET_RADIUS,
        BOMB_LOAD,
        BOMB_POWER,
        BOMB_RADIUS,
        FIRE_LOAD,
        FIRE_POWER,
        FIRE_RATE,
        FIRE_RELOAD,
        COUNT,
    }
    /// <summary>
    /// Item_Info ItemType values: how a price of that item is held and paid.
    /// </summary>
    public enum eITEM_TYPE
    {
        M = 1,
        GOLD = 2,
        OTHER = 3,
    }
    /// <summary>
    /// One list per research tab, allocated by LoadResearchTab with one slot per tab row.
    /// LoadResearchType adds each type's Index to the slot at its TabType, so TabType must be a
    /// 0-based position below the tab count.
    /// </summary>
    public static List<short>[] researchTabTypeLink;
    /// <summary>
    /// For each tab, a map from fighter Grade to the Index values of the ResearchInstitute_Info
    /// rows with that tab and grade. LoadResearchInstitute fills it and GetResearchInstituteData
    /// reads it.
    /// </summary>
    public static Dictionary<short, List<short>>[] researchTabGradeLink;
    public static List<ResearchType> researchType = new List<ResearchType>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT Institute_Info >
    public class ResearchInstitute_Info
    {
        /// <summary>
        /// One line of ResearchInstitute_Info. UPType is a position in researchType. Each of the
        /// two price slots grows by its UPPriceValue per research count and is capped by its
        /// LimitPriceValue unless that limit is negative, as GetResearchInstitutePrice computes.
        /// </summary>
        public short Index;
        public short UPType;
        public short Grade;
        public short UPValue;
        public int PriceType1;
        public int PriceValue1;
        public int UPPriceValue1;
        public int LimitPriceValue1;
        public int PriceType2;
        public int PriceValue2;
        public int UPPriceValue2;
        public int LimitPriceValue2;
    }

    public static List<ResearchInstitute_Info> researchInstitute_Info = new List<ResearchInstitute_Info>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT Initialization_Info >
    public class Initialization_info
    {
        /// <summary>
        /// Number of step triples per row. Each triple is a "[a:b]" count range in steps, a value
        /// in tenths in stepVals, and a "[x:y]" pair in stepDownVals, all parsed on demand.
        /// </summary>
        public const int STEP_CNT = 5;
        public const string M_ICON_NAME = "Icon_initialization_Mmoney";
        public const string G_ICON_NAME = "Icon_initialization_Gold";
        public short Index;
        public short Grade;
        public int InitPriceType;
        public int InitPriceValue;
        public int InitPriceLimit;
        public string[] steps = new string [STEP_CNT];
        public int[] stepVals = new int[STEP_CNT];
        public string[] stepDownVals = new string[STEP_CNT];
    }

    public static List<Initialization_info> initialization_info = new List<Initialization_info>();
    /// <summary>
    /// Maps Grade to the Index values of initialization rows. It is rebuilt from empty each time
    /// LoadInitialization_info gets past its early-return check.
    /// </summary>
    public static Dictionary<Int16, List<short>> initGradeLink = new Dictionary<Int16, List<short>>();
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT Repair_Info >
    public class Repair_Info
    {
        public const string M_ICON_NAME = "Icon_Repair_Mmoney";
        public const string G_ICON_NAME = "Icon_Repair_Gold";
        public short Index;
        public short Grade;
        public int RepairPriceType;
        public int RepairPriceValue;
        public int RepairPriceLimit;
        /// <summary>
        /// Kept as a "[a:b]" string and parsed only when GetRepiarUpValue is called.
        /// </summary>
        public string RepairValue;
        /// <summary>
        /// Stored in tenths: GetRepiarProbability turns 125 into 12.5.
        /// </summary>
        public int DecreaseProbability;
    }

    public static List<Repair_Info> repair_Info = new List<Repair_Info>();
    /// <summary>
    /// Maps Grade to the Index values of repair rows. Unlike initGradeLink, its loader never
    /// recreates it, only adds to it.
    /// </summary>
    public static Dictionary<Int16, List<short>> repairGradeLink = new Dictionary<Int16, List<short>>();
    //---------------------------------------------------------------------------------------------------

    // <Resource_Info>
    public class Resource_Info
    {
        /// <summary>
        /// One line of a resource list file read by LoadResourceList: an int index and a path
        /// string.
        /// </summary>
        public int index;
        public string path;
    }
    //---------------------------------------------------------------------------------------------------

    // <ARMY POINT Quest_Info >
    public class Quest_Info
    {
        /// <summary>
        /// Number of reward type/value pairs per quest. GetRewardValue and GetRewardType index them
        /// by the stored quest level, so that level must stay between 0 and 9 below the maximum,
        /// and between 1 and 10 at it.
        /// </summary>
        public const int STEP_CNT = 10;
        public int index;
        public int QuestText;
        public string QuestName;
        public int QuestLV;
        public int QuestValue;
        public int UpstepValue;
        public int[] RewardType = new int[STEP_CNT];
        public int[] RewardValue = new int[STEP_CNT];
    }
    public static List<Quest_Info> quest_Info = new List<Quest_Info>();

    // <ARMY POINT Daily_Quest_Info >
    public class DailyQuest_Info
    {
        /// <summary>
        /// Group picks the list in dailyQuest_InfoList that the row joins, so it must be 0 to 5.
        /// </summary>
        public int Group;
        public int QuestText;
        public string QuestName;
        public int QuestType;
        public int QuestValue;
        public int RewardType0;
        public int RewardValue0;
        public int RewardType1;
        public int RewardValue1;
    }
    public static List<DailyQuest_Info> dailyQuest_Info = new List<DailyQuest_Info>();
    /// <summary>
    /// Six lists, one per group, created by LoadDailyQuest_Info. CheckDailyQuest draws a random
    /// position from list i for daily slot i.
    /// </summary>
    public static List<List<DailyQuest_Info>> dailyQuest_InfoList;

    /// <summary>
    /// Month and day of the last daily reset. CheckDailyQuest mirrors them in PlayerPrefs under
    /// keys of the same names.
    /// </summary>
    public static int dailyQuestMonth;
    public static int dailyQuestDay;

    // <Quest_Text >
    public class Quest_Text
    {
        /// <summary>
        /// One Order and one Title per language position. The quest text getters read position
        /// (int)PrefsMgr._Language - 1.
        /// </summary>
        public const int STEP_CNT = 15;
        public int index;
        public string[] QwestOrder = new string[STEP_CNT] ;
        public string[] QwestTitle = new string[STEP_CNT] ;
    }
    public static List<Quest_Text> quest_Text = new List<Quest_Text>();
    //---------------------------------------------------------------------------------------------------

    // <Package_Info>
    public class Package_Info
    {
        /// <summary>
        /// Five type/product/value triples follow the seven leading columns of each package_Info
        /// line.
        /// </summary>
        public const int STEP_CNT = 5;
        
        public int index;
        public int packageText;
        public int packageInfo;
        public string fixedPrice;
        public string discountedPrice;
        public string productCode;
        public int probability;
        public int[] itemType = new int[STEP_CNT];
        public int[] itemProduct = new int[STEP_CNT];
        public int[] itemValue = new int[STEP_CNT];
    }
    public static List<Package_Info> package_Info = new List<Package_Info>();
    public static int PackageMonth;
    public static int PackageDay;

    public static byte[] saveData;
    //---------------------------------------------------------------------------------------------------

    // <전체저장>
    public static void SaveCheckResult(bool isComplet)
    {
        // Stores the selected fighter first. Only when isComplet is true does it then advance
        // progress bytes for the selected mission. Finally it writes all three save files through
        // SaveForEncrypt, whatever isComplet is.
        PrefsMgr.SetFighter(MainPivot.selectIdx);

        if(isComplet)
        {
            // A group of 1 selects saveData1; any other value selects saveData2. The two branches
            // below run the same steps on their own array.
            int arm = EpisodeCtl.GetGroup();
            int pos = 0;

            if(EpisodeCtl.selectIdx > 0)
            {
                // Each episode owns a 36-byte block, three difficulty rows of MISSION_MAX. For
                // episode 0, pos stays 0.
                pos = 36 * EpisodeCtl.selectIdx;
            }

            // Only DifficultyLevel 0, 1 and 2 have branches below. Another value still moves pos
            // by 12 per level, but only the 1-to-2 update of the mission byte runs.
            pos += MISSION_MAX * DifficultyBtn.DifficultyLevel;
            // Mission bytes start 20 bytes into each block. Bytes before offset 20 are read below
            // as episode state bytes, indexed by EpisodeCtl.selectIdx. Example: episode 2,
            // difficulty 1, mission 5 gives 72 + 12 + 20 + 5 = 109.
            pos += 20 + MissionInfoCtl.mSelectIdx;

            if(arm == 1)
            {
                // A mission byte of 1 becomes 2 on completion. A 0 or a 2 is left as it is, so
                // replaying a finished mission does not change this byte.
                if(Constant.Instance.saveData1[pos] == 1)
                {
                    Constant.Instance.saveData1[pos] = 2;
                }

                // Clearing at difficulty 0 sets the next slot (pos + 1) and the same mission one
                // difficulty up (pos + MISSION_MAX) from 0 to 1, leaving nonzero bytes unchanged.
                // For the last slot of a row, pos + 1 is the first slot of the next difficulty
                // row.
                if(DifficultyBtn.DifficultyLevel == 0)
                {
                    if(Constant.Instance.saveData1[pos + 1] == 0)
                    {
                        Constant.Instance.saveData1[pos + 1] = 1;
                    }

                    if(Constant.Instance.saveData1[pos + MISSION_MAX] == 0)
                    {
                        Constant.Instance.saveData1[pos + MISSION_MAX] = 1;
                    }

                    // The episode completion check runs only while the episode state byte is 4,
                    // the value SetDefault gives episode 0 and the value the step below gives the
                    // next episode.
                    if(Constant.Instance.saveData1[EpisodeCtl.selectIdx] == 4)
                    {
                        // Moves pos back to the first slot of the current difficulty row, so the
                        // loop scans all MISSION_MAX slots of that row.
                        pos -= MissionInfoCtl.mSelectIdx;
                        int cnt = 0;
                        int comCnt = 0;

                        // cnt counts real missions (entries of EpisodeCtl.missionIdx other than
                        // -1) and comCnt counts slots holding 2. The row counts as done only when
                        // the two are equal. Example: 9 real missions with those 9 slots at 2
                        // gives 9 == 9. With 3 slots still at 1 it gives 9 against 6, and nothing
                        // changes.
                        for(int i = 0; i < MISSION_MAX; ++i)
                        {
                            if(EpisodeCtl.missionIdx[i] != -1)
                            {
                                ++cnt;
                            }

                            if(Constant.Instance.saveData1[pos + i] == 2)
                            {
                                ++comCnt;
                            }
                        }

                        if(cnt == comCnt)
                        {
                            // The episode state moves from 4 to 1. The first time this happens
                            // while PrefsMgr._Camp is 0, the camp is set to 1 and MainUIMgr.state
                            // switches to Main.
                            Constant.Instance.saveData1[EpisodeCtl.selectIdx] = 1;

                            if(PrefsMgr._Camp == 0)
                            {
                                PrefsMgr.SetCamp(1);
                                MainUIMgr.state = MainUIMgr.STATE.Main;
                            }
                        }

                        // Once this episode is at 1, the next episode's state byte goes from 0 to
                        // 4. That enables the next episode's own difficulty-0 completion check. A
                        // next-episode byte that is already nonzero is left alone.
                        if(Constant.Instance.saveData1[EpisodeCtl.selectIdx] == 1
                        && Constant.Instance.saveData1[EpisodeCtl.selectIdx + 1] == 0)
                        {
                            Constant.Instance.saveData1[EpisodeCtl.selectIdx + 1] = 4;
                        }
                    }
                }
                else if(DifficultyBtn.DifficultyLevel == 1)
                {
                    // Clearing at difficulty 1 only opens the same mission at difficulty 2 (pos +
                    // MISSION_MAX), setting it from 0 to 1.
                    if(Constant.Instance.saveData1[pos + MISSION_MAX] == 0)
                    {
                        Constant.Instance.saveData1[pos + MISSION_MAX] = 1;
                    }

                    // The episode state moves from 1 to 2 when every real mission in the
                    // difficulty-1 row holds 2. Any other state skips this check.
                    if(Constant.Instance.saveData1[EpisodeCtl.selectIdx] == 1)
                    {
                        pos -= MissionInfoCtl.mSelectIdx;
                        int cnt = 0;
                        int comCnt = 0;

                        for(int i = 0; i < MISSION_MAX; ++i)
                        {
                            if(EpisodeCtl.missionIdx[i] != -1)
                            {
                                ++cnt;
                            }

                            if(Constant.Instance.saveData1[pos + i] == 2)
                            {
                                ++comCnt;
                            }
                        }

                        if(cnt == comCnt)
                        {
                            Constant.Instance.saveData1[EpisodeCtl.selectIdx] = 2;
                        }
                    }
                }
                else if(DifficultyBtn.DifficultyLevel == 2)
                {
                    // At difficulty 2 the check has no state precondition. Once the row is
                    // complete it sets the episode state to 3, whatever value was there before.
                    pos -= MissionInfoCtl.mSelectIdx;
                    int cnt = 0;
                    int comCnt = 0;

                    for(int i = 0; i < MISSION_MAX; ++i)
                    {
                        if(EpisodeCtl.missionIdx[i] != -1)
                        {
                            ++cnt;
                        }

                        if(Constant.Instance.saveData1[pos + i] == 2)
                        {
                            ++comCnt;
                        }
                    }

                    if(cnt == comCnt)
                    {
                        Constant.Instance.saveData1[EpisodeCtl.selectIdx] = 3;
                    }
                }
            }
            else
            {
                // Same steps as the saveData1 branch, applied to saveData2. A change to one branch
                // needs the same change in the other to keep both groups in step.
                if(Constant.Instance.saveData2[pos] == 1)
                {
                    Constant.Instance.saveData2[pos] = 2;
                }

                if(DifficultyBtn.DifficultyLevel == 0)
                {
                    if(Constant.Instance.saveData2[pos + 1] == 0)
                    {
                        Constant.Instance.saveData2[pos + 1] = 1;
                    }

                    if(Constant.Instance.saveData2[pos + MISSION_MAX] == 0)
                    {
                        Constant.Instance.saveData2[pos + MISSION_MAX] = 1;
                    }

                    if(Constant.Instance.saveData2[EpisodeCtl.selectIdx] == 4)
                    {
                        pos -= MissionInfoCtl.mSelectIdx;
                        int cnt = 0;
                        int comCnt = 0;

                        for(int i = 0; i < MISSION_MAX; ++i)
                        {
                            if(EpisodeCtl.missionIdx[i] != -1)
                            {
                                ++cnt;
                            }

                            if(Constant.Instance.saveData2[pos + i] == 2)
                            {
                                ++comCnt;
                            }
                        }

                        if(cnt == comCnt)
                        {
                            Constant.Instance.saveData2[EpisodeCtl.selectIdx] = 1;

                            if(PrefsMgr._Camp == 0)
                            {
                                PrefsMgr.SetCamp(1);
                                MainUIMgr.state = MainUIMgr.STATE.Main;
                            }
                        }

                        if(Constant.Instance.saveData2[EpisodeCtl.selectIdx] == 1
                        && Constant.Instance.saveData2[EpisodeCtl.selectIdx + 1] == 0)
                        {
                            Constant.Instance.saveData2[EpisodeCtl.selectIdx + 1] = 4;
                        }
                    }
                }
                else if(DifficultyBtn.DifficultyLevel == 1)
                {
                    if(Constant.Instance.saveData2[pos + MISSION_MAX] == 0)
                    {
                        Constant.Instance.saveData2[pos + MISSION_MAX] = 1;
                    }

                    if(Constant.Instance.saveData2[EpisodeCtl.selectIdx] == 1)
                    {
                        pos -= MissionInfoCtl.mSelectIdx;
                        int cnt = 0;
                        int comCnt = 0;

                        for(int i = 0; i < MISSION_MAX; ++i)
                        {
                            if(EpisodeCtl.missionIdx[i] != -1)
                            {
                                ++cnt;
                            }

                            if(Constant.Instance.saveData2[pos + i] == 2)
                            {
                                ++comCnt;
                            }
                        }

                        if(cnt == comCnt)
                        {
                            Constant.Instance.saveData2[EpisodeCtl.selectIdx] = 2;
                        }
                    }
                }
                else if(DifficultyBtn.DifficultyLevel == 2)
                {
                    pos -= MissionInfoCtl.mSelectIdx;
                    int cnt = 0;
                    int comCnt = 0;

                    for(int i = 0; i < MISSION_MAX; ++i)
                    {
                        if(EpisodeCtl.missionIdx[i] != -1)
                        {
                            ++cnt;
                        }

                        if(Constant.Instance.saveData2[pos + i] == 2)
                        {
                            ++comCnt;
                        }
                    }

                    if(cnt == comCnt)
                    {
                        Constant.Instance.saveData2[EpisodeCtl.selectIdx] = 3;
                    }
                }
            }
        }
        // Runs for both completed and failed results, so the fighter choice and any other
        // in-memory changes reach disk on every call.
        SaveForEncrypt (true);
    }

    public static void SaveForEncrypt(bool isfree)
    {
        // Writes the main, quest and daily quest save files in that order. FileMode.Create
        // overwrites each file in full.
        LocalSave();
        LocalQuestSave();
        LocalDailyQuestSave();
    }
    //---------------------------------------------------------------------------------------------------

    public static void LoadForDecrypt(bool isServer)
    {
        // Reads the three save files back in the same order. A missing file is skipped, which
        // leaves the matching values in Constant.Instance and NPCMgr untouched.
        LocalLoad();
        LocalQuestLoad();
        LocalDailyQuestLoad();
    }
    //---------------------------------------------------------------------------------------------------

    // <LOAD FILE>
    public static void LoadFighter(bool _Crypt)
    {
        // A non-empty list means an earlier call filled it, so the asset is not read again. To
        // reload, the list must be cleared first.
        if(fighter.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : fighter is already loaded");

            return;
        }

        // If the asset is absent, Resources.Load returns null, the cast keeps it null, and
        // ToString throws NullReferenceException before any row is read.
        var reader = new StringReader(((TextAsset)Resources.Load("11_table/aFighter_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                // With _Crypt, each line is one separately AES-encrypted string, decrypted on its
                // own. LoadAll always passes true, so the table assets are read in that per-line
                // form.
                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                // StringSplitOptions.None keeps empty fields, so column positions stay fixed even
                // when a cell is blank. A comma inside a text cell would shift every later column
                // by one.
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                // i == 0 is the header line and is skipped. Each data line is parsed by position
                // with j++, so the statements below must follow the file's column order exactly. A
                // line with too few columns throws IndexOutOfRangeException, and a non-numeric
                // numeric cell throws FormatException; either way the rows added so far stay in
                // the list.
                if(i != 0 && token.Length > 0)
                {
                    Fighter data = new Fighter();

                    data.Index = int.Parse(token[j++]);
                    // Short columns such as Group, Grade and WingType must fit -32768 to 32767, or
                    // short.Parse throws OverflowException. An empty cell throws FormatException.
                    data.Group = short.Parse(token[j++]);
                    // Model columns are copied as text with no check, so an empty cell gives an
                    // empty string.
                    data.Model = token[j++];
                    data.Grade = short.Parse(token[j++]);
                    data.HP = int.Parse(token[j++]);
                    data.TopSpeed = int.Parse(token[j++]);
                    data.TurnRate = int.Parse(token[j++]);
                    data.Avoidability = int.Parse(token[j++]);
                    data.WingType = short.Parse(token[j++]);

                    data.GunLoad = short.Parse(token[j++]);
                    data.GunModel = token[j++];
                    data.BulletLoad = int.Parse(token[j++]);
                    data.BulletAccuracy = int.Parse(token[j++]);
                    data.BulletDPower = int.Parse(token[j++]);
                    data.RateOfFire = short.Parse(token[j++]);
                    data.BulletReloadTime = short.Parse(token[j++]);
                    data.BulletRange = int.Parse(token[j++]);
                    data.BulletCost = int.Parse(token[j++]);

                    // The two UnlockPrice columns sit between the Bullet group and the Fire group
                    // in the file.
                    data.UnlockPriceType = int.Parse(token[j++]);
                    data.UnlockPriceValue = int.Parse(token[j++]);

                    data.FireModel = token[j++];
                    data.FireLoad = int.Parse(token[j++]);
                    data.FireAccuracy = int.Parse(token[j++]);
                    data.FireDPower = int.Parse(token[j++]);
                    data.FireRateOfFire = short.Parse(token[j++]);
                    data.FireReloadTime = short.Parse(token[j++]);
                    data.FireRange = int.Parse(token[j++]);
                    data.FireCost = int.Parse(token[j++]);

                    data.BomModel = token[j++];
                    data.BombLoad = int.Parse(token[j++]);
                    data.BombAccuracy = int.Parse(token[j++]);
                    data.BombDPower = int.Parse(token[j++]);
                    data.BombDRadius = int.Parse(token[j++]);
                    // Stored scaled by 1000: a cell of 2500 becomes 2.5f. The Rocket and Flech
                    // cool times below use the same scale.
                    data.BombCoolTime = float.Parse(token[j++]) / 1000.0f;
                    data.BombCost = short.Parse(token[j++]);

                    data.RocketModel = token[j++];
                    data.RocketLoad = short.Parse(token[j++]);
                    data.RocketAccuracy = int.Parse(token[j++]);
                    data.RocketDPower = int.Parse(token[j++]);
                    data.RocketDRadius = int.Parse(token[j++]);
                    data.RocketCoolTime = float.Parse(token[j++]) / 1000.0f;
                    data.RocketRange = int.Parse(token[j++]);
                    data.RocketCost = int.Parse(token[j++]);

                    data.FlechetteLoad = int.Parse(token[j++]);
                    data.FlechAccuracy = int.Parse(token[j++]);
                    data.FlechDPower = int.Parse(token[j++]);
                    data.FlechDRadius = int.Parse(token[j++]);
                    data.FlechCoolTime = float.Parse(token[j++]) / 1000.0f;
                    data.FlechCost = int.Parse(token[j++]);

                    data.GunFireEffect = short.Parse(token[j++]);
                    data.GunBulletEffect = short.Parse(token[j++]);
                    data.GunFireSound = short.Parse(token[j++]);
                    data.GunBulletSound = short.Parse(token[j++]);
                    data.FireBulletEffect = short.Parse(token[j++]);
                    data.FireFireEffect = short.Parse(token[j++]);
                    data.FireFireSound = short.Parse(token[j++]);
                    data.FireBulletSound = short.Parse(token[j++]);
                    data.RoketFireEffect = short.Parse(token[j++]);
                    data.RoketBulletEffect = short.Parse(token[j++]);
                    data.RoketHitEffect = short.Parse(token[j++]);
                    data.RoketFireSound = short.Parse(token[j++]);
                    data.RoketBulletSound = short.Parse(token[j++]);
                    data.RoketHitSound = short.Parse(token[j++]);
                    data.BombFireEffect = short.Parse(token[j++]);
                    data.BombBulletEffect = short.Parse(token[j++]);
                    data.BombHitEffect = short.Parse(token[j++]);
                    data.BombFireSound = short.Parse(token[j++]);
                    data.BombBulletSound = short.Parse(token[j++]);
                    data.BombHitSound = short.Parse(token[j++]);

                    // TopSpeedUI is its own table column. GetAirplaneData adds the SPEED bonus to
                    // this value, while Fighter_TopSpeedUI computes a value from TopSpeed instead.
                    data.TopSpeedUI = short.Parse(token[j++]);

                    data.MaxHp = short.Parse(token[j++]);
                    data.MaxTopSpeed = short.Parse(token[j++]);
                    data.MaxBulletLoad = short.Parse(token[j++]);
                    data.MaxBulletDPower = short.Parse(token[j++]);
                    data.MaxRocketLoad = short.Parse(token[j++]);
                    data.MaxRocketDPower = short.Parse(token[j++]);
                    data.MaxRocketDRadius = short.Parse(token[j++]);
                    data.MaxBombLoad = short.Parse(token[j++]);
                    data.MaxBombDPower = short.Parse(token[j++]);
                    data.MaxBombDRadius = short.Parse(token[j++]);
                    data.MaxFireLoad = short.Parse(token[j++]);
                    data.MaxFireDPower = short.Parse(token[j++]);
                    data.MaxFireRateOfFire = short.Parse(token[j++]);
                    data.MaxFireReloadTime = short.Parse(token[j++]);
                    // MaxResearch is the last column read. Any extra columns after it are ignored.
                    data.MaxResearch = short.Parse(token[j++]);

                    // Rows are appended in file order, so a fighter's position is its order among
                    // the data lines, counting from 0.
                    fighter.Add(data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------

    public static int Fighter_TopSpeedUI(int idx)
    {
        // Scales TopSpeed by 7.2 and truncates toward zero, so 101 gives 727.2 and returns 727. It
        // throws ArgumentOutOfRangeException for an idx outside the list.
        return (int)(fighter[idx].TopSpeed * 7.2f);
    }
    //---------------------------------------------------------------------------------------------------

    public static void LoadFighterReinforce(bool _Crypt)
    {
        // Same read-and-parse pattern as LoadFighter, for aFighterReinforce_Info, whose column
        // layout differs as noted on FighterReinforce.
        if(fighterReinforce.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : FighterReinforce is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/aFighterReinforce_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    FighterReinforce data = new FighterReinforce();

                    data.ItemID         = int.Parse(token[j++]);
                    data.Fee            = short.Parse(token[j++]);
                    data.RType          = short.Parse(token[j++]);
                    data.RLevel         = int.Parse(token[j++]);
                    data.HP             = int.Parse(token[j++]);
                    data.TopSpeed       = int.Parse(token[j++]);
                    data.TurnRate       = short.Parse(token[j++]);
                    data.Avoidability   = short.Parse(token[j++]);
                    data.WingType       = short.Parse(token[j++]);

                    data.GunLoad            = short.Parse(token[j++]);
                    data.GunModel           = token[j++];
                    data.BulletLoad         = int.Parse(token[j++]);
                    data.BulletAccuracy     = int.Parse(token[j++]);
                    data.BulletDPower       = int.Parse(token[j++]);
                    data.RateOfFire         = int.Parse(token[j++]);
                    data.BulletReloadTime   = int.Parse(token[j++]);
                    data.BulletRange        = int.Parse(token[j++]);
                    data.BulletCost         = int.Parse(token[j++]);

                    data.FireModel          = int.Parse(token[j++]);
                    data.FireLoad           = int.Parse(token[j++]);
                    data.FireAccuracy       = int.Parse(token[j++]);
                    data.FireDPower         = int.Parse(token[j++]);
                    data.FireRateOfFire     = int.Parse(token[j++]);
                    data.FireReloadTime     = int.Parse(token[j++]);
                    data.FireRange          = int.Parse(token[j++]);
                    data.FireCost           = int.Parse(token[j++]);

                    data.BomModel           = int.Parse(token[j++]);
                    data.BombLoad           = int.Parse(token[j++]);
                    data.BombAccuracy       = int.Parse(token[j++]);
                    data.BombDPower         = int.Parse(token[j++]);
                    data.BombDRadius        = int.Parse(token[j++]);
                    // Scaled by 1000 like the Fighter cool times. BombRange comes next, a column
                    // aFighter_Info does not have.
                    data.BombCoolTime       = float.Parse(token[j++]) / 1000.0f;
                    data.BombRange          = int.Parse(token[j++]);
                    data.BombCost           = int.Parse(token[j++]);

                    data.RocketModel        = int.Parse(token[j++]);
                    data.RocketLoad         = int.Parse(token[j++]);
                    data.RocketAccuracy     = int.Parse(token[j++]);
                    data.RocketDPower       = int.Parse(token[j++]);
                    data.RocketDRadius      = int.Parse(token[j++]);
                    data.RocketCoolTime     = float.Parse(token[j++]) / 1000.0f;
                    data.RocketRange        = int.Parse(token[j++]);
                    data.RocketCost         = int.Parse(token[j++]);

                    data.FlechetteLoad      = int.Parse(token[j++]);
                    data.FlechAccuracy      = int.Parse(token[j++]);
                    data.FlechDPower        = int.Parse(token[j++]);
                    data.FlechDRadius       = int.Parse(token[j++]);
                    // In this file FlechRange comes before FlechCoolTime, so the reads must stay
                    // in this order.
                    data.FlechRange         = int.Parse(token[j++]);
                    data.FlechCoolTime      = float.Parse(token[j++]) / 1000.0f;
                    data.FlechCost          = int.Parse(token[j++]);

                    fighterReinforce.Add(data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadNPC(bool _Crypt)
    {
        // Same pattern as LoadFighter, for bNPC_Info. Positions in npc follow the data line order
        // after the header.
        if(npc.Count > 0)
        {
            if (Debug.isDebugBuild)
                Debug.Log("TableMgr : npc is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/bNPC_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while (true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if (a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = { "," };
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if (i != 0 && token.Length > 0)
                {
                    NPC data = new NPC();

                    data.Index = int.Parse(token[j++]);
                    data.UnitName = token[j++];
                    data.Class = short.Parse(token[j++]);
                    data.Group = short.Parse(token[j++]);
                    data.Location = short.Parse(token[j++]);
                    data.HP = int.Parse(token[j++]);
                    data.MoveSpeed = int.Parse(token[j++]);
                    // Weapon1 is read as a short and Weapon2 as an int, so the two columns accept
                    // different ranges.
                    data.Weapon1 = short.Parse(token[j++]);
                    data.Weapon2 = int.Parse(token[j++]);
                    data.W1Accuracy = int.Parse(token[j++]);
                    data.W1DPower = int.Parse(token[j++]);
                    data.W1DRadius = int.Parse(token[j++]);
                    data.W1RateOfFire = int.Parse(token[j++]);
                    // W1CoolTime, W2CoolTime and SplashTime are each divided by 1000, like the
                    // fighter cool times.
                    data.W1CoolTime = float.Parse(token[j++]) / 1000.0f;
                    data.W1Range = int.Parse(token[j++]);
                    data.W2Accuracy = int.Parse(token[j++]);
                    data.W2DPower = int.Parse(token[j++]);
                    data.W2DRadius = int.Parse(token[j++]);
                    data.W2RateOfFire = int.Parse(token[j++]);
                    data.W2CoolTime = float.Parse(token[j++]) / 1000.0f;
                    data.W2Range = int.Parse(token[j++]);
                    data.DScore = int.Parse(token[j++]);
                    data.DieEffect = short.Parse(token[j++]);
                    data.DieSound = short.Parse(token[j++]);
                    data.AfterEffect = short.Parse(token[j++]);
                    data.SplashDamage = int.Parse(token[j++]);
                    data.SplashRadius = int.Parse(token[j++]);
                    data.SplashTime = float.Parse(token[j++]) / 1000.0f;

                    npc.Add(data);
                }           
                ++i;
            }
            reader.Close();
        }     
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadNPCWeapon(bool _Crypt)
    {
        // Same pattern, for bNPC_Weapon_Info.
        if(npcWeapon.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : NPC_Weapon is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/bNPC_Weapon_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = { "," };
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    NPC_Weapon data = new NPC_Weapon();

                    data.Index = int.Parse(token[j++]);
                    // Skips the second column, which has no field in NPC_Weapon. Removing this
                    // line would shift every later value by one column.
                    ++j;
                    data.AttackDirection = short.Parse(token[j++]);
                    data.FireEffectLink = short.Parse(token[j++]);
                    data.BulletEffect = short.Parse(token[j++]);
                    data.FireSound = short.Parse(token[j++]);
                    data.BulletSound = short.Parse(token[j++]);

                    npcWeapon.Add(data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadEpisode(bool _Crypt)
    {
        // Same pattern. Fifteen title columns follow seven numeric columns, in the language order
        // of the Episode fields.
        if(episode.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : Episode is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/Episode_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = { "," };
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    Episode data = new Episode();

                    data.Index = int.Parse(token[j++]);
                    data.EpiGroup = short.Parse(token[j++]);
                    data.EpiSodeNo = short.Parse(token[j++]);
                    data.PreEpisode = short.Parse(token[j++]);
                    data.AccessFee_Gold = int.Parse(token[j++]);
                    data.AccessFee_M = int.Parse(token[j++]);
                    data.AccessFee_Ad = int.Parse(token[j++]);
                    data.EpiTitle_Korean = token[j++];
                    data.EpiTitle_English = token[j++];
                    data.EpiTitle_Spanish = token[j++];
                    data.EpiTitle_Portuguese = token[j++];
                    data.EpiTitle_Russian = token[j++];
                    data.EpiTitle_French = token[j++];
                    data.EpiTitle_German = token[j++];
                    data.EpiTitle_Italian = token[j++];
                    data.EpiTitle_Turkish = token[j++];
                    data.EpiTitle_Taiwanese = token[j++];
                    data.EpiTitle_Japanese = token[j++];
                    data.EpiTitle_Temp = token[j++];
                    data.EpiTitle_Chinese = token[j++];
                    data.EpiTitle_Vietnamese = token[j++];
                    data.EpiTitle_Hindi = token[j++];

                    episode.Add(data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static string EpisodeGetText(int idx)
    {
        // Returns the episode title for the current language. idx is a list position and is not
        // range-checked, so a value outside 0 to Count-1 throws ArgumentOutOfRangeException.
        if(text_ui == null)
            LoadTexUI(true);

        switch(PrefsMgr._Language)
        {
            case PrefsMgr.Language.Korean:   return episode[idx].EpiTitle_Korean;
            case PrefsMgr.Language.English:  return episode[idx].EpiTitle_English;
            case PrefsMgr.Language.Spanish:  return episode[idx].EpiTitle_Spanish;
            case PrefsMgr.Language.Portuguese:   return episode[idx].EpiTitle_Portuguese;
            case PrefsMgr.Language.Russian:  return episode[idx].EpiTitle_Russian;
            case PrefsMgr.Language.French:   return episode[idx].EpiTitle_French;
            case PrefsMgr.Language.German:   return episode[idx].EpiTitle_German;
            case PrefsMgr.Language.Italian:  return episode[idx].EpiTitle_Italian;
            case PrefsMgr.Language.Turkish:  return episode[idx].EpiTitle_Turkish;
            case PrefsMgr.Language.Indonesian: return episode[idx].EpiTitle_Taiwanese;
            case PrefsMgr.Language.Japanese: return episode[idx].EpiTitle_Japanese;
            case PrefsMgr.Language.Thai: return episode[idx].EpiTitle_Temp;
            case PrefsMgr.Language.Chinese:  return episode[idx].EpiTitle_Chinese;
            case PrefsMgr.Language.Vietnamese:   return episode[idx].EpiTitle_Vietnamese;
            case PrefsMgr.Language.Hindi:    return episode[idx].EpiTitle_Hindi;
            default: return "";
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadMission(bool _Crypt)
    {
        // Same pattern as LoadFighter, for epMission_Info. After Reward_Gacha it reads
        // Items.Length more int columns.
        if(mission.Count > 0)
        {
            if (Debug.isDebugBuild)
                Debug.Log("TableMgr : Mission is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/epMission_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    Mission data = new Mission();

                    data.Index = int.Parse(token[j++]);
                    data.EpisodeNo = short.Parse(token[j++]);
                    data.MissionNo = short.Parse(token[j++]);
                    // Kept as text; the next-mission value is not parsed here.
                    data.NextMission = token[j++];
                    data.DifficultyLevel = short.Parse(token[j++]);
                    data.AccessFee_M = int.Parse(token[j++]);
                    data.ClearRewardG1 = int.Parse(token[j++]);
                    data.ClearRewardM1 = int.Parse(token[j++]);
                    data.ClearRewardStar1 = int.Parse(token[j++]);
                    data.FailPenaltyStar1 = int.Parse(token[j++]);
                    data.LimitedTime = int.Parse(token[j++]);
                    data.Move_OnOff =  short.Parse(token[j++]);
                    data.Move_TotalPoint =  int.Parse(token[j++]);
                    data.Move_SucCondition = int.Parse(token[j++]);
                    data.Kill_OnOff = short.Parse(token[j++]);
                    // Target group, HP and later drop-item columns are stored unparsed as strings,
                    // so any inner format inside them is not checked at load.
                    data.Kill_TgGroup1 = token[j++];
                    data.Kill_TgGroup1HP = token[j++];
                    data.Kill_TotalTarget1 = int.Parse(token[j++]);
                    data.Kill_SucCondition1 = int.Parse(token[j++]);
                    data.Kill_TgGroup2 = token[j++];
                    data.Kill_TgGroup2HP = token[j++];
                    data.Kill_TotalTarget2 = int.Parse(token[j++]);
                    data.Kill_SucCondition2 = int.Parse(token[j++]);
                    data.Kill_TgGroup3 = token[j++];
                    data.Kill_TgGroup3HP = token[j++];
                    data.Kill_TotalTarget3 = int.Parse(token[j++]);
                    data.Kill_SucCondition3 = int.Parse(token[j++]);
                    data.Score_OnOff = short.Parse(token[j++]);
                    data.Score_SucCondition = int.Parse(token[j++]);
                    data.Protect_OnOff = short.Parse(token[j++]);
                    data.Protect_TgGroup1 = token[j++];
                    data.Protect_TgGroup1HP = token[j++];
                    data.Protect_TotalTarget1 = int.Parse(token[j++]);
                    data.Protect_SucCondition1 = int.Parse(token[j++]);
                    data.Protect_TgGroup2 = token[j++];
                    data.Protect_TgGroup2HP = token[j++];
                    data.Protect_TotalTarget2 = int.Parse(token[j++]);
                    data.Protect_SucCondition2 = int.Parse(token[j++]);
                    data.Protect_TgGroup3 = token[j++];
                    data.Protect_TgGroup3HP = token[j++];
                    data.Protect_TotalTarget3 = int.Parse(token[j++]);
                    data.Protect_SucCondition3 = int.Parse(token[j++]);
                    // Mission_Text, Mission_Spot and Mission_Terrain must be integers.
                    // Mission_MiniTerrain stays as text.
                    data.Mission_Text = int.Parse(token[j++]);
                    data.Mission_Spot = int.Parse(token[j++]);
                    data.Mission_Terrain = int.Parse(token[j++]);
                    data.Mission_MiniTerrain = token[j++];
                    data.DropItem_ItemIndex = token[j++];
                    data.DropItem_Count = token[j++];
                    data.DropItem_NPC = token[j++];
                    data.Mission_skybox = short.Parse(token[j++]);
                    data.Reward_Gacha = short.Parse(token[j++]);

                    // Consumes three trailing columns, one per Items slot, so each line must have
                    // at least that many columns after Reward_Gacha.
                    for(int q = 0; q < data.Items.Length; ++q)
                    {
                        data.Items[q] = int.Parse(token[j++]);
                    }

                    mission.Add(data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadMissionText(bool _Crypt)
    {
        // Same pattern. Each line holds an Index, then 9 strings for each of 15 languages: 136
        // columns in all, read in the field order of Mission_Text.
        if(mission_text.Count > 0)
        {
            if (Debug.isDebugBuild)
                Debug.Log("TableMgr : mission_text is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/epMission_Text", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    Mission_Text data = new Mission_Text();

                    data.Index = int.Parse(token[j++]);
                    data.MissOrder_Korean = token[j++];
                    data.MissTitle_Korean = token[j++];
                    data.MissStory_Korean = token[j++];
                    data.MissDesc_Korean = token[j++];
                    data.MissClear1_Korean = token[j++];
                    data.MissClear2_Korean = token[j++];
                    data.MissClear3_Korean = token[j++];
                    data.MissClear4_Korean = token[j++];
                    data.MissClear5_Korean = token[j++];
                    data.MissOrder_English = token[j++];
                    data.MissTitle_English = token[j++];
                    data.MissStory_English = token[j++];
                    data.MissDesc_English = token[j++];
                    data.MissClear1_English = token[j++];
                    data.MissClear2_English = token[j++];
                    data.MissClear3_English = token[j++];
                    data.MissClear4_English = token[j++];
                    data.MissClear5_English = token[j++];
                    data.MissOrder_Spanish = token[j++];
                    data.MissTitle_Spanish = token[j++];
                    data.MissStory_Spanish = token[j++];
                    data.MissDesc_Spanish = token[j++];
                    data.MissClear1_Spanish = token[j++];
                    data.MissClear2_Spanish = token[j++];
                    data.MissClear3_Spanish = token[j++];
                    data.MissClear4_Spanish = token[j++];
                    data.MissClear5_Spanish = token[j++];
                    data.MissOrder_Portuguese = token[j++];
                    data.MissTitle_Portuguese = token[j++];
                    data.MissStory_Portuguese = token[j++];
                    data.MissDesc_Portuguese = token[j++];
                    data.MissClear1_Portuguese = token[j++];
                    data.MissClear2_Portuguese = token[j++];
                    data.MissClear3_Portuguese = token[j++];
                    data.MissClear4_Portuguese = token[j++];
                    data.MissClear5_Portuguese = token[j++];
                    data.MissOrder_Russian = token[j++];
                    data.MissTitle_Russian = token[j++];
                    data.MissStory_Russian = token[j++];
                    data.MissDesc_Russian = token[j++];
                    data.MissClear1_Russian = token[j++];
                    data.MissClear2_Russian = token[j++];
                    data.MissClear3_Russian = token[j++];
                    data.MissClear4_Russian = token[j++];
                    data.MissClear5_Russian = token[j++];
                    data.MissOrder_French = token[j++];
                    data.MissTitle_French = token[j++];
                    data.MissStory_French = token[j++];
                    data.MissDesc_French = token[j++];
                    data.MissClear1_French = token[j++];
                    data.MissClear2_French = token[j++];
                    data.MissClear3_French = token[j++];
                    data.MissClear4_French = token[j++];
                    data.MissClear5_French = token[j++];
                    data.MissOrder_German = token[j++];
                    data.MissTitle_German = token[j++];
                    data.MissStory_German = token[j++];
                    data.MissDesc_German = token[j++];
                    data.MissClear1_German = token[j++];
                    data.MissClear2_German = token[j++];
                    data.MissClear3_German = token[j++];
                    data.MissClear4_German = token[j++];
                    data.MissClear5_German = token[j++];
                    data.MissOrder_Italian = token[j++];
                    data.MissTitle_Italian = token[j++];
                    data.MissStory_Italian = token[j++];
                    data.MissDesc_Italian = token[j++];
                    data.MissClear1_Italian = token[j++];
                    data.MissClear2_Italian = token[j++];
                    data.MissClear3_Italian = token[j++];
                    data.MissClear4_Italian = token[j++];
                    data.MissClear5_Italian = token[j++];
                    data.MissOrder_Turkish = token[j++];
                    data.MissTitle_Turkish = token[j++];
                    data.MissStory_Turkish = token[j++];
                    data.MissDesc_Turkish = token[j++];
                    data.MissClear1_Turkish = token[j++];
                    data.MissClear2_Turkish = token[j++];
                    data.MissClear3_Turkish = token[j++];
                    data.MissClear4_Turkish = token[j++];
                    data.MissClear5_Turkish = token[j++];
                    data.MissOrder_Taiwanese = token[j++];
                    data.MissTitle_Taiwanese = token[j++];
                    data.MissStory_Taiwanese = token[j++];
                    data.MissDesc_Taiwanese = token[j++];
                    data.MissClear1_Taiwanese = token[j++];
                    data.MissClear2_Taiwanese = token[j++];
                    data.MissClear3_Taiwanese = token[j++];
                    data.MissClear4_Taiwanese = token[j++];
                    data.MissClear5_Taiwanese = token[j++];
                    data.MissOrder_Japanese = token[j++];
                    data.MissTitle_Japanese = token[j++];
                    data.MissStory_Japanese = token[j++];
                    data.MissDesc_Japanese = token[j++];
                    data.MissClear1_Japanese = token[j++];
                    data.MissClear2_Japanese = token[j++];
                    data.MissClear3_Japanese = token[j++];
                    data.MissClear4_Japanese = token[j++];
                    data.MissClear5_Japanese = token[j++];
                    data.MissOrder_Temp = token[j++];
                    data.MissTitle_Temp = token[j++];
                    data.MissStory_Temp = token[j++];
                    data.MissDesc_Temp = token[j++];
                    data.MissClear1_Temp = token[j++];
                    data.MissClear2_Temp = token[j++];
                    data.MissClear3_Temp = token[j++];
                    data.MissClear4_Temp = token[j++];
                    data.MissClear5_Temp = token[j++];
                    data.MissOrder_Chinese = token[j++];
                    data.MissTitle_Chinese = token[j++];
                    data.MissStory_Chinese = token[j++];
                    data.MissDesc_Chinese = token[j++];
                    data.MissClear1_Chinese = token[j++];
                    data.MissClear2_Chinese = token[j++];
                    data.MissClear3_Chinese = token[j++];
                    data.MissClear4_Chinese = token[j++];
                    data.MissClear5_Chinese = token[j++];
                    data.MissOrder_Vietnamese = token[j++];
                    data.MissTitle_Vietnamese = token[j++];
                    data.MissStory_Vietnamese = token[j++];
                    data.MissDesc_Vietnamese = token[j++];
                    data.MissClear1_Vietnamese = token[j++];
                    data.MissClear2_Vietnamese = token[j++];
                    data.MissClear3_Vietnamese = token[j++];
                    data.MissClear4_Vietnamese = token[j++];
                    data.MissClear5_Vietnamese = token[j++];
                    data.MissOrder_Hindi = token[j++];
                    data.MissTitle_Hindi = token[j++];
                    data.MissStory_Hindi = token[j++];
                    data.MissDesc_Hindi = token[j++];
                    data.MissClear1_Hindi = token[j++];
                    data.MissClear2_Hindi = token[j++];
                    data.MissClear3_Hindi = token[j++];
                    data.MissClear4_Hindi = token[j++];
                    data.MissClear5_Hindi = token[j++];
                    
                    mission_text.Add(data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static string MissionText_MissOrder(UILabel _Label, int idx)
    {
        // When a label is passed, its pivot is moved to the left side: Right becomes Left and
        // TopRight becomes TopLeft, and other pivots are left alone. The label is changed even
        // when idx turns out to be out of range.
        if(_Label != null)
        {
            switch(_Label.pivot)
            {
                case UIWidget.Pivot.Left:
                case UIWidget.Pivot.Right:
                    _Label.pivot = UIWidget.Pivot.Left;
                    break;
                case UIWidget.Pivot.TopLeft:
                case UIWidget.Pivot.TopRight:
                    _Label.pivot = UIWidget.Pivot.TopLeft;
                    break;
                default:
                    break;
            }
        }

        if(text_ui == null)
            LoadTexUI(true);


        // Any idx below 0, or at or above mission_text.Count, falls through to the empty string.
        // So does a language with no case below.
        if(-1 < idx && idx < mission_text.Count)
        {
            var lang = PrefsMgr._Language;

            switch(lang)
            {
                case PrefsMgr.Language.Korean: return mission_text[idx].MissOrder_Korean;
                case PrefsMgr.Language.English: return mission_text[idx].MissOrder_English;
                case PrefsMgr.Language.Spanish: return mission_text[idx].MissOrder_Spanish;
                case PrefsMgr.Language.Portuguese: return mission_text[idx].MissOrder_Portuguese;
                case PrefsMgr.Language.Russian: return mission_text[idx].MissOrder_Russian;
                case PrefsMgr.Language.French: return mission_text[idx].MissOrder_French;
                case PrefsMgr.Language.German: return mission_text[idx].MissOrder_German;
                case PrefsMgr.Language.Italian: return mission_text[idx].MissOrder_Italian;
                case PrefsMgr.Language.Turkish: return mission_text[idx].MissOrder_Turkish;
                // Indonesian reads the _Taiwanese field and Thai reads the _Temp field, the same
                // mapping the other text getters use.
                case PrefsMgr.Language.Indonesian: return mission_text[idx].MissOrder_Taiwanese;
                case PrefsMgr.Language.Japanese:  return mission_text[idx].MissOrder_Japanese;
                case PrefsMgr.Language.Thai:  return mission_text[idx].MissOrder_Temp;
                case PrefsMgr.Language.Chinese: return mission_text[idx].MissOrder_Chinese;
                case PrefsMgr.Language.Vietnamese: return mission_text[idx].MissOrder_Vietnamese;
                case PrefsMgr.Language.Hindi: return mission_text[idx].MissOrder_Hindi;
            }
        }

        return string.Empty;
    }
    //---------------------------------------------------------------------------------------------------
    public static string MissionText_MissTitle(UILabel _Label, int idx)
    {
        // Same pivot change, range check and language mapping as MissionText_MissOrder, returning
        // the title field.
        if(_Label != null)
        {
            switch(_Label.pivot)
            {
                case UIWidget.Pivot.Left:
                case UIWidget.Pivot.Right:
                    _Label.pivot = UIWidget.Pivot.Left;
                    break;
                case UIWidget.Pivot.TopLeft:
                case UIWidget.Pivot.TopRight:
                    _Label.pivot = UIWidget.Pivot.TopLeft;
                    break;
                default:
                    break;
            }
        }

        if(text_ui == null)
            LoadTexUI(true);

        if(-1 < idx && idx < mission_text.Count)
        {
            var lang = PrefsMgr._Language;

            switch(lang)
            {
                case PrefsMgr.Language.Korean: return mission_text[idx].MissTitle_Korean;
                case PrefsMgr.Language.English: return mission_text[idx].MissTitle_English;
                case PrefsMgr.Language.Spanish: return mission_text[idx].MissTitle_Spanish;
                case PrefsMgr.Language.Portuguese: return mission_text[idx].MissTitle_Portuguese;
                case PrefsMgr.Language.Russian: return mission_text[idx].MissTitle_Russian;
                case PrefsMgr.Language.French: return mission_text[idx].MissTitle_French;
                case PrefsMgr.Language.German: return mission_text[idx].MissTitle_German;
                case PrefsMgr.Language.Italian: return mission_text[idx].MissTitle_Italian;
                case PrefsMgr.Language.Turkish: return mission_text[idx].MissTitle_Turkish;
                case PrefsMgr.Language.Indonesian: return mission_text[idx].MissTitle_Taiwanese;
                case PrefsMgr.Language.Japanese:  return mission_text[idx].MissTitle_Japanese;
                case PrefsMgr.Language.Thai:  return mission_text[idx].MissTitle_Temp;
                case PrefsMgr.Language.Chinese: return mission_text[idx].MissTitle_Chinese;
                case PrefsMgr.Language.Vietnamese: return mission_text[idx].MissTitle_Vietnamese;
                case PrefsMgr.Language.Hindi: return mission_text[idx].MissTitle_Hindi;
            }
        }

        return string.Empty;
    }
    //---------------------------------------------------------------------------------------------------
    public static string MissionText_MissStory(UILabel _Label, int idx)
    {
        // Same as MissionText_MissOrder, returning the story field.
        if(_Label != null)
        {
            switch(_Label.pivot)
            {
                case UIWidget.Pivot.Left:
                case UIWidget.Pivot.Right:
                    _Label.pivot = UIWidget.Pivot.Left;
                    break;
                case UIWidget.Pivot.TopLeft:
                case UIWidget.Pivot.TopRight:
                    _Label.pivot = UIWidget.Pivot.TopLeft;
                    break;
                default:
                    break;
            }
        }

        if(text_ui == null)
            LoadTexUI(true);

        if(-1 < idx && idx < mission_text.Count)
        {
            var lang = PrefsMgr._Language;

            switch(lang)
            {
                case PrefsMgr.Language.Korean: return mission_text[idx].MissStory_Korean;
                case PrefsMgr.Language.English: return mission_text[idx].MissStory_English;
                case PrefsMgr.Language.Spanish: return mission_text[idx].MissStory_Spanish;
                case PrefsMgr.Language.Portuguese: return mission_text[idx].MissStory_Portuguese;
                case PrefsMgr.Language.Russian: return mission_text[idx].MissStory_Russian;
                case PrefsMgr.Language.French: return mission_text[idx].MissStory_French;
                case PrefsMgr.Language.German: return mission_text[idx].MissStory_German;
                case PrefsMgr.Language.Italian: return mission_text[idx].MissStory_Italian;
                case PrefsMgr.Language.Turkish: return mission_text[idx].MissStory_Turkish;
                case PrefsMgr.Language.Indonesian: return mission_text[idx].MissStory_Taiwanese;
                case PrefsMgr.Language.Japanese:  return mission_text[idx].MissStory_Japanese;
                case PrefsMgr.Language.Thai:  return mission_text[idx].MissStory_Temp;
                case PrefsMgr.Language.Chinese: return mission_text[idx].MissStory_Chinese;
                case PrefsMgr.Language.Vietnamese: return mission_text[idx].MissStory_Vietnamese;
                case PrefsMgr.Language.Hindi: return mission_text[idx].MissStory_Hindi;
            }
        }

        return string.Empty;
    }
    //---------------------------------------------------------------------------------------------------
    public static string MissionText_MissDesc(int idx)
    {
        // Same range check and language selection as MissionText_MissOrder, but it takes no label,
        // so no pivot changes.
        if(text_ui == null)
            LoadTexUI(true);

        if(-1 < idx && idx < mission_text.Count)
        {
            var lang = PrefsMgr._Language;

            switch(lang)
            {
                case PrefsMgr.Language.Korean: return mission_text[idx].MissDesc_Korean;
                case PrefsMgr.Language.English: return mission_text[idx].MissDesc_English;
                case PrefsMgr.Language.Spanish: return mission_text[idx].MissDesc_Spanish;
                case PrefsMgr.Language.Portuguese: return mission_text[idx].MissDesc_Portuguese;
                case PrefsMgr.Language.Russian: return mission_text[idx].MissDesc_Russian;
                case PrefsMgr.Language.French: return mission_text[idx].MissDesc_French;
                case PrefsMgr.Language.German: return mission_text[idx].MissDesc_German;
                case PrefsMgr.Language.Italian: return mission_text[idx].MissDesc_Italian;
                case PrefsMgr.Language.Turkish: return mission_text[idx].MissDesc_Turkish;
                case PrefsMgr.Language.Indonesian: return mission_text[idx].MissDesc_Taiwanese;
                case PrefsMgr.Language.Japanese:  return mission_text[idx].MissDesc_Japanese;
                case PrefsMgr.Language.Thai:  return mission_text[idx].MissDesc_Temp;
                case PrefsMgr.Language.Chinese: return mission_text[idx].MissDesc_Chinese;
                case PrefsMgr.Language.Vietnamese: return mission_text[idx].MissDesc_Vietnamese;
                case PrefsMgr.Language.Hindi: return mission_text[idx].MissDesc_Hindi;
            }
        }

        return string.Empty;
    }
    //---------------------------------------------------------------------------------------------------
    public static string MissionText_MissClear1(int idx)
    {
        // Returns the first of the five clear-condition texts. Out-of-range positions and unlisted
        // languages give an empty string.
        if(text_ui == null)
            LoadTexUI(true);

        if(-1 < idx && idx < mission_text.Count)
        {
            var lang = PrefsMgr._Language;

            switch(lang)
            {
                case PrefsMgr.Language.Korean: return mission_text[idx].MissClear1_Korean;
                case PrefsMgr.Language.English: return mission_text[idx].MissClear1_English;
                case PrefsMgr.Language.Spanish: return mission_text[idx].MissClear1_Spanish;
                case PrefsMgr.Language.Portuguese: return mission_text[idx].MissClear1_Portuguese;
                case PrefsMgr.Language.Russian: return mission_text[idx].MissClear1_Russian;
                case PrefsMgr.Language.French: return mission_text[idx].MissClear1_French;
                case PrefsMgr.Language.German: return mission_text[idx].MissClear1_German;
                case PrefsMgr.Language.Italian: return mission_text[idx].MissClear1_Italian;
                case PrefsMgr.Language.Turkish: return mission_text[idx].MissClear1_Turkish;
                case PrefsMgr.Language.Indonesian: return mission_text[idx].MissClear1_Taiwanese;
                case PrefsMgr.Language.Japanese:  return mission_text[idx].MissClear1_Japanese;
                case PrefsMgr.Language.Thai:  return mission_text[idx].MissClear1_Temp;
                case PrefsMgr.Language.Chinese: return mission_text[idx].MissClear1_Chinese;
                case PrefsMgr.Language.Vietnamese: return mission_text[idx].MissClear1_Vietnamese;
                case PrefsMgr.Language.Hindi: return mission_text[idx].MissClear1_Hindi;
            }
        }

        return string.Empty;
    }
    //---------------------------------------------------------------------------------------------------
    public static string MissionText_MissClear2(int idx)
    {
        // Second clear-condition text, with the same range check and language mapping as
        // MissionText_MissClear1.
        if(text_ui == null)
            LoadTexUI(true);

        if(-1 < idx && idx < mission_text.Count)
        {
            var lang = PrefsMgr._Language;

            switch(lang)
            {
                case PrefsMgr.Language.Korean: return mission_text[idx].MissClear2_Korean;
                case PrefsMgr.Language.English: return mission_text[idx].MissClear2_English;
                case PrefsMgr.Language.Spanish: return mission_text[idx].MissClear2_Spanish;
                case PrefsMgr.Language.Portuguese: return mission_text[idx].MissClear2_Portuguese;
                case PrefsMgr.Language.Russian: return mission_text[idx].MissClear2_Russian;
                case PrefsMgr.Language.French: return mission_text[idx].MissClear2_French;
                case PrefsMgr.Language.German: return mission_text[idx].MissClear2_German;
                case PrefsMgr.Language.Italian: return mission_text[idx].MissClear2_Italian;
                case PrefsMgr.Language.Turkish: return mission_text[idx].MissClear2_Turkish;
                case PrefsMgr.Language.Indonesian: return mission_text[idx].MissClear2_Taiwanese;
                case PrefsMgr.Language.Japanese:  return mission_text[idx].MissClear2_Japanese;
                case PrefsMgr.Language.Thai:  return mission_text[idx].MissClear2_Temp;
                case PrefsMgr.Language.Chinese: return mission_text[idx].MissClear2_Chinese;
                case PrefsMgr.Language.Vietnamese: return mission_text[idx].MissClear2_Vietnamese;
                case PrefsMgr.Language.Hindi: return mission_text[idx].MissClear2_Hindi;
            }
        }

        return string.Empty;
    }
    //---------------------------------------------------------------------------------------------------
    public static string MissionText_MissClear3(int idx)
    {
        // Third clear-condition text. Out-of-range idx gives an empty string.
        if(text_ui == null)
            LoadTexUI(true);

        if(-1 < idx && idx < mission_text.Count)
        {
            var lang = PrefsMgr._Language;

            switch(lang)
            {
                case PrefsMgr.Language.Korean: return mission_text[idx].MissClear3_Korean;
                case PrefsMgr.Language.English: return mission_text[idx].MissClear3_English;
                case PrefsMgr.Language.Spanish: return mission_text[idx].MissClear3_Spanish;
                case PrefsMgr.Language.Portuguese: return mission_text[idx].MissClear3_Portuguese;
                case PrefsMgr.Language.Russian: return mission_text[idx].MissClear3_Russian;
                case PrefsMgr.Language.French: return mission_text[idx].MissClear3_French;
                case PrefsMgr.Language.German: return mission_text[idx].MissClear3_German;
                case PrefsMgr.Language.Italian: return mission_text[idx].MissClear3_Italian;
                case PrefsMgr.Language.Turkish: return mission_text[idx].MissClear3_Turkish;
                case PrefsMgr.Language.Indonesian: return mission_text[idx].MissClear3_Taiwanese;
                case PrefsMgr.Language.Japanese:  return mission_text[idx].MissClear3_Japanese;
                case PrefsMgr.Language.Thai:  return mission_text[idx].MissClear3_Temp;
                case PrefsMgr.Language.Chinese: return mission_text[idx].MissClear3_Chinese;
                case PrefsMgr.Language.Vietnamese: return mission_text[idx].MissClear3_Vietnamese;
                case PrefsMgr.Language.Hindi: return mission_text[idx].MissClear3_Hindi;
            }
        }

        return string.Empty;
    }
    //---------------------------------------------------------------------------------------------------
    public static string MissionText_MissClear4(int idx)
    {
        // Fourth clear-condition text. Out-of-range idx gives an empty string.
        if(text_ui == null)
            LoadTexUI(true);

        if(-1 < idx && idx < mission_text.Count)
        {
            var lang = PrefsMgr._Language;

            switch(lang)
            {
                case PrefsMgr.Language.Korean: return mission_text[idx].MissClear4_Korean;
                case PrefsMgr.Language.English: return mission_text[idx].MissClear4_English;
                case PrefsMgr.Language.Spanish: return mission_text[idx].MissClear4_Spanish;
                case PrefsMgr.Language.Portuguese: return mission_text[idx].MissClear4_Portuguese;
                case PrefsMgr.Language.Russian: return mission_text[idx].MissClear4_Russian;
                case PrefsMgr.Language.French: return mission_text[idx].MissClear4_French;
                case PrefsMgr.Language.German: return mission_text[idx].MissClear4_German;
                case PrefsMgr.Language.Italian: return mission_text[idx].MissClear4_Italian;
                case PrefsMgr.Language.Turkish: return mission_text[idx].MissClear4_Turkish;
                case PrefsMgr.Language.Indonesian: return mission_text[idx].MissClear4_Taiwanese;
                case PrefsMgr.Language.Japanese:  return mission_text[idx].MissClear4_Japanese;
                case PrefsMgr.Language.Thai:  return mission_text[idx].MissClear4_Temp;
                case PrefsMgr.Language.Chinese: return mission_text[idx].MissClear4_Chinese;
                case PrefsMgr.Language.Vietnamese: return mission_text[idx].MissClear4_Vietnamese;
                case PrefsMgr.Language.Hindi: return mission_text[idx].MissClear4_Hindi;
            }
        }

        return string.Empty;
    }
    //---------------------------------------------------------------------------------------------------
    public static string MissionText_MissClear5(int idx)
    {
        // Fifth clear-condition text. Out-of-range idx gives an empty string.
        if(text_ui == null)
            LoadTexUI(true);

        if(-1 < idx && idx < mission_text.Count)
        {
            var lang = PrefsMgr._Language;

            switch(lang)
            {
                case PrefsMgr.Language.Korean: return mission_text[idx].MissClear5_Korean;
                case PrefsMgr.Language.English: return mission_text[idx].MissClear5_English;
                case PrefsMgr.Language.Spanish: return mission_text[idx].MissClear5_Spanish;
                case PrefsMgr.Language.Portuguese: return mission_text[idx].MissClear5_Portuguese;
                case PrefsMgr.Language.Russian: return mission_text[idx].MissClear5_Russian;
                case PrefsMgr.Language.French: return mission_text[idx].MissClear5_French;
                case PrefsMgr.Language.German: return mission_text[idx].MissClear5_German;
                case PrefsMgr.Language.Italian: return mission_text[idx].MissClear5_Italian;
                case PrefsMgr.Language.Turkish: return mission_text[idx].MissClear5_Turkish;
                case PrefsMgr.Language.Indonesian: return mission_text[idx].MissClear5_Taiwanese;
                case PrefsMgr.Language.Japanese:  return mission_text[idx].MissClear5_Japanese;
                case PrefsMgr.Language.Thai:  return mission_text[idx].MissClear5_Temp;
                case PrefsMgr.Language.Chinese: return mission_text[idx].MissClear5_Chinese;
                case PrefsMgr.Language.Vietnamese: return mission_text[idx].MissClear5_Vietnamese;
                case PrefsMgr.Language.Hindi: return mission_text[idx].MissClear5_Hindi;
            }
        }

        return string.Empty;
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadItem(bool _Crypt)
    {
        // Same pattern, for Item_Info: Index, ItemType and imageName, then a name/description pair
        // for each of 15 languages, 33 columns per line.
        if(item_info.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : item_info is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/Item_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    Item_Info data = new Item_Info();

                    data.Index = int.Parse(token[j++]);
                    data.ItemType = short.Parse(token[j++]);
                    data.imageName = token[j++];
                    data.ItemName_Korean = token[j++];
                    data.ItemDesc_Korean = token[j++];
                    data.ItemName_English = token[j++];
                    data.ItemDesc_English = token[j++];
                    data.ItemName_Spanish = token[j++];
                    data.ItemDesc_Spanish = token[j++];
                    data.ItemName_Portuguese = token[j++];
                    data.ItemDesc_Portuguese = token[j++];
                    data.ItemName_Russian = token[j++];
                    data.ItemDesc_Russian = token[j++];
                    data.ItemName_French = token[j++];
                    data.ItemDesc_French = token[j++];
                    data.ItemName_German = token[j++];
                    data.ItemDesc_German = token[j++];
                    data.ItemName_Italian = token[j++];
                    data.ItemDesc_Italian = token[j++];
                    data.ItemName_Turkish = token[j++];
                    data.ItemDesc_Turkish = token[j++];
                    data.ItemName_Taiwanese = token[j++];
                    data.ItemDesc_Taiwanese = token[j++];
                    data.ItemName_Japanese = token[j++];
                    data.ItemDesc_Japanese = token[j++];
                    data.ItemName_Temp = token[j++];
                    data.ItemDesc_Temp = token[j++];
                    data.ItemName_Chinese = token[j++];
                    data.ItemDesc_Chinese = token[j++];
                    data.ItemName_Vietnamese = token[j++];
                    data.ItemDesc_Vietnamese = token[j++];
                    data.ItemName_Hindi = token[j++];
                    data.ItemDesc_Hindi = token[j++];

                    item_info.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static string Item_Info_Name(UILabel _Label, int idx)
    {
        // Moves Right and TopRight pivots to Left and TopLeft, like the mission text getters. It
        // then reads item_info[idx] with no range check, so an idx outside 0 to Count-1 throws
        // ArgumentOutOfRangeException instead of returning an empty string.
        if(_Label != null)
        {
            switch(_Label.pivot)
            {
                case UIWidget.Pivot.Left:
                case UIWidget.Pivot.Right:
                    _Label.pivot = UIWidget.Pivot.Left;
                    break;
                case UIWidget.Pivot.TopLeft:
                case UIWidget.Pivot.TopRight:
                    _Label.pivot = UIWidget.Pivot.TopLeft;
                    break;
                default:
                    break;
            }
        }

        var lang = PrefsMgr._Language;

        switch(lang)
        {
            case PrefsMgr.Language.Korean: return item_info[idx].ItemName_Korean;
            case PrefsMgr.Language.English: return item_info[idx].ItemName_English;
            case PrefsMgr.Language.Spanish: return item_info[idx].ItemName_Spanish;
            case PrefsMgr.Language.Portuguese: return item_info[idx].ItemName_Portuguese;
            case PrefsMgr.Language.Russian: return item_info[idx].ItemName_Russian;
            case PrefsMgr.Language.French: return item_info[idx].ItemName_French;
            case PrefsMgr.Language.German: return item_info[idx].ItemName_German;
            case PrefsMgr.Language.Italian: return item_info[idx].ItemName_Italian;
            case PrefsMgr.Language.Turkish: return item_info[idx].ItemName_Turkish;
            case PrefsMgr.Language.Indonesian: return item_info[idx].ItemName_Taiwanese;
            case PrefsMgr.Language.Japanese:  return item_info[idx].ItemName_Japanese;
            case PrefsMgr.Language.Thai:  return item_info[idx].ItemName_Temp;
            case PrefsMgr.Language.Chinese: return item_info[idx].ItemName_Chinese;
            case PrefsMgr.Language.Vietnamese: return item_info[idx].ItemName_Vietnamese;
            case PrefsMgr.Language.Hindi: return item_info[idx].ItemName_Hindi;
            default: return string.Empty;
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static string Item_Info_Desc(UILabel _Label, int idx)
    {
        // Same as Item_Info_Name but returns the description field, with the same pivot change and
        // no range check.
        if(_Label != null)
        {
            switch(_Label.pivot)
            {
                case UIWidget.Pivot.Left:
                case UIWidget.Pivot.Right:
                    _Label.pivot = UIWidget.Pivot.Left;
                    break;
                case UIWidget.Pivot.TopLeft:
                case UIWidget.Pivot.TopRight:
                    _Label.pivot = UIWidget.Pivot.TopLeft;
                    break;
                default:
                    break;
            }
        }

        var lang = PrefsMgr._Language;

        switch(lang)
        {
            case PrefsMgr.Language.Korean: return item_info[idx].ItemDesc_Korean;
            case PrefsMgr.Language.English: return item_info[idx].ItemDesc_English;
            case PrefsMgr.Language.Spanish: return item_info[idx].ItemDesc_Spanish;
            case PrefsMgr.Language.Portuguese: return item_info[idx].ItemDesc_Portuguese;
            case PrefsMgr.Language.Russian: return item_info[idx].ItemDesc_Russian;
            case PrefsMgr.Language.French: return item_info[idx].ItemDesc_French;
            case PrefsMgr.Language.German: return item_info[idx].ItemDesc_German;
            case PrefsMgr.Language.Italian: return item_info[idx].ItemDesc_Italian;
            case PrefsMgr.Language.Turkish: return item_info[idx].ItemDesc_Turkish;
            case PrefsMgr.Language.Indonesian: return item_info[idx].ItemDesc_Taiwanese;
            case PrefsMgr.Language.Japanese:  return item_info[idx].ItemDesc_Japanese;
            case PrefsMgr.Language.Thai:  return item_info[idx].ItemDesc_Temp;
            case PrefsMgr.Language.Chinese: return item_info[idx].ItemDesc_Chinese;
            case PrefsMgr.Language.Vietnamese: return item_info[idx].ItemDesc_Vietnamese;
            case PrefsMgr.Language.Hindi: return item_info[idx].ItemDesc_Hindi;
            default: return string.Empty;
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadItemConsumable(bool _Crypt)
    {
        // Same pattern. Twelve leading columns, then 30 name and description columns: 42 per line.
        if(item_consumable.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : item_consumable is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/Item_Consumable_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    Item_Consumable data = new Item_Consumable();

                    data.Index = int.Parse(token[j++]);
                    data.ShopType = short.Parse(token[j++]);
                    data.ItemType = short.Parse(token[j++]);
                    data.RecoveryRate = short.Parse(token[j++]);
                    data.ServiceTime = int.Parse(token[j++]);
                    data.Gold = int.Parse(token[j++]);
                    data.Mmoney = int.Parse(token[j++]);
                    data.BP = int.Parse(token[j++]);
                    data.PriceGold = int.Parse(token[j++]);
                    data.PriceM = int.Parse(token[j++]);
                    // PriceUSD is kept as text, so any number format in the cell is left as
                    // written.
                    data.PriceUSD = token[j++];
                    data.EffectIndex = int.Parse(token[j++]);
                    data.ItemName_Korean = token[j++];
                    data.ItemDesc_Korean = token[j++];
                    data.ItemName_English = token[j++];
                    data.ItemDesc_English = token[j++];
                    data.ItemName_Spanish = token[j++];
                    data.ItemDesc_Spanish = token[j++];
                    data.ItemName_Portuguese = token[j++];
                    data.ItemDesc_Portuguese = token[j++];
                    data.ItemName_Russian = token[j++];
                    data.ItemDesc_Russian = token[j++];
                    data.ItemName_French = token[j++];
                    data.ItemDesc_French = token[j++];
                    data.ItemName_German = token[j++];
                    data.ItemDesc_German = token[j++];
                    data.ItemName_Italian = token[j++];
                    data.ItemDesc_Italian = token[j++];
                    data.ItemName_Turkish = token[j++];
                    data.ItemDesc_Turkish = token[j++];
                    data.ItemName_Taiwanese = token[j++];
                    data.ItemDesc_Taiwanese = token[j++];
                    data.ItemName_Japanese = token[j++];
                    data.ItemDesc_Japanese = token[j++];
                    data.ItemName_Temp = token[j++];
                    data.ItemDesc_Temp = token[j++];
                    data.ItemName_Chinese = token[j++];
                    data.ItemDesc_Chinese = token[j++];
                    data.ItemName_Vietnamese = token[j++];
                    data.ItemDesc_Vietnamese = token[j++];
                    data.ItemName_Hindi = token[j++];
                    data.ItemDesc_Hindi = token[j++];

                    item_consumable.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static string Item_Consumable_Name(int idx)
    {
        // Takes no label and does no range check. idx is a list position, not the Index column.
        var lang = PrefsMgr._Language;

        switch(lang)
        {
            case PrefsMgr.Language.Korean: return item_consumable[idx].ItemName_Korean;
            case PrefsMgr.Language.English: return item_consumable[idx].ItemName_English;
            case PrefsMgr.Language.Spanish: return item_consumable[idx].ItemName_Spanish;
            case PrefsMgr.Language.Portuguese: return item_consumable[idx].ItemName_Portuguese;
            case PrefsMgr.Language.Russian: return item_consumable[idx].ItemName_Russian;
            case PrefsMgr.Language.French: return item_consumable[idx].ItemName_French;
            case PrefsMgr.Language.German: return item_consumable[idx].ItemName_German;
            case PrefsMgr.Language.Italian: return item_consumable[idx].ItemName_Italian;
            case PrefsMgr.Language.Turkish: return item_consumable[idx].ItemName_Turkish;
            case PrefsMgr.Language.Indonesian: return item_consumable[idx].ItemName_Taiwanese;
            case PrefsMgr.Language.Japanese:  return item_consumable[idx].ItemName_Japanese;
            case PrefsMgr.Language.Thai:  return item_consumable[idx].ItemName_Temp;
            case PrefsMgr.Language.Chinese: return item_consumable[idx].ItemName_Chinese;
            case PrefsMgr.Language.Vietnamese: return item_consumable[idx].ItemName_Vietnamese;
            case PrefsMgr.Language.Hindi: return item_consumable[idx].ItemName_Hindi;
            default: return string.Empty;
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static string Item_Consumable_Desc(int idx)
    {
        // Description counterpart of Item_Consumable_Name, with the same language mapping and no
        // range check.
        var lang = PrefsMgr._Language;

        switch(lang)
        {
            case PrefsMgr.Language.Korean: return item_consumable[idx].ItemDesc_Korean;
            case PrefsMgr.Language.English: return item_consumable[idx].ItemDesc_English;
            case PrefsMgr.Language.Spanish: return item_consumable[idx].ItemDesc_Spanish;
            case PrefsMgr.Language.Portuguese: return item_consumable[idx].ItemDesc_Portuguese;
            case PrefsMgr.Language.Russian: return item_consumable[idx].ItemDesc_Russian;
            case PrefsMgr.Language.French: return item_consumable[idx].ItemDesc_French;
            case PrefsMgr.Language.German: return item_consumable[idx].ItemDesc_German;
            case PrefsMgr.Language.Italian: return item_consumable[idx].ItemDesc_Italian;
            case PrefsMgr.Language.Turkish: return item_consumable[idx].ItemDesc_Turkish;
            case PrefsMgr.Language.Indonesian: return item_consumable[idx].ItemDesc_Taiwanese;
            case PrefsMgr.Language.Japanese:  return item_consumable[idx].ItemDesc_Japanese;
            case PrefsMgr.Language.Thai:  return item_consumable[idx].ItemDesc_Temp;
            case PrefsMgr.Language.Chinese: return item_consumable[idx].ItemDesc_Chinese;
            case PrefsMgr.Language.Vietnamese: return item_consumable[idx].ItemDesc_Vietnamese;
            case PrefsMgr.Language.Hindi: return item_consumable[idx].ItemDesc_Hindi;
            default: return string.Empty;
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadItemDrop(bool _Crypt)
    {
        // Reads two columns per line. Extra columns in the file are ignored because parsing stops
        // after Used.
        if(itemDrop.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : ItemDrop is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/ItemDrop_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    ItemDrop data = new ItemDrop();

                    data.Index = int.Parse(token[j++]);
                    data.Used = short.Parse(token[j++]);

                    itemDrop.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadItemDropBox(bool _Crypt)
    {
        // Reads Index and keeps the second column as unparsed text, so only a bad Index can fail a
        // line.
        if(itemDropBox.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : ItemDropBox is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/ItemDropBox_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    ItemDropBox data = new ItemDropBox();

                    data.Index = int.Parse(token[j++]);
                    // Copied as text with no splitting, even if the cell holds several values.
                    data._ItemDropRate_Index = token[j++];

                    itemDropBox.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadItemDropRate(bool _Crypt)
    {
        // Reads three columns per line. Rate must fit a short.
        if(itemDropRate.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : ItemDropRate is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/ItemDropRate_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    ItemDropRate data = new ItemDropRate();

                    data.Index = int.Parse(token[j++]);
                    data.Item = int.Parse(token[j++]);
                    data.Rate = short.Parse(token[j++]);

                    itemDropRate.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadMapSpot(bool _Crypt)
    {
        // Only the first column is read, so each row records just an Index.
        if(map_spot.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : map_spot is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/Map_Spot_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    Map_Spot data = new Map_Spot();

                    data.Index = int.Parse(token[j++]);

                    map_spot.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadWolrdCode(bool _Crypt)
    {
        // Reads code and name as text with no numeric parsing, so only a line with fewer than two
        // columns can fail.
        if(wolrdCode.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : WolrdCode is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/zWolrdCode", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    WolrdCode data = new WolrdCode();

                    data.code = token[j++];
                    data.name = token[j++];

                    wolrdCode.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadTexUI(bool _Crypt)
    {
        // Same pattern. Sixteen columns per line: Index, then one string per language in the field
        // order of Text_UI.
        if(text_ui.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : Text_UI is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/zText_UI", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    Text_UI data = new Text_UI();

                    data.Index = int.Parse(token[j++]);
                    data.Korean = token[j++];
                    data.English = token[j++];
                    data.Spanish = token[j++];
                    data.Portuguese = token[j++];
                    data.Russian = token[j++];
                    data.French = token[j++];
                    data.German = token[j++];
                    data.Italian = token[j++];
                    data.Turkish = token[j++];
                    data.Taiwanese = token[j++];
                    data.Japanese = token[j++];
                    data.Temp = token[j++];
                    data.Chinese = token[j++];
                    data.Vietnamese = token[j++];
                    data.Hindi = token[j++];

                    text_ui.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static string Text_UIGetText(UILabel _Label, int idx)
    {
        // Only Left and Right pivots are handled here, with Right becoming Left. TopRight is left
        // as it is, unlike in the mission text getters.
        if (_Label != null)
        {
            switch (_Label.pivot)
            {
                case UIWidget.Pivot.Left:
                case UIWidget.Pivot.Right:
                    _Label.pivot = UIWidget.Pivot.Left;
                    break;
                default:
                    break;
            }
        }

        if(text_ui == null)
            LoadTexUI(true);

        // Only the upper bound is checked: an idx at or above Count gives an empty string. A
        // negative idx reaches the list indexer and throws ArgumentOutOfRangeException.
        if(text_ui.Count <= idx)
        {
            return string.Empty;
        }

        var lang = PrefsMgr._Language;

        switch(lang)
        {
            case PrefsMgr.Language.Korean: return text_ui[idx].Korean;
            case PrefsMgr.Language.English: return text_ui[idx].English;
            case PrefsMgr.Language.Spanish: return text_ui[idx].Spanish;
            case PrefsMgr.Language.Portuguese: return text_ui[idx].Portuguese;
            case PrefsMgr.Language.Russian: return text_ui[idx].Russian;
            case PrefsMgr.Language.French: return text_ui[idx].French;
            case PrefsMgr.Language.German: return text_ui[idx].German;
            case PrefsMgr.Language.Italian: return text_ui[idx].Italian;
            case PrefsMgr.Language.Turkish: return text_ui[idx].Turkish;
            case PrefsMgr.Language.Indonesian: return text_ui[idx].Taiwanese;
            case PrefsMgr.Language.Japanese:  return text_ui[idx].Japanese;
            case PrefsMgr.Language.Thai: return text_ui[idx].Temp;
            case PrefsMgr.Language.Chinese: return text_ui[idx].Chinese;
            case PrefsMgr.Language.Vietnamese: return text_ui[idx].Vietnamese;
            case PrefsMgr.Language.Hindi: return text_ui[idx].Hindi;
            default: return string.Empty;
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadTexMessage(bool _Crypt)
    {
        // Same pattern. RType is the second column, followed by the 15 language strings.
        if(text_message.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : text_message is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/zText_Message", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    Text_Message data = new Text_Message();

                    data.Index = int.Parse(token[j++]);
                    data.RType = short.Parse(token[j++]);
                    data.Korean = token[j++];
                    data.English = token[j++];
                    data.Spanish = token[j++];
                    data.Portuguese = token[j++];
                    data.Russian = token[j++];
                    data.French = token[j++];
                    data.German = token[j++];
                    data.Italian = token[j++];
                    data.Turkish = token[j++];
                    data.Taiwanese = token[j++];
                    data.Japanese = token[j++];
                    data.Temp = token[j++];
                    data.Chinese = token[j++];
                    data.Vietnamese = token[j++];
                    data.Hindi = token[j++];

                    text_message.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static string Text_MessageGetText(int idx)
    {
        if(text_message == null)
            LoadTexMessage(true);

        // Both ends are checked, so -1 or Count each give an empty string rather than an
        // exception.
        if(text_message.Count <= idx || -1 >= idx)
        {
            return string.Empty;
        }

        var lang = PrefsMgr._Language;

        switch(lang)
        {
            case PrefsMgr.Language.Korean: return text_message[idx].Korean;
            case PrefsMgr.Language.English: return text_message[idx].English;
            case PrefsMgr.Language.Spanish: return text_message[idx].Spanish;
            case PrefsMgr.Language.Portuguese: return text_message[idx].Portuguese;
            case PrefsMgr.Language.Russian: return text_message[idx].Russian;
            case PrefsMgr.Language.French: return text_message[idx].French;
            case PrefsMgr.Language.German: return text_message[idx].German;
            case PrefsMgr.Language.Italian: return text_message[idx].Italian;
            case PrefsMgr.Language.Turkish: return text_message[idx].Turkish;
            case PrefsMgr.Language.Indonesian: return text_message[idx].Taiwanese;
            case PrefsMgr.Language.Japanese:  return text_message[idx].Japanese;
            case PrefsMgr.Language.Thai:  return text_message[idx].Temp;
            case PrefsMgr.Language.Chinese: return text_message[idx].Chinese;
            case PrefsMgr.Language.Vietnamese: return text_message[idx].Vietnamese;
            case PrefsMgr.Language.Hindi: return text_message[idx].Hindi;
            default: return string.Empty;
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadShopExchange(bool _Crypt)
    {
        // Six columns in field order. USD and Icon stay as text.
        if(shop_exchange.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : Shop_Exchange is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/Shop_Exchange_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    Shop_Exchange data = new Shop_Exchange();

                    data.Index = int.Parse(token[j++]);
                    data.MoneyType = short.Parse(token[j++]);
                    data.ItemIndex = int.Parse(token[j++]);
                    data.USD = token[j++];
                    data.Price_Gold = int.Parse(token[j++]);
                    data.Icon = token[j++];

                    shop_exchange.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadShopFighter(bool _Crypt)
    {
        // Same pattern. Each row is added to shop_fighter and, depending on Group, to one of the
        // two filtered lists.
        if(shop_fighter.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : Shop_Fighter is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/Shop_Fighter_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    Shop_Fighter data = new Shop_Fighter();

                    data.Index = int.Parse(token[j++]);
                    data.Group = short.Parse(token[j++]);
                    data.FighterIndex = int.Parse(token[j++]);
                    data.Price_Gold = int.Parse(token[j++]);
                    data.Price_M = int.Parse(token[j++]);
                    data.EnableCondition = int.Parse(token[j++]);
                    data.Icon = token[j++];

                    shop_fighter.Add (data);

                    // A Group of 1 joins shop_fighter_a and 2 joins shop_fighter_c. Other groups
                    // appear only in shop_fighter.
                    switch(data.Group)
                    {
                        case 1:
                            shop_fighter_a.Add(data);
                            break;
                        case 2:
                            shop_fighter_c.Add(data);
                            break;
                    }
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static int GetStoreFighterIndex(int _Num)
    {
        // Maps a position in the list for the user's group to the position of the row with the
        // same FighterIndex in shop_fighter. Example: with userGroup 2 and _Num 1, if
        // shop_fighter_c[1].FighterIndex is 7 and the first row with FighterIndex 7 is at position
        // 4 of shop_fighter, the result is 4.
        int airIdx = 0;

        // For a userGroup other than 1 or 2, airIdx stays 0 and the search looks for FighterIndex
        // 0.
        switch(Constant.Instance.userGroup)
        {
            case 1:
                airIdx = shop_fighter_a[_Num].FighterIndex;
                break;
            case 2:
                airIdx = shop_fighter_c[_Num].FighterIndex;
                break;
        }

        // Returns the first matching position, so a FighterIndex that appears twice in
        // shop_fighter always resolves to its earlier row.
        for(int i = 0; i < TableMgr.shop_fighter.Count; ++i)
        {
            if(TableMgr.shop_fighter[i].FighterIndex == airIdx)
            {
                return i;
            }
        }

        // 0 is also returned when no row matches, so a result of 0 does not show that a match was
        // found.
        return 0;
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadShopBattleZone(bool _Crypt)
    {
        // Four columns per line; ItemIndex is parsed as a short.
        if(shop_battleZone.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : LoadShopBattleZone is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/Shop_BattleZone", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    Shop_BattleZone data = new Shop_BattleZone();

                    data.Index = int.Parse(token[j++]);
                    data.ItemIndex = short.Parse(token[j++]);
                    data.Price_Gold = int.Parse(token[j++]);
                    data.Price_M = int.Parse(token[j++]);

                    shop_battleZone.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadMissionReward(bool _Crypt)
    {
        // Same pattern, for epMissionReward_Info. Besides filling missionReward_Info, it records
        // each row's Index under its group in missionRewardGroup.
        if(missionReward_Info.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : MissionReward is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/epMissionReward_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if (a_line == null)
                    break;

                if (_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = { "," };
                string[] token = a_line.Split(seperators, System.StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if (i != 0 && token.Length > 0)
                {
                    MissionReward_Info data = new MissionReward_Info();

                    data.Index = int.Parse(token[j++]);
                    data.group = short.Parse(token[j++]);
                    // Skips the third column, which has no field. Removing this line would shift
                    // the retry and reward values by one column.
                    ++j;
                    data.retry_consume_type = int.Parse(token[j++]);
                    data.retry_consume_value = short.Parse(token[j++]);

                    // Reads ITEM_COUNT pairs, each an int type followed by a text value. With 3
                    // pairs a line needs 5 + 6 = 11 columns.
                    for (int q = 0; q < MissionReward_Info.ITEM_COUNT; ++q)
                    {
                        data.reward_types[q] = int.Parse(token[j++]);
                        data.reward_vaules[q] = token[j++];
                    }

                    // 그룹으로 리스트 얻기위한 사전 구축
                    if (!missionRewardGroup.ContainsKey(data.group))
                        missionRewardGroup.Add(data.group, new List<int>());
                    // Duplicate Index values within a group are both kept. The list holds Index
                    // values, not positions in missionReward_Info.
                    missionRewardGroup[data.group].Add(data.Index);

                    missionReward_Info.Add(data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadResearchTab(bool _Crypt)
    {
        // Must run before LoadResearchType and LoadResearchInstitute, because they index the link
        // arrays this method builds at its end.
        if(researchTab.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : ResearchTab_Info is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/ResearchTab_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    ResearchTab data = new ResearchTab();

                    data.Index = short.Parse(token[j++]);
                    data.IconName = token[j++];

                    researchTab.Add (data);
                }
                ++i;
            }

            // One link slot per tab row. A tab's slot is addressed by its position, so TabType
            // values in the other research tables must be 0-based positions.
            researchTabTypeLink = new List<short>[researchTab.Count];
            researchTabGradeLink = new Dictionary<short, List<short>>[researchTab.Count];

            for(int q = 0; q < researchTab.Count; ++q)
            {
                researchTabTypeLink[q] = new List<short>();
                // Each grade dictionary starts with capacity 2 and grows as LoadResearchInstitute
                // adds grades.
                researchTabGradeLink[q] = new Dictionary<short, List<short>>(2);
            }

            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadResearchType(bool _Crypt)
    {
        // Uses researchTabTypeLink from LoadResearchTab. If LoadResearchTab has not run, that
        // array is null and the first data line throws NullReferenceException.
        if(researchType.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : ResearchType_Info is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/ResearchType_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    ResearchType data = new ResearchType();

                    data.Index = short.Parse(token[j++]);
                    data.TabType = short.Parse(token[j++]);
                    data.IconName = token[j++];
                    data.Text = token[j++];

                    // Records this type's Index under its tab. A TabType at or beyond the tab
                    // count throws IndexOutOfRangeException.
                    researchTabTypeLink[data.TabType].Add(data.Index);

                    researchType.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadResearchInstitute(bool _Crypt)
    {
        // Needs researchType and researchTabGradeLink filled first, because each row's tab is
        // found through researchType[UPType].
        if(researchInstitute_Info.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : ResearchInstitute_Info is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/ResearchInstitute_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    ResearchInstitute_Info data = new ResearchInstitute_Info();

                    data.Index = short.Parse(token[j++]);
                    data.UPType = short.Parse(token[j++]);
                    data.Grade = short.Parse(token[j++]);
                    data.UPValue = short.Parse(token[j++]);
                    data.PriceType1 = int.Parse(token[j++]);
                    data.PriceValue1 = int.Parse(token[j++]);
                    data.UPPriceValue1 = int.Parse(token[j++]);
                    data.LimitPriceValue1 = int.Parse(token[j++]);
                    data.PriceType2 = int.Parse(token[j++]);
                    data.PriceValue2 = int.Parse(token[j++]);
                    data.UPPriceValue2 = int.Parse(token[j++]);
                    data.LimitPriceValue2 = int.Parse(token[j++]);

                    // UPType is used as a list position in researchType, so research types must be
                    // listed from 0 with no gaps for this to find the right tab.
                    int tabType = researchType[data.UPType].TabType;

                    if(!researchTabGradeLink[tabType].ContainsKey(data.Grade))
                    {
                        researchTabGradeLink[tabType].Add(data.Grade, new List<short>());
                    }

                    // Index is recorded rather than the list position. GetResearchInstituteData
                    // later uses it as a position in researchInstitute_Info, so Index values must
                    // match their row order from 0.
                    researchTabGradeLink[tabType][data.Grade].Add(data.Index);

                    researchInstitute_Info.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static int GetResearchTabType(short type)
    {
        // type is a position in researchType, matching an eRESEARCH_TYPE value. A type past the
        // end throws ArgumentOutOfRangeException.
        return researchType[type].TabType;
    }
    //---------------------------------------------------------------------------------------------------
    public static int GetResearchInstituteCount(int idx, TableMgr.eRESEARCH_TYPE type)
    {
        // Flattens fighter and research type into one index with Constant.MAX_LAB_TYPE entries per
        // fighter. For example, fighter 2 and BULLET_LOAD (2) give 2 * MAX_LAB_TYPE + 2.
        short uptype = (short)type;
        int indexToArray = idx * Constant.MAX_LAB_TYPE + uptype;

        return Constant.Instance.UserGetUPInfoCnt(indexToArray);
    }
    //---------------------------------------------------------------------------------------------------
    public static int GetResearchInstituteData(int idx, TableMgr.eRESEARCH_TYPE type)
    {
        short uptype = (short)type;
        // Sums the research bonus for fighter position idx. Rows for the fighter's grade and the
        // type's tab whose UPType matches contribute UPValue times a count from UserGetUPInfo: the
        // first count when PriceType1 is 0, the second count otherwise.
        short grade = fighter[idx].Grade;
        int tabType = GetResearchTabType(uptype);
        int indexToArray = idx * Constant.MAX_LAB_TYPE + uptype;
        // Uses the same flat index as GetResearchInstituteCount. The returned array must have at
        // least two entries.
        int[] upDownCnt = Constant.Instance.UserGetUPInfo(indexToArray);
        int retVal1 = 0;
        int retVal2 = 0;

        // A grade with no institute rows in this tab logs an error and gives a bonus of 0.
        if(!researchTabGradeLink[tabType].ContainsKey(grade))
        {
            Debug.LogError(string.Format("GetResearchInstituteData : this grade({0}) is Empty.", grade));

            return 0;
        }

        var gradeLink = researchTabGradeLink[tabType][grade];

        for(int i = 0; i < gradeLink.Count; ++i)
        {
            var inst = researchInstitute_Info[gradeLink[i]];

            if(inst.UPType == uptype)
            {
                // A later matching row of the same price kind overwrites the earlier value rather
                // than adding to it. Example: a row with PriceType1 0, UPValue 5 and upDownCnt[0]
                // = 3 gives 15; a row with PriceType1 2, UPValue 10 and upDownCnt[1] = 1 gives 10;
                // the result is 25.
                if(inst.PriceType1 == 0)
                {
                    retVal1 = inst.UPValue * upDownCnt[0];
                }
                else
                {
                    retVal2 = inst.UPValue * upDownCnt[1];
                }
            }
        }

        return retVal1 + retVal2;
    }
    //---------------------------------------------------------------------------------------------------
    public static int[] GetResearchInstitutePrice(int idx, TableMgr.eRESEARCH_TYPE type, int rIdx)
    {
        // Each price grows linearly with this fighter's research count for the type and is capped
        // per slot. Example: PriceValue1 100, UPPriceValue1 50 and count 4 give 300. A
        // LimitPriceValue1 of 250 caps that at 250, while -1 leaves 300.
        int[] retVal = new int[2];
        int cnt = GetResearchInstituteCount(idx, type);

        retVal[0] = researchInstitute_Info[rIdx].PriceValue1 + cnt * researchInstitute_Info[rIdx].UPPriceValue1;

        if(researchInstitute_Info[rIdx].LimitPriceValue1 >= 0)
        {
            if(retVal[0] > researchInstitute_Info[rIdx].LimitPriceValue1)
            {
                retVal[0] = researchInstitute_Info[rIdx].LimitPriceValue1;
            }
        }

        // A negative PriceType2 marks the second price as unused, and retVal[1] stays 0.
        if(researchInstitute_Info[rIdx].PriceType2 >= 0)
        {
            retVal[1] = researchInstitute_Info[rIdx].PriceValue2 + cnt * researchInstitute_Info[rIdx].UPPriceValue2;

            if(researchInstitute_Info[rIdx].LimitPriceValue2 >= 0)
            {
                if(retVal[1] > researchInstitute_Info[rIdx].LimitPriceValue2)
                {
                    retVal[1] = researchInstitute_Info[rIdx].LimitPriceValue2;
                }
            }
        }

        return retVal;
    }
    //---------------------------------------------------------------------------------------------------
    public static float GetAirplaneData(int idx, TableMgr.eRESEARCH_TYPE type)
    {
        // Adds the research bonus to the fighter's base stat for the given type. SPEED uses
        // TopSpeedUI as its base, not TopSpeed.
        float retVal = GetResearchInstituteData(idx, type);

        switch(type)
        {
            case TableMgr.eRESEARCH_TYPE.HP:
                retVal += fighter[idx].HP;
                break;
            case TableMgr.eRESEARCH_TYPE.SPEED:
                retVal += fighter[idx].TopSpeedUI;
                break;
            case TableMgr.eRESEARCH_TYPE.BULLET_LOAD:
                retVal += fighter[idx].BulletLoad;
                break;
            case TableMgr.eRESEARCH_TYPE.BULLET_POWER:
                retVal += fighter[idx].BulletDPower;
                break;
            case TableMgr.eRESEARCH_TYPE.ROCKET_LOAD:
                retVal += fighter[idx].RocketLoad;
                break;
            case TableMgr.eRESEARCH_TYPE.ROCKET_POWER:
                retVal += fighter[idx].RocketDPower;
                break;
            case TableMgr.eRESEARCH_TYPE.ROCKET_RADIUS:
                retVal += fighter[idx].RocketDRadius;
                break;
            case TableMgr.eRESEARCH_TYPE.BOMB_LOAD:
                retVal += fighter[idx].BombLoad;
                break;
            case TableMgr.eRESEARCH_TYPE.BOMB_POWER:
                retVal += fighter[idx].BombDPower;
                break;
            case TableMgr.eRESEARCH_TYPE.BOMB_RADIUS:
                retVal += fighter[idx].BombDRadius;
                break;
            case TableMgr.eRESEARCH_TYPE.FIRE_LOAD:
                retVal += fighter[idx].FireLoad;
                break;
            case TableMgr.eRESEARCH_TYPE.FIRE_POWER:
                retVal += fighter[idx].FireDPower;
                break;
            case TableMgr.eRESEARCH_TYPE.FIRE_RATE:
                retVal += fighter[idx].FireRateOfFire;
                break;
            case TableMgr.eRESEARCH_TYPE.FIRE_RELOAD:
                // Reload time goes the other way: the bonus is divided by 10 and subtracted.
                // FireReloadTime 30 with a bonus of 20 gives 28.
                retVal = fighter[idx].FireReloadTime - retVal / 10.0f; // 레벨 1당 0.1더 하기 때문에
                break;
        }

        return retVal;
    }
    //---------------------------------------------------------------------------------------------------
    public static int GetMaxData(int idx, TableMgr.eRESEARCH_TYPE type)
    {
        // Returns the table cap for the stat. SPEED is MaxTopSpeed times MISSION_MAX (12), so 50
        // gives 600; the other types return the Max field as stored. A type with no case returns
        // 0.
        int max = 0;

        switch(type)
        {
            case TableMgr.eRESEARCH_TYPE.HP:
                max = fighter[idx].MaxHp;
                break;
            case TableMgr.eRESEARCH_TYPE.SPEED:
                max = fighter[idx].MaxTopSpeed * MISSION_MAX;
                break;
            case TableMgr.eRESEARCH_TYPE.BULLET_LOAD:
                max = fighter[idx].MaxBulletLoad;
                break;
            case TableMgr.eRESEARCH_TYPE.BULLET_POWER:
                max = fighter[idx].MaxBulletDPower;
                break;
            case TableMgr.eRESEARCH_TYPE.ROCKET_LOAD:
                max = fighter[idx].MaxRocketLoad;
                break;
            case TableMgr.eRESEARCH_TYPE.ROCKET_POWER:
                max = fighter[idx].MaxRocketDPower;
                break;
            case TableMgr.eRESEARCH_TYPE.ROCKET_RADIUS:
                max = fighter[idx].MaxRocketDRadius;
                break;
            case TableMgr.eRESEARCH_TYPE.BOMB_LOAD:
                max = fighter[idx].MaxBombLoad;
                break;
            case TableMgr.eRESEARCH_TYPE.BOMB_POWER:
                max = fighter[idx].MaxBombDPower;
                break;
            case TableMgr.eRESEARCH_TYPE.BOMB_RADIUS:
                max = fighter[idx].MaxBombDRadius;
                break;
            case TableMgr.eRESEARCH_TYPE.FIRE_LOAD:
                max = fighter[idx].MaxFireLoad;
                break;
            case TableMgr.eRESEARCH_TYPE.FIRE_POWER:
                max = fighter[idx].MaxFireDPower;
                break;
            case TableMgr.eRESEARCH_TYPE.FIRE_RATE:
                max = fighter[idx].MaxFireRateOfFire;
                break;
            case TableMgr.eRESEARCH_TYPE.FIRE_RELOAD:
                max = fighter[idx].MaxFireReloadTime;
                break;
        }

        return max;
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadInitialization_info(bool _Crypt)
    {
        // Same pattern. It also builds initGradeLink, mapping Grade to row Index.
        if(initialization_info.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : Initialization_info is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/initialization_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;
            // Replaced only after the early-return check, so a second call keeps the map built by
            // the first.
            initGradeLink = new Dictionary<Int16, List<short>>();

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    Initialization_info data = new Initialization_info();

                    data.Index = short.Parse(token[j++]);
                    data.Grade = short.Parse(token[j++]);
                    data.InitPriceType = int.Parse(token[j++]);
                    data.InitPriceValue = int.Parse(token[j++]);
                    data.InitPriceLimit = int.Parse(token[j++]);

                    // Five triples follow the five leading columns: a range text, an int value and
                    // a down-value text, 20 columns per line in total.
                    for(int q = 0; q < Initialization_info.STEP_CNT; ++q)
                    {
                        data.steps[q] = token[j++];
                        data.stepVals[q] = int.Parse(token[j++]);
                        data.stepDownVals[q] = token[j++];
                    }

                    if(!initGradeLink.ContainsKey(data.Grade))
                    {
                        initGradeLink.Add(data.Grade, new List<short>());
                    }

                    initGradeLink[data.Grade].Add(data.Index);

                    initialization_info.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static int GetInitializationPrice(short idx, int upgradeCnt)
    {
        // Example: InitPriceValue 200 with 3 upgrades gives 600, which an InitPriceLimit of 500
        // lowers to 500. An upgradeCnt of 0 gives 0.
        int val = initialization_info[idx].InitPriceValue * upgradeCnt;
        // 리미트는 -1로 입력했을 경우 제외
        return (initialization_info[idx].InitPriceLimit >= 0 && val > initialization_info[idx].InitPriceLimit) ?
            initialization_info[idx].InitPriceLimit : val;
    }
    //---------------------------------------------------------------------------------------------------
    public static float GetInitializationProbability(short idx, int upgradeCnt)
    {
        // Finds the first step whose "[a:b]" range contains upgradeCnt (both ends inclusive) and
        // returns that step's stepVals times 0.1. A range "[3:5]" with value 455 returns 45.5 for
        // counts 3, 4 or 5. A return of -1 means no step matched.
        for(int i = 0; i < Initialization_info.STEP_CNT; ++i)
        {
            int[] val = new int[2];

            // A step written as "[]" leaves val at {0, 0}, so that step matches only an upgradeCnt
            // of 0.
            ConvertString(ref val, ref initialization_info[idx].steps[i]);

            if(val[0] <= upgradeCnt && val[1] >= upgradeCnt)
            {
                return initialization_info[idx].stepVals[i] * 0.1f;
            }
        }

        return -1.0f;
    }
    //---------------------------------------------------------------------------------------------------
    public static void GetInitializationDownValue(short idx, int upgradeCnt, out int[] arDownVal)
    {
        // Uses the same range search as GetInitializationProbability. arDownVal stays null when no
        // step matches, so a caller must check for null before indexing it.
        arDownVal = null;

        for(int i = 0; i < Initialization_info.STEP_CNT; ++i)
        {
            int[] val = new int[2];

            ConvertString(ref val, ref initialization_info[idx].steps[i]);

            if(val[0] <= upgradeCnt && val[1] >= upgradeCnt)
            {
                arDownVal = new int[2];
                // "[2:4]" in stepDownVals gives {2, 4}; "[]" gives {0, 0}.
                ConvertString(ref arDownVal, ref initialization_info[idx].stepDownVals[i]);

                break;
            }
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadRepair_Info(bool _Crypt)
    {
        // Same pattern. It also appends each row's Index to repairGradeLink under its Grade.
        if(repair_Info.Count > 0)
        {
            if(Debug.isDebugBuild)
                Debug.Log("TableMgr : Repair_Info is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/Repair_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while(true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if(a_line == null)
                    break;

                if(_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = {","};
                string[] token = a_line.Split(seperators, StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if(i != 0 && token.Length > 0)
                {
                    Repair_Info data = new Repair_Info();

                    data.Index = short.Parse(token[j++]);
                    data.Grade = short.Parse(token[j++]);
                    data.RepairPriceType = int.Parse(token[j++]);
                    data.RepairPriceValue = int.Parse(token[j++]);
                    data.RepairPriceLimit = int.Parse(token[j++]);
                    data.RepairValue = token[j++];
                    data.DecreaseProbability = int.Parse(token[j++]);

                    if(!repairGradeLink.ContainsKey(data.Grade))
                    {
                        repairGradeLink.Add(data.Grade, new List<short>());
                    }

                    repairGradeLink[data.Grade].Add(data.Index);

                    repair_Info.Add (data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static int GetRepiarPrice(short idx, int upgradeCnt)
    {
        // Charges one step more than the count: RepairPriceValue 100 with upgradeCnt 0 gives 100,
        // and with 4 gives 500, which a RepairPriceLimit of 300 lowers to 300.
        int val = repair_Info[idx].RepairPriceValue * (upgradeCnt + 1);
        // 리미트는 -1로 입력했을 경우 제외
        return (repair_Info[idx].RepairPriceLimit >= 0 && val > repair_Info[idx].RepairPriceLimit) ?
            repair_Info[idx].RepairPriceLimit : val;
    }
    //---------------------------------------------------------------------------------------------------
    public static float GetRepiarProbability(short idx)
    {
        // The table value is in tenths, so 125 gives 12.5.
        return repair_Info[idx].DecreaseProbability * 0.1f;
    }
    //---------------------------------------------------------------------------------------------------
    public static void GetRepiarUpValue(short idx, out int[] arUpVal)
    {
        // Always returns a 2-element array: RepairValue "[1:3]" gives {1, 3} and "[]" gives {0,
        // 0}.
        arUpVal = new int[2];
        ConvertString(ref arUpVal, ref repair_Info[idx].RepairValue);
    }
    //---------------------------------------------------------------------------------------------------
    public static void LoadResourceList(ref string path, out List<Resource_Info> list, bool _Crypt)
    {
        // Unlike the table loaders, this has no already-loaded check and always returns a new
        // list; path is only read. The first line is skipped as a header, and each later line
        // gives an index column and a path column.
        var reader = new StringReader(((TextAsset)Resources.Load(path, typeof(TextAsset))).ToString());

        int i = 0;
        string a_line;

        list = new List<Resource_Info>();
        {
            while (true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if (a_line == null) break;

                if (_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = { "," };
                string[] token = a_line.Split(seperators, System.StringSplitOptions.None);

                // <토큰정보가 있으면>
                int j = 0;

                if (i != 0 && token.Length > 0)
                {
                    Resource_Info data = new Resource_Info();

                    data.index = int.Parse(token[j++]);
                    data.path = token[j++];

                    list.Add(data);
                }
                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static	void	LoadQuest_Info( bool _Crypt )
    {
        // Same pattern. Each line has six leading columns, then ten reward type/value pairs: 26
        // columns.
        if (quest_Info.Count > 0)
        {
            if (Debug.isDebugBuild)
                Debug.Log("TableMgr : Quest_Info is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/Quest_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while (true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if (a_line == null)
                    break;

                if (_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = { "," };
                string[] token = a_line.Split(seperators, StringSplitOptions.None );

                // <토큰정보가 있으면>
                int j = 0;

                if (i != 0 && token.Length > 0)
                {
                    Quest_Info data = new Quest_Info();

                    data.index = int.Parse(token[j++]);
                    data.QuestText = int.Parse(token[j++]);
                    data.QuestName = token[j++];
                    data.QuestLV = int.Parse(token[j++]);
                    data.QuestValue = int.Parse(token[j++]);
                    data.UpstepValue = int.Parse(token[j++]);

                    // Pairs are interleaved in the file, type then value, for each of the ten
                    // steps.
                    for(int q = 0; q < Quest_Info.STEP_CNT; ++q)
                    {
                        data.RewardType[q] = int.Parse(token[j++]);
                        data.RewardValue[q] = int.Parse(token[j++]);
                    }

                    quest_Info.Add(data);
                }

                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static int GetQuestLV(int _Num)
    {
        // Returns the level being worked on. Below the table maximum QuestLV it is the stored
        // level plus one; at the maximum it is the stored level. Stored 2 with a maximum of 5
        // gives 3; stored 5 gives 5.
        if (Constant.Instance.questLV[_Num] == quest_Info[_Num].QuestLV)
        {
            return Constant.Instance.questLV[_Num];
        }
        else
        {
            return Constant.Instance.questLV[_Num] + 1;
        }
    }

    /// <summary>
    /// The target grows geometrically: QuestValue times UpstepValue raised to the stored level, or
    /// to one less at the maximum. QuestValue 10, UpstepValue 2 and stored level 3 of 5 give 80. At
    /// level 5 the exponent stays 4, giving 160.
    /// </summary>
    public static float GetQuestMax(int _Num)
    {
        if (Constant.Instance.questLV[_Num] == quest_Info[_Num].QuestLV)
        {
            return Mathf.Pow(quest_Info[_Num].UpstepValue, Constant.Instance.questLV[_Num] - 1) * quest_Info[_Num].QuestValue;
        }
        else
        {
            return Mathf.Pow(quest_Info[_Num].UpstepValue, Constant.Instance.questLV[_Num]) * quest_Info[_Num].QuestValue;
        }
    }

    /// <summary>
    /// Reads the reward for the level GetQuestLV shows. Below the maximum the stored level is the
    /// position; at the maximum it is the stored level minus one. A stored 0 below the maximum
    /// reads position 0.
    /// </summary>
    public static int GetRewardValue(int _Num)
    {
        if (Constant.Instance.questLV[_Num] == quest_Info[_Num].QuestLV)
        {
            return quest_Info[_Num].RewardValue[Constant.Instance.questLV[_Num]-1];
        }
        else
        {
            return quest_Info[_Num].RewardValue[Constant.Instance.questLV[_Num]];
        }
    }

    /// <summary>
    /// Same position rule as GetRewardValue, applied to the reward type array.
    /// </summary>
    public static int GetRewardType(int _Num)
    {
        if (Constant.Instance.questLV[_Num] == quest_Info[_Num].QuestLV)
        {
            return quest_Info[_Num].RewardType[Constant.Instance.questLV[_Num]-1];
        }
        else
        {
            return quest_Info[_Num].RewardType[Constant.Instance.questLV[_Num]];
        }
    }

    /// <summary>
    /// Counts the characters of userAirplaneIdx other than 'X', so "10X2X" gives 3. Each character
    /// counts on its own.
    /// </summary>
    public static int GetAirplaneCnt()
    {
        char[] idx = Constant.Instance.userAirplaneIdx.ToCharArray();
        int ret = 0;

        for (int i = 0; i < idx.Length; ++i)
        {
            if (idx[i] != 'X')
            {
                ret++;
            }
        }

        return ret;
    }
    //---------------------------------------------------------------------------------------------------
    public static	 void		LoadDailyQuest_Info( bool _Crypt )
    {
        // Same pattern. The six group lists are created only after the early-return check, so they
        // exist once a first call has gone through.
        if (dailyQuest_Info.Count > 0)
        {
            if (Debug.isDebugBuild)
                Debug.Log("TableMgr : dailyQuest_Info is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/dailyQuest_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            dailyQuest_InfoList = new List< List<DailyQuest_Info> >();
            // Six groups, numbered 0 to 5. A row whose Group is outside that range throws
            // ArgumentOutOfRangeException at the group Add below.
            for (int j = 0; j < 6; ++j )
            {
                dailyQuest_InfoList.Add(new List<DailyQuest_Info>());
            }
            while (true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if (a_line == null)
                    break;

                if (_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = { "," };
                string[] token = a_line.Split(seperators, StringSplitOptions.None );

                // <토큰정보가 있으면>
                int j = 0;

                if (i != 0 && token.Length > 0)
                {
                    DailyQuest_Info data = new DailyQuest_Info();

                    data.Group = int.Parse(token[j++]);
                    data.QuestText = int.Parse(token[j++]);
                    data.QuestName = token[j++];
                    data.QuestType = int.Parse(token[j++]);
                    data.QuestValue = int.Parse(token[j++]);
                    data.RewardType0 = int.Parse(token[j++]);
                    data.RewardValue0 = int.Parse(token[j++]);
                    data.RewardType1 = int.Parse(token[j++]);
                    data.RewardValue1 = int.Parse(token[j++]);

                    // The same row object goes into its group list and into the flat list.
                    dailyQuest_InfoList[data.Group].Add(data);
                    dailyQuest_Info.Add(data);
                }

                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static	 void		LoadQuest_Text( bool _Crypt )
    {
        // Same pattern. After Index come 15 interleaved order/title pairs: 31 columns.
        if (quest_Text.Count > 0)
        {
            if (Debug.isDebugBuild)
                Debug.Log("TableMgr : Quest_Text is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/Quest_Text", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while (true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if (a_line == null)
                    break;

                if (_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = { "," };
                string[] token = a_line.Split(seperators, StringSplitOptions.None );

                // <토큰정보가 있으면>
                int j = 0;

                if (i != 0 && token.Length > 0)
                {
                    Quest_Text data = new Quest_Text();

                    data.index = int.Parse(token[j++]);

                    // The loop reads order then title for each language position, so the file
                    // alternates the two.
                    for (int q = 0; q < Quest_Text.STEP_CNT; ++q)
                    {
                        data.QwestOrder[q] = token[j++];
                        data.QwestTitle[q] = token[j++];
                    }

                    quest_Text.Add(data);
                }

                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static string Text_QuestTitleGetText(UILabel _Label, int idx)
    {
        // Changes only a Right pivot to Left, like Text_UIGetText.
        if(_Label != null)
        {
            switch(_Label.pivot)
            {
                case UIWidget.Pivot.Left:
                case UIWidget.Pivot.Right:
                    _Label.pivot = UIWidget.Pivot.Left;
                    break;
                default:
                    break;
            }
        }

        if(quest_Text == null)
            LoadQuest_Text(true);

        // Only an idx at or beyond Count is rejected. The language enum's integer value minus one
        // picks the array position, so a value of 1 reads position 0, and a value above 15 throws
        // IndexOutOfRangeException.
        if(quest_Text.Count <= idx)
        {
            return string.Empty;
        }

        return quest_Text[idx].QwestTitle[(int)PrefsMgr._Language-1];
    }
    //---------------------------------------------------------------------------------------------------
    public static string Text_QuestOrderGetText(UILabel _Label, int idx)
    {
        // Order counterpart of Text_QuestTitleGetText, with the same checks and the same position
        // rule.
        if(_Label != null)
        {
            switch(_Label.pivot)
            {
                case UIWidget.Pivot.Left:
                case UIWidget.Pivot.Right:
                    _Label.pivot = UIWidget.Pivot.Left;
                    break;
                default:
                    break;
            }
        }

        if(quest_Text == null)
            LoadQuest_Text(true);

        if(quest_Text.Count <= idx)
        {
            return string.Empty;
        }

        return quest_Text[idx].QwestOrder[(int)PrefsMgr._Language-1];
    }
    //---------------------------------------------------------------------------------------------------
    public static	 void	LoadPackage_Info( bool _Crypt )
    {
        // Same pattern. Seven leading columns, then five type/product/value triples: 22 columns.
        // The prices and product code stay as text.
        if (package_Info.Count > 0)
        {
            if (Debug.isDebugBuild)
                Debug.Log("TableMgr : package_Info is already loaded");

            return;
        }

        var reader = new StringReader(((TextAsset)Resources.Load("11_table/package_Info", typeof(TextAsset))).ToString());

        {
            // <이미 로드가 되었으면 리로드를 하지마롸>
            int i = 0;
            string a_line;

            while (true)
            {
                // <한줄씩 읽어드린다>
                a_line = reader.ReadLine();
                if (a_line == null)
                    break;

                if (_Crypt == true)
                    a_line = CryptUtil.AESDecryptString(a_line, KeyManager.Instance._DataKey);

                // <, 콤마를 기준으로 데이타 <string[] 타입으로 저장되어진다>
                string[] seperators = { "," };
                string[] token = a_line.Split(seperators, StringSplitOptions.None );

                // <토큰정보가 있으면>
                int j = 0;

                if (i != 0 && token.Length > 0)
                {
                    Package_Info data = new Package_Info();

                    data.index = int.Parse(token[j++]);
                    data.packageText = int.Parse(token[j++]);
                    data.packageInfo = int.Parse(token[j++]);
                    data.fixedPrice = token[j++];
                    data.discountedPrice = token[j++];
                    data.productCode = token[j++];
                    data.probability = int.Parse(token[j++]);

                    // Each triple is read in the order type, product, value.
                    for(int q = 0; q < Package_Info.STEP_CNT; ++q)
                    {
                        data.itemType[q] = int.Parse(token[j++]);
                        data.itemProduct[q] = int.Parse(token[j++]);
                        data.itemValue[q] = int.Parse(token[j++]);
                    }

                    package_Info.Add(data);
                }

                ++i;
            }
            reader.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static	 void		LoadAll() {
        // Runs every table loader with per-line decryption on, in dependency order:
        // LoadResearchTab before LoadResearchType and LoadResearchInstitute, and
        // LoadDailyQuest_Info before CheckDailyQuest. Each loader also guards itself, so a loader
        // called directly earlier is not read twice.
        if (!loaded) {
            LoadFighter			(true);	
            LoadFighterReinforce(true);
            LoadNPC				(true);
            LoadNPCWeapon		(true);
            LoadEpisode			(true);	
            LoadMission			(true);	
            LoadMissionText		(true);	
            LoadMissionReward	(true);
            LoadItemConsumable	(true);	
            LoadItem			(true);	
            LoadItemDrop		(true);	
            LoadItemDropBox		(true);	
            LoadItemDropRate	(true);	
            LoadTexUI			(true);	
            LoadTexMessage		(true);	
            LoadShopExchange	(true);	
            LoadShopFighter		(true);
            LoadShopBattleZone	(true);
            LoadResearchTab		(true);
            LoadResearchType	(true);
            LoadResearchInstitute(true);
			LoadInitialization_info(true);
            LoadRepair_Info     (true);
            LoadQuest_Info      (true);
            LoadQuest_Text      (true);
            LoadDailyQuest_Info (true);
            LoadPackage_Info    (true);
            // Needs dailyQuest_InfoList from the loader above and Constant.Instance's daily quest
            // arrays. It may write the daily quest save file.
            CheckDailyQuest     ();

            loaded	= true;
        }
	}
    //---------------------------------------------------------------------------------------------------

    public static void ConvertString(ref int[] iarr, ref string s)
    {
        // Parses a "[a:b]" string into iarr: brackets are trimmed from both ends and the rest is
        // split on ':', filling exactly iarr.Length entries. "[3:7]" into a 2-element array gives
        // {3, 7}. "[]" leaves iarr unchanged. Fewer words than entries throws
        // IndexOutOfRangeException.
        char[] tokens = { '[', ']' };

        if ("[]" != s)
        {
            string r = s.Trim(tokens);
            string[] words = r.Split(':');

            for (int i = 0; i < iarr.Length; ++i)
            {
                iarr[i] = int.Parse(words[i]);
            }
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void ConvertString(ref float[] iarr, ref string s)
    {
        // The float version fills one entry per word rather than one per array slot, so iarr must
        // be at least as long as the number of ':'-separated values. "[0.5:1.5]" gives {0.5, 1.5}.
        char[] tokens = { '[', ']' };

        if ("[]" != s)
        {
            string r = s.Trim(tokens);
            string[] words = r.Split(':');

            for (int i = 0; i < words.Length; ++i)
            {
                iarr[i] = float.Parse(words[i]);
            }
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static string ByteArrayToString (byte[] ba)
    {
       // BitConverter writes the bytes as dash-separated uppercase hex pairs. Removing the dashes
       // turns {10, 255} into "0AFF".
       string hex = System.BitConverter.ToString (ba);
       return hex.Replace ("-","");
    }
    //---------------------------------------------------------------------------------------------------
    public static byte[] StringToByteArray (string hex)
    {
        // Reverse of ByteArrayToString: "0AFF" gives {10, 255}. Each byte takes two hex digits, so
        // an odd-length string throws at the last Substring.
        int numChars = hex.Length;

        byte[] bytes = new byte[numChars / 2];

        for(int i = 0; i < numChars; i += 2)
        {
            bytes[i / 2] = System.Convert.ToByte(hex.Substring(i, 2), 16);
        }

        return bytes;
    }
    //---------------------------------------------------------------------------------------------------
    // <NEW초기화 Set-up Default Value>
    public static	 void		SetDefault()
    {
        // Start currencies come from KeyManager.Instance._Start in the order BP, M, Gold.
        Constant.Instance.userBP.Self	= KeyManager.Instance._Start[0];
        Constant.Instance.userM.Self	= KeyManager.Instance._Start[1];
        Constant.Instance.userGold.Self	= KeyManager.Instance._Start[2];
        // Episode 0's state byte is set to 4, the state SaveCheckResult needs before it finishes a
        // difficulty-0 row.
        Constant.Instance.saveData1[0]	= 4;
        // These are offsets 20 + 36k for k = 0 to 19 (20, 56, ..., 704). In SaveCheckResult's
        // layout each is the first difficulty-0 mission byte of one of 20 episode blocks, and each
        // is set to 1.
        Constant.Instance.saveData1[20]	= 1;
        Constant.Instance.saveData1[56] = 1;
        Constant.Instance.saveData1[92] = 1;
        Constant.Instance.saveData1[128]= 1;
        Constant.Instance.saveData1[164]= 1;
        Constant.Instance.saveData1[200]= 1;
        Constant.Instance.saveData1[236]= 1;
        Constant.Instance.saveData1[272]= 1;
        Constant.Instance.saveData1[308]= 1;
        Constant.Instance.saveData1[344]= 1;
        Constant.Instance.saveData1[380]= 1;
        Constant.Instance.saveData1[416]= 1;
        Constant.Instance.saveData1[452]= 1;
        Constant.Instance.saveData1[488]= 1;
        Constant.Instance.saveData1[524]= 1;
        Constant.Instance.saveData1[560]= 1;
        Constant.Instance.saveData1[596]= 1;
        Constant.Instance.saveData1[632]= 1;
        Constant.Instance.saveData1[668]= 1;
        Constant.Instance.saveData1[704]= 1;

        // Same defaults for the second progress array.
        Constant.Instance.saveData2[0]	= 4;
        Constant.Instance.saveData2[20]	= 1;
        Constant.Instance.saveData2[56] = 1;
        Constant.Instance.saveData2[92] = 1;
        Constant.Instance.saveData2[128]= 1;
        Constant.Instance.saveData2[164]= 1;
        Constant.Instance.saveData2[200]= 1;
        Constant.Instance.saveData2[236]= 1;
        Constant.Instance.saveData2[272]= 1;
        Constant.Instance.saveData2[308]= 1;
        Constant.Instance.saveData2[344]= 1;
        Constant.Instance.saveData2[380]= 1;
        Constant.Instance.saveData2[416]= 1;
        Constant.Instance.saveData2[452]= 1;
        Constant.Instance.saveData2[488]= 1;
        Constant.Instance.saveData2[524]= 1;
        Constant.Instance.saveData2[560]= 1;
        Constant.Instance.saveData2[596]= 1;
        Constant.Instance.saveData2[632]= 1;
        Constant.Instance.saveData2[668]= 1;
        Constant.Instance.saveData2[704]= 1;

        // Kill counters restart at 0. LocalSave writes them into the main file.
        NPCMgr.InfantryKilled		= 0;
        NPCMgr.AircraftsDestroyed	= 0;
        NPCMgr.VehiclesDestroyed	= 0;
        NPCMgr.BuildingsDestroyed	= 0;
    }
    /// <summary>
    /// Chooses a file name from KeyManager.Instance._Num (0, 1, or any other value) and _Type (0
    /// main, 1 quest, 2 daily quest). The leading slash lets callers append the name to
    /// Application.persistentDataPath. An unknown _Type returns an empty string.
    /// </summary>
    public static string SaveFileName(int _Type)
    {
        if(KeyManager.Instance._Num == 0)
        {
            switch(_Type)
            {
                case 0: return "/Air War Single.bytes";
                case 1: return "/Air War Single Quest.bytes";
                case 2: return "/Air War Single Daily Quest.bytes";
            }
        }
        else
        if(KeyManager.Instance._Num == 1)
        {
            switch(_Type)
            {
                case 0: return "/Air War Single Test.bytes";
                case 1: return "/Air War Single Test Quest.bytes";
                case 2: return "/Air War Single Test Daily Quest.bytes";
            }
        }
        else
        {
            switch(_Type)
            {
                case 0: return "/Air War Single Develop.bytes";
                case 1: return "/Air War Single Develop Quest.bytes";
                case 2: return "/Air War Single Develop Daily Quest.bytes";
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Removes the three save files for the current _Num only; files for other _Num values stay.
    /// </summary>
    public static void DeleteLocalSave()
    {
        if(File.Exists(Application.persistentDataPath + SaveFileName(0)))
        {
            File.Delete(Application.persistentDataPath + SaveFileName(0));
        }
        if(File.Exists(Application.persistentDataPath + SaveFileName(1)))
        {
            File.Delete(Application.persistentDataPath + SaveFileName(1));
        }
        if(File.Exists(Application.persistentDataPath + SaveFileName(2)))
        {
            File.Delete(Application.persistentDataPath + SaveFileName(2));
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static	 void		LocalSave() {
        // Collects the main progress values into a Hashtable, then encodes, encrypts and writes
        // them. The key names must match those LocalLoad reads.
        Hashtable mInfo = new Hashtable();

        mInfo.Add("Nick", Constant.Instance.userNick);
        mInfo.Add("SaveData1", Constant.Instance.saveData1);
        mInfo.Add("SaveData2", Constant.Instance.saveData2);
        mInfo.Add("InfantryKilled", NPCMgr.InfantryKilled);
        mInfo.Add("AircraftsDestroyed", NPCMgr.AircraftsDestroyed);
        mInfo.Add("VehiclesDestroyed", NPCMgr.VehiclesDestroyed);
        mInfo.Add("BuildingsDestroyed", NPCMgr.BuildingsDestroyed);
        mInfo.Add("FreeAD", Constant.Instance.userFreeAD);
        mInfo.Add("BP", Constant.Instance.userBP.Self);
        mInfo.Add("M", Constant.Instance.userM.Self);
        mInfo.Add("Gold", Constant.Instance.userGold.Self);
        mInfo.Add("Group", Constant.Instance.userGroup);
        mInfo.Add("Airplane", Constant.Instance.userAirplaneIdx);
        mInfo.Add("UP", Constant.Instance.userUp);
        mInfo.Add("MaxUP", Constant.Instance.userMaxUp);
        mInfo.Add("Data", Constant.Instance.data);
        mInfo.Add("Item", Constant.Instance.userItems);
        // The arrays are written as JSON arrays, which LocalLoad reads back entry by entry.
        string json = MiniJSON.jsonEncode(mInfo);
        // The save files use KeyManager.Instance._TableKey, while table lines use _DataKey.
        string en = CryptUtil.AESEncryptString(json, KeyManager.Instance._TableKey);
        // FileMode.Create truncates an existing file, so each save replaces the whole file.
        FileStream file = new FileStream(Application.persistentDataPath + SaveFileName(0), FileMode.Create);
        StreamWriter sw = new StreamWriter(file);
        sw.WriteLine(en);
        sw.Close();
        file.Close();
    }
    //---------------------------------------------------------------------------------------------------
    public static	 void		LocalLoad() {
        // Does nothing when the file is absent. Otherwise it decrypts the whole file with the key
        // LocalSave uses and copies each value back. If parsing yields null, no value changes.
        if(File.Exists(Application.persistentDataPath + SaveFileName(0)))
        {
            FileStream file = new FileStream(Application.persistentDataPath + SaveFileName(0), FileMode.Open);
            StreamReader sr = new StreamReader(file);
            string de = CryptUtil.AESDecryptString(sr.ReadToEnd(), KeyManager.Instance._TableKey);
            SimpleJSON.JSONNode info = SimpleJSON.JSON.Parse(de);
            if (info != null)
            {
                Constant.Instance.userNick = info["Nick"];
                // Arrays are copied element by element into the existing arrays. A saved array
                // longer than the current one throws IndexOutOfRangeException; a shorter one
                // leaves the remaining entries as they were.
                for(int i = 0; i < info["SaveData1"].Count; ++i)
                    Constant.Instance.saveData1[i] = byte.Parse(info["SaveData1"][i]);
                for(int i = 0; i < info["SaveData2"].Count; ++i)
                    Constant.Instance.saveData2[i] = byte.Parse(info["SaveData2"][i]);
                NPCMgr.InfantryKilled = long.Parse(info["InfantryKilled"]);
                NPCMgr.AircraftsDestroyed = long.Parse(info["AircraftsDestroyed"]);
                NPCMgr.VehiclesDestroyed = long.Parse(info["VehiclesDestroyed"]);
                NPCMgr.BuildingsDestroyed = long.Parse(info["BuildingsDestroyed"]);
                Constant.Instance.userFreeAD = int.Parse(info["FreeAD"]);
                Constant.Instance.userBP.Self = int.Parse(info["BP"]);
                Constant.Instance.userM.Self = int.Parse(info["M"]);
                Constant.Instance.userGold.Self = int.Parse(info["Gold"]);
                Constant.Instance.userGroup = int.Parse(info["Group"]);
                // Strings are assigned straight from the JSON nodes through SimpleJSON's implicit
                // string conversion.
                Constant.Instance.userAirplaneIdx = info["Airplane"];
                Constant.Instance.userUp = info["UP"];
                Constant.Instance.userMaxUp = info["MaxUP"];
                for(int i = 0; i < info["Data"].Count; ++i)
                    Constant.Instance.data[i] = byte.Parse(info["Data"][i]);
                for (int i = 0; i < info["Item"].Count; ++i)
                    Constant.Instance.userItems[i] = int.Parse(info["Item"][i]);
            }
            sr.Close();
            file.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LocalQuestSave() {
        // Writes questNow and questLV to the quest file, SaveFileName(1), in the same encrypted
        // JSON form as LocalSave.
        Hashtable mInfo = new Hashtable();

        mInfo.Add("questnow", Constant.Instance.questNow);
        mInfo.Add("questlv", Constant.Instance.questLV);
        string json = MiniJSON.jsonEncode(mInfo);
        string en = CryptUtil.AESEncryptString(json, KeyManager.Instance._TableKey);
        FileStream file = new FileStream(Application.persistentDataPath + SaveFileName(1), FileMode.Create);
        StreamWriter sw = new StreamWriter(file);
        sw.WriteLine(en);
        sw.Close();
        file.Close();
    }
    //---------------------------------------------------------------------------------------------------
    public static void LocalQuestLoad() {
        // Same read path as LocalLoad for the quest file. Values are copied into the existing
        // questNow and questLV arrays.
        if(File.Exists(Application.persistentDataPath + SaveFileName(1))) {
            FileStream file = new FileStream(Application.persistentDataPath + SaveFileName(1), FileMode.Open);
            StreamReader sr = new StreamReader(file);
            string de = CryptUtil.AESDecryptString(sr.ReadToEnd(), KeyManager.Instance._TableKey);
            SimpleJSON.JSONNode info = SimpleJSON.JSON.Parse(de);
			if (info != null) {
				for (int i = 0; i < info["questnow"].Count; ++i)
                    Constant.Instance.questNow[i] = int.Parse(info["questnow"][i]);
				for (int i = 0; i < info["questlv"].Count; ++i)
                    Constant.Instance.questLV[i] = int.Parse(info["questlv"][i]);
			}
            sr.Close();
            file.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void LocalDailyQuestSave() {
        // Writes the three daily arrays to SaveFileName(2). CheckDailyQuest calls this right after
        // a reset.
        Hashtable mInfo = new Hashtable();

        mInfo.Add("dailyquestnow", Constant.Instance.dailyQuestNow);
        mInfo.Add("dailyquestnum", Constant.Instance.dailyQuestNum);
        mInfo.Add("dailyquestclear", Constant.Instance.dailyQuestClear);
        string json = MiniJSON.jsonEncode(mInfo);
        string en = CryptUtil.AESEncryptString(json, KeyManager.Instance._TableKey);
        FileStream file = new FileStream(Application.persistentDataPath + SaveFileName(2), FileMode.Create);
        StreamWriter sw = new StreamWriter(file);
        sw.WriteLine(en);
        sw.Close();
        file.Close();
    }
    //---------------------------------------------------------------------------------------------------
    public static void LocalDailyQuestLoad() {
        // Reads the daily file back in the same way as LocalLoad. dailyquestclear entries are
        // parsed with bool.Parse.
        if (File.Exists(Application.persistentDataPath + SaveFileName(2)))
        {
            FileStream file = new FileStream(Application.persistentDataPath + SaveFileName(2), FileMode.Open);
            StreamReader sr = new StreamReader(file);
            string de = CryptUtil.AESDecryptString(sr.ReadToEnd(), KeyManager.Instance._TableKey);
            SimpleJSON.JSONNode info = SimpleJSON.JSON.Parse(de);
            if (info != null) {
                for (int i = 0; i < info["dailyquestnow"].Count; ++i)
                    Constant.Instance.dailyQuestNow[i] = int.Parse(info["dailyquestnow"][i]);
                for (int i = 0; i < info["dailyquestnum"].Count; ++i)
                    Constant.Instance.dailyQuestNum[i] = int.Parse(info["dailyquestnum"][i]);
                for (int i = 0; i < info["dailyquestclear"].Count; ++i)
                    Constant.Instance.dailyQuestClear[i] = bool.Parse(info["dailyquestclear"][i]);
            }
            sr.Close();
            file.Close();
        }
    }
    //---------------------------------------------------------------------------------------------------
    public static void CheckDailyQuest() {
        // PlayerPrefs.GetInt returns 0 for a missing key, and no month is 0, so the first run
        // always resets.
        dailyQuestMonth = PlayerPrefs.GetInt("dailyQuestMonth");
        dailyQuestDay = PlayerPrefs.GetInt("dailyQuestDay");
        // 오늘 날짜와 다르면
        if(dailyQuestMonth != DateTime.Now.Month || dailyQuestDay != DateTime.Now.Day) {
            // 일일퀘스트를 초기화 한다.
            dailyQuestMonth = DateTime.Now.Month;
            dailyQuestDay = DateTime.Now.Day;
            // Each daily slot i gets a random position in dailyQuest_InfoList[i]. Random.Range
            // with int arguments excludes the upper bound, so a group of 4 gives 0 to 3 and an
            // empty group gives 0. Only month and day are compared, so the year plays no part.
            for(int i = 0; i < Constant.Instance.dailyQuestNum.Length; ++i) {
                Constant.Instance.dailyQuestNum[i] = UnityEngine.Random.Range(0, dailyQuest_InfoList[i].Count);
                Constant.Instance.dailyQuestNow[i] = 0;
                Constant.Instance.dailyQuestClear[i] = false;
            }
            // The new date goes into PlayerPrefs, and the reset is written to the daily save file
            // at once.
            PlayerPrefs.SetInt("dailyQuestMonth", dailyQuestMonth);
            PlayerPrefs.SetInt("dailyQuestDay", dailyQuestDay);
            LocalDailyQuestSave();
        }
    }
    //---------------------------------------------------------------------------------------------------


    public static uint GetTimestamp() {
        // Counts seconds from the fixed moment 1970-01-01 09:00, read as a local DateTime, up to
        // DateTime.Now. Convert.ToUInt32 rounds to the nearest whole second and throws
        // OverflowException for a negative or oversized span.
        TimeSpan ss = DateTime.Now - DateTime.Parse("1970-01-01 09:00:00");
		uint ret = Convert.ToUInt32(ss.TotalSeconds);
		return ret;
	}

    public static string GetTime(float _Time) {
		string ret = string.Empty;
		// 125.4 gives "2:05". Under a minute only the seconds are shown: 42.3 gives "42". The
		// fraction of a second is dropped, so 119.6 gives "1:59"; "#00" keeps at least two digits.
		int min = (int) (_Time / 60.0f);
        int sec = (int) (_Time % 60.0f);
        if (min > 0) {
			ret = min + ":";
        }
        ret += sec.ToString("#00");
        return ret;
    }

}
