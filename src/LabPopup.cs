using UnityEngine;

/// <summary>
/// Carries out what the lab asks for the fighter Lab.index: research, unlock, reset and repair.
/// Each pays its price, saves and refreshes the lab.
/// </summary>
public class LabPopup : MonoBehaviour {

    /// <summary>
    /// Researches row of researchInstitute_Info. Nothing changes when either price is short or
    /// UpdateUpInfo refuses. A negative PriceType2 means no second price.
    /// </summary>
    public void SetResearchValue(int row) {
        TableMgr.ResearchInstitute_Info info = TableMgr.researchInstitute_Info[row];
        int[] price = TableMgr.GetResearchInstitutePrice(Lab.index, (TableMgr.eRESEARCH_TYPE)info.UPType, row);

        if (Constant.Instance.GetUserItemCnt(info.PriceType1) < price[0] || Constant.Instance.GetUserItemCnt(info.PriceType2) < price[1]) {
            return;
        }
        if (!Constant.Instance.UpdateUpInfo(Lab.index, info.PriceType1 == 0 ? 0 : 1, info.UPType)) {
            return;
        }

        Pay(info.PriceType1, price[0]);
        if (info.PriceType2 >= 0) {
            Pay(info.PriceType2, price[1]);
        }
        Finish();
    }

    /// <summary>
    /// Lab.ClickUnlock has already checked the balance before the confirm popup.
    /// </summary>
    public void ShowUnlockProcessing() {
        Pay(TableMgr.fighter[Lab.index].UnlockPriceType, TableMgr.fighter[Lab.index].UnlockPriceValue);
        Constant.Instance.UpdateUserAirUnlock(Lab.index);
        Finish();
    }

    /// <summary>
    /// Resets the research with row LabChoicePopup.Index once confirmed. With the row's probability
    /// the research cap drops by a value within its [min:max] pair, max included, but not below 0.
    /// </summary>
    public void ShowInitializationDialog(bool isConfirm) {
        if (!isConfirm) {
            return;
        }

        short row = LabChoicePopup.Index;
        int upgradeCnt = Constant.Instance.GetResearchCnt(Lab.index);

        Pay(TableMgr.initialization_info[row].InitPriceType, TableMgr.GetInitializationPrice(row, upgradeCnt));

        // The probability is -1 when no step matches, and only then is the down value null, so it
        // is never read null here.
        if (Random.Range(0f, 100f) < TableMgr.GetInitializationProbability(row, upgradeCnt)) {
            int[] down;
            TableMgr.GetInitializationDownValue(row, upgradeCnt, out down);
            int max = Constant.Instance.GetMaxResearchCnt(Lab.index) - Random.Range(down[0], down[1] + 1);
            Constant.Instance.SetMaxResearchCnt(Lab.index, (byte)(max < 0 ? 0 : max));
        }

        Constant.Instance.ResetUpInfo(Lab.index);
        Finish();
    }

    /// <summary>
    /// Repairs with row LabChoicePopup.Index. With the row's probability the research cap rises by
    /// a value within its [min:max] pair, max included, but not above the fighter's MaxResearch.
    /// </summary>
    public void ShowRepairProcessing() {
        short row = LabChoicePopup.Index;
        int upgradeCnt = Constant.Instance.GetResearchCnt(Lab.index);

        Pay(TableMgr.repair_Info[row].RepairPriceType, TableMgr.GetRepiarPrice(row, upgradeCnt));

        if (Random.Range(0f, 100f) < TableMgr.GetRepiarProbability(row)) {
            int[] up;
            TableMgr.GetRepiarUpValue(row, out up);
            int max = Constant.Instance.GetMaxResearchCnt(Lab.index) + Random.Range(up[0], up[1] + 1);
            int limit = TableMgr.fighter[Lab.index].MaxResearch;
            Constant.Instance.SetMaxResearchCnt(Lab.index, (byte)(max > limit ? limit : max));
        }

        Finish();
    }

    /// <summary>
    /// Takes price of priceType as its item type says, as Constant.GetUserItemCnt reads it: M and
    /// gold through UpdateUser, items through UpdateItem.
    /// </summary>
    void Pay(int priceType, int price) {
        Constant c = Constant.Instance;
        switch (TableMgr.item_info[priceType].ItemType) {
            case (int)TableMgr.eITEM_TYPE.M:
                c.UpdateUser(c.userBP.Self, c.userM.Self - price, c.userGold.Self);
                break;
            case (int)TableMgr.eITEM_TYPE.GOLD:
                c.UpdateUser(c.userBP.Self, c.userM.Self, c.userGold.Self - price);
                break;
            case (int)TableMgr.eITEM_TYPE.OTHER:
                c.UpdateItem(priceType, c.userItems[priceType] - price);
                break;
        }
    }

    void Finish() {
        TableMgr.SaveForEncrypt(true);
        TagMgr.lab.UpdateData();
    }
}
