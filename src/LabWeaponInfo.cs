using UnityEngine;

/// <summary>
/// Weapon stats of one fighter in the lab: one label per research type from BULLET_LOAD (2) to
/// FIRE_RELOAD (13), each showing the current value and its cap.
/// </summary>
public class LabWeaponInfo : MonoBehaviour {

    /// <summary>
    /// Indexed by research type - 2, so labels[0] is BULLET_LOAD and labels[11] is FIRE_RELOAD.
    /// </summary>
    public UILabel[] labels;

    public void SetValue(int fighter) {
        for (int type = (int)TableMgr.eRESEARCH_TYPE.BULLET_LOAD; type <= (int)TableMgr.eRESEARCH_TYPE.FIRE_RELOAD; ++type) {
            float value = TableMgr.GetAirplaneData(fighter, (TableMgr.eRESEARCH_TYPE)type);
            int max = TableMgr.GetMaxData(fighter, (TableMgr.eRESEARCH_TYPE)type);
            // Reload time moves in steps of 0.1, so it keeps one decimal.
            string format = (type == (int)TableMgr.eRESEARCH_TYPE.FIRE_RELOAD) ? "[8C8AF1FF]{0:n1}[-][8C8AF1FF] / {1:n1}[-]" : "[8C8AF1FF]{0:n0}[-][8C8AF1FF] / {1:n0}[-]";
            labels[type - (int)TableMgr.eRESEARCH_TYPE.BULLET_LOAD].text = string.Format(format, value, max);
        }
    }
}
