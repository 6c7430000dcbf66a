/*
 * A choice dialog for initializing or repairing the fighter selected in Lab, with two payment
 * options: slot 0 is paid from the user's M (mileage) balance and labelled as the mission item,
 * and slot 1 is paid in gold. SetValue must run first. It records the dialog type, fills the
 * arIndex slots from the grade's link rows, and shows prices and chances for the current research
 * count. The click handlers reuse type and arIndex to recompute the price and check the balance.
 * They then publish the chosen row through the static Index and call the matching Lab follow-up
 * through the stored delegate.
 */
using UnityEngine;

public class LabChoicePopup : MonoBehaviour {

    public UILabel title;
    public UILabel missionItemTitle;
    public UILabel goldItemTitle;
    public UILabel missionItemInfo;
    public UILabel goldItemInfo;
    public UILabel missionItemValue;
    public UILabel goldItemValue;
    public UILabel missionItemBtnTitle;
    public UILabel goldItemBtnTitle;
    public UISprite missionItemIcon;
    public UISprite goldItemIcon;

    public UIButton btnMissionItem;
    public UIButton btnGoldItem;

    /// <summary>
    /// Holds the Lab method chosen by a click handler, which is called once the balance check
    /// passes.
    /// </summary>
    private delegate void ExecuteFunction();

    public enum eTYPE {
        Initalization,
        Repair,
    }

    const int PRICE_TYPE_CNT = 2;
    private eTYPE type;

    private ExecuteFunction func;
    /// <summary>
    /// Row index for each price type, with slot 0 for the mileage option and slot 1 for gold;
    /// SetValue fills it and the click handlers read it again.
    /// </summary>
    private short[] arIndex = new short[PRICE_TYPE_CNT];
    /// <summary>
    /// The row chosen by the last successful click, set just before the follow-up popup opens.
    /// </summary>
    public static short Index { get; private set; }

    public void SetValue(eTYPE t, int index) {
        type = t;

        short grade			= TableMgr.fighter[index].Grade;
        int upgradeCnt		= Constant.Instance.GetResearchCnt(index);

        switch (type) {
            case eTYPE.Initalization:
                SetInitializationInfo(ref grade, ref upgradeCnt);
                break;

            case eTYPE.Repair:
                SetRepairInfo(ref grade, ref upgradeCnt);
                break;
        }
    }

    void SetInitializationInfo(ref short grade, ref int upgradeCnt) {

        // Link rows for this grade; only the first two are examined.
        short[] arLink = TableMgr.initGradeLink[grade].ToArray();
        if (arLink.Length < PRICE_TYPE_CNT) {
            Debug.LogError("Item of Initialization_Info is lacking.");
            return;
        }

        int[] checker = new int[PRICE_TYPE_CNT];
        // Each examined row lands in the slot for its price type; a row with any other price type
        // is skipped and fills no slot.
        for (int i = 0; i < arIndex.Length; i++) {
            TableMgr.Initialization_info info = TableMgr.initialization_info[arLink[i]];
            switch (info.InitPriceType) {
                case 0:
                case 1:
                    arIndex[info.InitPriceType] = info.Index;
		            checker[info.InitPriceType]++;
                    break;
            }
        }

        // Each slot must be filled exactly once. Types 1 and 0 give counts of 1 and 1 and pass,
        // while two type-0 rows give 2 and 0, log an error and leave the labels as they were.
        if (checker[0] != 1 || checker[1] != 1) {
            Debug.LogError(string.Format("Item of Initialization_Info is lacking. {0}, {1}", checker[0], checker[1]));
            return;
        }

        // Both the price and the chance depend on the current research count.
        int missionItemPrice		= TableMgr.GetInitializationPrice(arIndex[0], upgradeCnt);
        int goldItemPrice			= TableMgr.GetInitializationPrice(arIndex[1], upgradeCnt);
        float missionItemPercent	= TableMgr.GetInitializationProbability(arIndex[0], upgradeCnt);
        float goldItemPercent		= TableMgr.GetInitializationProbability(arIndex[1], upgradeCnt);

        // A negative chance is treated as bad table data and stops the update.
        if (missionItemPercent < 0f || goldItemPercent < 0f) {
            Debug.LogError(string.Format("Initialization_Info is wrong. {0}, {1}", arIndex[0], arIndex[1]));
            return;
        }

        title               .text = TableMgr.Text_UIGetText(title				, 139);

        missionItemTitle    .text = TableMgr.Text_UIGetText(missionItemTitle	, 141);
        // Text 143 is a format string whose {0} receives the percentage.
        missionItemInfo     .text = string.Format(TableMgr.Text_UIGetText(missionItemInfo, 143), missionItemPercent);
        missionItemBtnTitle .text = TableMgr.Text_UIGetText(missionItemBtnTitle	, 141);
        missionItemValue    .text = missionItemPrice.ToString("n0");

        goldItemTitle		.text = TableMgr.Text_UIGetText(goldItemTitle		, 142);
        goldItemInfo        .text = string.Format(TableMgr.Text_UIGetText(goldItemInfo, 143), goldItemPercent);
        goldItemBtnTitle	.text = TableMgr.Text_UIGetText(goldItemBtnTitle	, 142);
        goldItemValue		.text = goldItemPrice.ToString("n0");

        // Each option button is usable only when the balance in its currency covers the price.
        btnMissionItem      .enabled = Constant.Instance.userM.Self >= missionItemPrice;
        btnGoldItem         .enabled = Constant.Instance.userGold.Self >= goldItemPrice;
    }
    void SetRepairInfo(ref short grade, ref int upgradeCnt) {

        // Follows the initialization path, but over the repair tables.
        short[] arLink = TableMgr.repairGradeLink[grade].ToArray();
        if (arLink.Length < PRICE_TYPE_CNT) {
            Debug.LogError("Item of Repair_Info is lacking.");
            return;
        }

        int[] checker = new int[PRICE_TYPE_CNT];
        for (int i = 0; i < arIndex.Length; i++) {
            TableMgr.Repair_Info info = TableMgr.repair_Info[arLink[i]];
            switch (info.RepairPriceType) {
                case 0:
                case 1:
                    arIndex[info.RepairPriceType] = info.Index;
                    checker[info.RepairPriceType]++;
                    break;
            }
        }

        if (checker[0] != 1 || checker[1] != 1) {
            Debug.LogError(string.Format("Item of Repair_Info is lacking. {0}, {1}", checker[0], checker[1]));
            return;
        }

        int missionItemPrice		= TableMgr.GetRepiarPrice(arIndex[0], upgradeCnt);
        int goldItemPrice			= TableMgr.GetRepiarPrice(arIndex[1], upgradeCnt);
        // The repair chance depends only on the row, not on the research count.
        float missionItemPercent	= TableMgr.GetRepiarProbability(arIndex[0]);
        float goldItemPercent		= TableMgr.GetRepiarProbability(arIndex[1]);

        title               .text = TableMgr.Text_UIGetText(title, 158);

        missionItemTitle    .text = TableMgr.Text_UIGetText(missionItemTitle, 150);
        missionItemInfo     .text = string.Format(TableMgr.Text_UIGetText(missionItemInfo, 153), missionItemPercent);
        missionItemBtnTitle .text = TableMgr.Text_UIGetText(missionItemBtnTitle, 154);
        missionItemValue    .text = missionItemPrice.ToString("n0");

        // The gold option's title uses a different text depending on the episode group.
        goldItemTitle       .text = TableMgr.Text_UIGetText(goldItemTitle, (EpisodeCtl.GetGroup() == 1) ? 151 : 152);
        goldItemInfo        .text = string.Format(TableMgr.Text_UIGetText(goldItemInfo, 153), goldItemPercent);
        goldItemBtnTitle    .text = TableMgr.Text_UIGetText(goldItemBtnTitle, 154);
        goldItemValue       .text = goldItemPrice.ToString("n0");

        btnMissionItem      .isEnabled = Constant.Instance.userM.Self >= missionItemPrice;
        btnGoldItem         .isEnabled = Constant.Instance.userGold.Self >= goldItemPrice;
    }

    public void ClickClose() {
        gameObject.SetActive(false);
    }
    public void ClickMissionItem() {

        // The price is recomputed from Lab.index at click time rather than read from the labels,
        // using the slot that SetValue filled.
        int upgradeCnt = Constant.Instance.GetResearchCnt(Lab.index);
        int mil = 0;

        switch (type) {
            case eTYPE.Initalization:
                mil = TableMgr.GetInitializationPrice(arIndex[0], upgradeCnt);
                func = TagMgr.lab.ShowLabPopup_Initalization;
                break;

            case eTYPE.Repair:
                mil = TableMgr.GetRepiarPrice(arIndex[0], upgradeCnt);
                func = TagMgr.lab.ShowLabPopup_Repaire;
                break;
                
            default:
                return;
        }
        // A shortfall opens the same notice Lab uses for a mileage shortfall and leaves Index
        // unchanged.
        if (Constant.Instance.userM.Self < mil) {
            TagMgr.MainUIMgr.CreatePopup(4, new object[0]);
            return;
        }

        // Index is set first so that it already holds this row when func runs.
        Index = arIndex[0];
        func();
    }
    public void ClickGoldItem() {
        int upgradeCnt = Constant.Instance.GetResearchCnt(Lab.index);
        int gold = 0;

        switch (type) {
            case eTYPE.Initalization:
                gold = TableMgr.GetInitializationPrice(arIndex[1], upgradeCnt);
                func = TagMgr.lab.ShowLabPopup_Initalization;
                break;

            case eTYPE.Repair:
                gold = TableMgr.GetRepiarPrice(arIndex[1], upgradeCnt);
                func = TagMgr.lab.ShowLabPopup_Repaire;
                break;

            default:
                return;
        }

        // A gold shortfall shows the same notice that Lab.ClickUnlock uses for gold.
        if (Constant.Instance.userGold.Self < gold) {
            TagMgr.MainUIMgr.CreatePopup(3, new object[0]);
            return;
        }

        Index = arIndex[1];
        func();
    }
}
