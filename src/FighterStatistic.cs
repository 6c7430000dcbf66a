/*
 * Fills a fighter's stat panel. Update re-reads the localized captions every frame. SetValue,
 * called with a fighter index, adds the research bonuses to the table's base values, caps them at
 * the table maxima and sets whether the fix and reset buttons can be used.
 */
using UnityEngine;

public class FighterStatistic : MonoBehaviour {

    public UILabel[] label;

    public UILabel hp;
    public UILabel maxSpeed;
    public UILabel turnRate;
    public UILabel research;
    public UILabel fix;
    public UILabel reset;

    public UIButton btnFix;
    public UIButton btnReset;

    void Update() {
        fix.text = TableMgr.Text_UIGetText(fix, 138);
        reset.text = TableMgr.Text_UIGetText(reset, 139);
        label[1].text = TableMgr.Text_UIGetText(label[1], 28);
        label[2].text = TableMgr.Text_UIGetText(label[2], 29);
        label[3].text = TableMgr.Text_UIGetText(label[3], 30);
        label[4].text = TableMgr.Text_UIGetText(label[4], 223);
    }

    public void SetValue(int idx) {
        int head = TableMgr.GetResearchInstituteData(idx, TableMgr.eRESEARCH_TYPE.HP);
        int top = TableMgr.GetResearchInstituteData(idx, TableMgr.eRESEARCH_TYPE.SPEED);
        int research = Constant.Instance.GetResearchCnt(idx);
        int maxResearch = Constant.Instance.GetMaxResearchCnt(idx);
        // This is negative when the fighter's current research maximum is below the table's: a
        // table value of 10 and a current value of 8 give -2, which is shown in red and enables
        // the fix button.
        int fix = maxResearch - TableMgr.fighter[idx].MaxResearch;

        // The research bonus is added and the sum is then capped: base HP 500 plus 120 gives 620,
        // and with MaxHp 600 the label shows 600(+120) / 600.
        int hp = TableMgr.fighter[idx].HP + head;
        hp = hp > TableMgr.fighter[idx].MaxHp ? TableMgr.fighter[idx].MaxHp : hp;
        int maxTopSpeed = TableMgr.fighter[idx].TopSpeedUI + top;
        // Speed is capped at MaxTopSpeed times 12, which is also the figure shown after the slash.
        maxTopSpeed = maxTopSpeed > TableMgr.fighter[idx].MaxTopSpeed * 12 ? TableMgr.fighter[idx].MaxTopSpeed * 12 : maxTopSpeed;

        // The bracketed hex codes are NGUI colour tags, and each [-] ends one of them.
        this.hp.text = string.Format("[8C8AF1FF]{0:n0}[-][AFFF77FF](+{1})[-][8C8AF1FF] / {2:n0}[-]", hp, head, TableMgr.fighter[idx].MaxHp);
        maxSpeed.text = string.Format("[8C8AF1FF]{0:n0}Km[-][AFFF77FF](+{1})[-][8C8AF1FF] / {2:n0}Km[-]", maxTopSpeed, top, TableMgr.fighter[idx].MaxTopSpeed * 12);
        turnRate.text = string.Format("[8C8AF1FF]{0:n0}m/s[-]", TableMgr.fighter[idx].TurnRate);
        this.research.text = string.Format("{0} / {1}[FF0000FF]({2})[-]", research , maxResearch, fix);
        btnFix.isEnabled = (fix < 0);
        // Reset is offered only after at least one research has been done.
        btnReset.isEnabled = research > 0;
    }
}
