/*
 * Shows the item info popup for itemIdx while pressed and hides it on release.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public int itemIdx;

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            TagMgr.Item_Popup.ShowInfo(itemIdx);
        }
        else
        {
            TagMgr.Item_Popup.Hide();
        }
    }
}
