/*
 * Drives the research lab screen for the fighter chosen in MainPivot. Enabling it localizes the
 * captions, switches MainPivot to lab mode and copies the selection into the static index, which
 * LabOnClick and LabChoicePopup read. It then refreshes stats, weapons, unlock state and every
 * LabGrid, and selects research row 0. The unlock, research, initialization and repair actions
 * open LabPopup or LabChoicePopup, or a notice popup for some shortfalls. Disabling the screen
 * hides the lab popup and returns MainPivot to lobby mode.
 */
using UnityEngine;

public class Lab : MonoBehaviour {

    public UILabel Title;
    public UILabel[] TabLabel;
    public UILabel PlaneName;

    public UISprite[] stars;

    /// <summary>
    /// This is static so other lab components can read the fighter index without holding a
    /// reference to this object; SetVaule sets it.
    /// </summary>
    public static int index = 0;

    public FighterStatistic statistic;
    public LabWeaponInfo weaponInfo;

    public LabPopup labPopup;
    public LabGrid[] grids;

    public GameObject autoCannonInfo;
    public GameObject unlock01;
    public GameObject unlock02;

    public UISprite[] unlockItem;
    public UILabel[] unlockValue;
    public LabChoicePopup choicePopup;

    public UILabel _BuyButton;
    public UIButton button;

    public int _SelItem;
    public Transform _Selector;

    public int _Selected;

    void Start() {
		// This registration lets grid cells and popups call back through TagMgr.lab.
		TagMgr.lab = this;
        SetVaule();
    }

    void OnEnable() {
        Title    .text = TableMgr.Text_UIGetText(Title    ,   4);
        TabLabel[0].text = TableMgr.Text_UIGetText(TabLabel[0], 226);
        TabLabel[1].text = TableMgr.Text_UIGetText(TabLabel[1], 227);
        TabLabel[2].text = TableMgr.Text_UIGetText(TabLabel[2],  92);
        TabLabel[3].text = TableMgr.Text_UIGetText(TabLabel[3],  88);
        TabLabel[4].text = TableMgr.Text_UIGetText(TabLabel[4], 228);
        
        MainPivot.type = MainPivot.eTYPE.LAB;
        
        SetVaule();
        SetGrid();
        SelItem(0);
    }

    void OnDisable() {
        labPopup.gameObject.SetActive(false);
        MainPivot.type = MainPivot.eTYPE.LOBBY;
    }
    
    public void SetVaule() {
        index = MainPivot.selectIdx;
        PlaneName.text = TableMgr.fighter[index].Model;

        int grade = TableMgr.fighter[index].Grade;
        for (int i = 0; i < stars.Length; ++i) {
            // Stars below the grade are lit and the rest are grey: grade 3 with five stars lights
            // the first three.
            stars[i].color = (i < grade) ? new Color(255f / 255f, 221f / 255f, 87f / 255f) : new Color(30f / 255f, 30f / 255f, 30f / 255f);
        }

        statistic.SetValue(index);
        weaponInfo.SetValue(index);

        bool isLocked = !(Constant.Instance.IsUnlocked(index));
        // The first unlock panel appears only while _Selected is 4 and the fighter is still
        // locked; the second appears whenever the fighter is locked.
        unlock01.SetActive(_Selected == 4 && isLocked);
        unlock02.SetActive(isLocked);

        int priceType = TableMgr.fighter[index].UnlockPriceType;
        int priceValue = TableMgr.fighter[index].UnlockPriceValue;
        for (int i = 0; i < unlockItem.Length; ++i) {
            unlockItem[i].spriteName = TableMgr.item_info[priceType].imageName;
            unlockValue[i].text = priceValue.ToString("n0");
        }
    }
    
    public void SetGrid() {
        for (int i = 0; i < grids.Length; ++i) {
            grids[i].ResetData();
        }
    }


    public void ClickUnlock() {
        int price = TableMgr.fighter[index].UnlockPriceValue;
        int priceType = TableMgr.fighter[index].UnlockPriceType;
        int unlockPriceType = TableMgr.item_info[priceType].ItemType;

        // The balance is checked in the currency the price item belongs to. A mileage or gold
        // shortfall opens the matching notice popup, a shortfall of another item returns with no
        // popup, and an item type outside these three skips the check.
        switch (unlockPriceType) {
            case (int)TableMgr.eITEM_TYPE.M:// mileage
                if (Constant.Instance.userM.Self < price) {
                    TagMgr.MainUIMgr.CreatePopup(4, new object[0]);
                    return;
                }
                break;

            case (int)TableMgr.eITEM_TYPE.GOLD:// gold
                if (Constant.Instance.userGold.Self < price) {
                    TagMgr.MainUIMgr.CreatePopup(3, new object[0]);
                    return;
                }
                break;

            case (int)TableMgr.eITEM_TYPE.OTHER:// item
                if (Constant.Instance.userItems[priceType] < price) {
                    return;
                }
                break;
        }

        // With enough funds, a confirmation popup opens with the fighter's fire model as its
        // argument.
        TagMgr.MainUIMgr.CreatePopup(25, new object[] { TableMgr.fighter[index].FireModel });
    }

    bool CanUpgrade() {
        return true;
    }

    public void ShowLabPopup() {
        if (CanUpgrade()) {
            labPopup.gameObject.SetActive(true);
            // Passes the row currently selected in the grid.
            labPopup.SetResearchValue(TagMgr.lab._SelItem);
        }
    }
    public void UpdateData() {
        // The steps run in this order: values first so that index is current, then the grid cells,
        // then the buy button for the selected row.
        SetVaule();
        SetGrid();
        CheckButton();
    }

    public void Unlock() {
        labPopup.gameObject.SetActive(true);
        labPopup.ShowUnlockProcessing();
    }

    public void ShowInitialization() {
        choicePopup.gameObject.SetActive(true);
        choicePopup.SetValue(LabChoicePopup.eTYPE.Initalization, index);
    }
    public void ShowRepair() {
        choicePopup.gameObject.SetActive(true);
        choicePopup.SetValue(LabChoicePopup.eTYPE.Repair, index);
    }
    public void ShowLabPopup_Initalization() {
        labPopup.gameObject.SetActive(true);
        labPopup.ShowInitializationDialog(true);
    }
    public void ShowLabPopup_Repaire() {
        labPopup.gameObject.SetActive(true);
        labPopup.ShowRepairProcessing();
    }
    public void HideLabChoicePopup() {
        choicePopup.gameObject.SetActive(false);
    }

    public void SelItem(int _Num) {
        _SelItem = _Num;
        CheckButton();
    }
    public void CheckButton() {
        short type = TableMgr.researchInstitute_Info[_SelItem].UPType;
        int priceMemo = TableMgr.researchInstitute_Info[_SelItem].PriceType1;
        int priceMemo2 = TableMgr.researchInstitute_Info[_SelItem].PriceType2;
        // A row counts as maxed once 15 researches of its type are done or its current value has
        // reached its limit. For type 13 the comparison is reversed, so being at or below the
        // limit counts as maxed.
        if (TableMgr.GetResearchInstituteCount(index, (TableMgr.eRESEARCH_TYPE)type) >= 15 || (type != 13 && TableMgr.GetAirplaneData(index, (TableMgr.eRESEARCH_TYPE)type) >= TableMgr.GetMaxData(index, (TableMgr.eRESEARCH_TYPE)type)||( type == 13 && TableMgr.GetAirplaneData(index, (TableMgr.eRESEARCH_TYPE)type) <= TableMgr.GetMaxData(index, (TableMgr.eRESEARCH_TYPE)type)))) {
            _BuyButton.text = TableMgr.Text_UIGetText(_BuyButton, 235);
            SetActiveButton(false);
        }
        else {
            _BuyButton.text = TableMgr.Text_UIGetText(_BuyButton, 134);
            // Both price amounts must be covered: a row priced 100 and 20 needs at least 100 of
            // the first item and 20 of the second.
            int[] priceValue = TableMgr.GetResearchInstitutePrice(index, (TableMgr.eRESEARCH_TYPE)TableMgr.researchInstitute_Info[_SelItem].UPType, _SelItem);
            int currentCnt1 = Constant.Instance.GetUserItemCnt(priceMemo);
            int currentCnt2 = Constant.Instance.GetUserItemCnt(priceMemo2);

            bool isEnough1 = currentCnt1 >= priceValue[0];
            bool isEnough2 = currentCnt2 >= priceValue[1];
            SetActiveButton(isEnough1 && isEnough2);
        }
    }

    private void SetActiveButton(bool isActive) {
        // Sets both click handling and NGUI's visual state, so a disabled button also looks
        // disabled.
        button.enabled = isActive;
        button.state = isActive ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
    }
    public void Research() {
        // When the fighter has no research left, a notice popup opens instead of the research
        // popup.
        if (Constant.Instance.isMaxResearch(index)) {
            TagMgr.MainUIMgr.CreatePopup(27, new object[0]);
        }
        else {
            TagMgr.lab.ShowLabPopup();
        }
    }
}
