/*
 * A single shared item tooltip. Start registers it in TagMgr.Item_Popup and hides its panel;
 * ShowInfo fills the name and description for an item index, and enabling or disabling the UIPanel
 * shows or hides it.
 */
using UnityEngine;

public class Item_Popup : MonoBehaviour {
    public UILabel itemName;
    public UILabel itemDesc;

    private UIPanel panel;

    void Start() {
        // Item presses reach this object only through this registration, so they need Start to
        // have run first.
        TagMgr.Item_Popup = this;
        panel = gameObject.GetComponent<UIPanel>();
        panel.enabled = false;
    }

    public void ShowInfo(int idx) {
        itemName.text = TableMgr.Item_Info_Name(itemName, idx);
        itemDesc.text = TableMgr.Item_Info_Desc(itemDesc, idx);
        panel.enabled = true;
    }

    public void Hide() {
        panel.enabled = false;
    }
}
