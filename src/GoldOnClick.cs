/*
 * Shows one gold pack's gold amount and price from the exchange table. On click it records the
 * pack index and asks the current scene's UI manager to run the gold purchase.
 */
using UnityEngine;

public class GoldOnClick : MonoBehaviour {

    public int idx;
    public UILabel usd;
    public UILabel g;
    public UILabel bonus;

    void Start() {
        // Packs read exchange rows offset by 6, so idx 0 uses row 6.
        g.text = TableMgr.shop_exchange[idx + 6].Price_Gold.ToString("n0");
        usd.text = TableMgr.item_consumable[TableMgr.shop_exchange[idx + 6].ItemIndex].Mmoney.ToString("n0");
    }

    void LateUpdate() {
        if (bonus != null) {
            bonus.text = TableMgr.Text_UIGetText(bonus, 229);
        }
    }

    void OnClick() {
        StoreCtl.selectidx = idx;
        Debug.Log("StoreCtl.selectidx : " + StoreCtl.selectidx);
        
        // Any scene not named MainUIScene goes to the in-game UI manager.
        if (Application.loadedLevelName == "MainUIScene" ) {
            TagMgr.MainUIMgr.GetGold();
        }
        else {
            TagMgr.GameUIMgr.GetGold();
        }

    }
}
