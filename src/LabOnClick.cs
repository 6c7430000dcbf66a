/*
 * One research row cell in a LabGrid. SetValue shows the row's name and price icons, plus either
 * "-" when the row is maxed or its cost against the user's holdings. OnClick selects the row in
 * Lab and moves the shared selector onto this cell. The fighter comes from the static Lab.index.
 */
using System;
using UnityEngine;

public class LabOnClick : MonoBehaviour {

    public UISprite iconItem;
    public UISprite iconType1;
    public UISprite iconType2;
    public UILabel labelName;
    public UILabel labelType1;
    public UILabel labelType2;
    public UILabel labelButton;
    public UIButton button;

    /// <summary>
    /// The research row shown by this cell, passed to Lab.SelItem on click.
    /// </summary>
    private int index;

    /// <summary>
    /// Separators used to split the research type text.
    /// </summary>
    string[] s = new string[2] { " / ", "-" };

    /// <summary>
    /// Red have/need format for a price the user cannot cover; format2 is the white version.
    /// </summary>
    string format = "[FF0000FF]{0:n0}/{1:n0}[-]";
    string format2 = "[FFFFFFFF]{0:n0}/{1:n0}[-]";

    public void SetValue(int idx) {
        index                       = idx;
        short type					= TableMgr.researchInstitute_Info[index].UPType;
        int priceMemo               = TableMgr.researchInstitute_Info[index].PriceType1;
        int priceMemo2              = TableMgr.researchInstitute_Info[index].PriceType2;

 		iconType1                   .spriteName = TableMgr.item_info[priceMemo].imageName;
		iconType2.gameObject.SetActive(priceMemo2 >= 0);
		labelType2.gameObject.SetActive(priceMemo2 >= 0);
		// When the text contains a separator, the name is the part after the first one, so "A / B"
		// gives "B"; text with no separator is used whole.
		string[]	enumTEXT          = TableMgr.researchType[TableMgr.researchInstitute_Info[index].UPType].Text.Split(s, StringSplitOptions.None);
        labelName.text              = enumTEXT.Length > 1 ? enumTEXT[1] : enumTEXT[0];

        // Research types 0 to 13 replace that name with a localized caption; any other type keeps
        // the split text.
        switch(TableMgr.researchInstitute_Info[index].UPType) {
            case 0			: labelName.text = TableMgr.Text_UIGetText(labelName, 28); break;
		    case 1          : labelName.text = TableMgr.Text_UIGetText(labelName, 29); break;
		    case 2			: case 10		: labelName.text = TableMgr.Text_UIGetText(labelName, 224); break;
		    case 3			: case 5		: case 8		: case 11		: labelName.text = TableMgr.Text_UIGetText(labelName, 216); break;
		    case 4			: case 7		: labelName.text = TableMgr.Text_UIGetText(labelName, 225); break;
		    case 6			: case 9		: labelName.text = TableMgr.Text_UIGetText(labelName, 219); break;
			case 12			: labelName.text = TableMgr.Text_UIGetText(labelName, 217); break;
			case 13			: labelName.text = TableMgr.Text_UIGetText(labelName, 87); break;
		}
		
		if (TableMgr.GetResearchInstituteCount(Lab.index, (TableMgr.eRESEARCH_TYPE)type) >= 15 ||	 // 연구 레벨이 넘었거나
			(type != 13 && TableMgr.GetAirplaneData(Lab.index, (TableMgr.eRESEARCH_TYPE)type) >= TableMgr.GetMaxData(Lab.index, (TableMgr.eRESEARCH_TYPE)type)) || 	// 현재값이 Max값보다 크거나 같은데
			(  type == 13 		&& TableMgr.GetAirplaneData(Lab.index, (TableMgr.eRESEARCH_TYPE)type) <= TableMgr.GetMaxData(Lab.index, (TableMgr.eRESEARCH_TYPE)type))) {	// 자동조준이고 최대치일 때
            labelType1.text         = "-";
			// A negative second price type means there is only one price, so its icon and label
			// are hidden; they show again when the cell is reused for a two-price row.
			if (priceMemo2 >= 0) {
				iconType2.spriteName	= TableMgr.item_info[priceMemo2].imageName;
				labelType2.text			= "-";
			}
			else {
				iconType2.gameObject.SetActive(false);
				labelType2.gameObject.SetActive(false);
			}
        }
        else {
            int[] priceValue        = TableMgr.GetResearchInstitutePrice(Lab.index, (TableMgr.eRESEARCH_TYPE)TableMgr.researchInstitute_Info[index].UPType, index);
            int currentCnt1         = Constant.Instance.GetUserItemCnt(priceMemo);
            int currentCnt2         = Constant.Instance.GetUserItemCnt(priceMemo2);

            // With 30 owned against a price of 50, the first label shows 30/50 in red; when enough
            // is owned it shows only the price.
            bool isEnough1          = currentCnt1 >= priceValue[0];
            bool isEnough2          = currentCnt2 >= priceValue[1];
            labelType1.text         = isEnough1 ? priceValue[0].ToString("n0") : string.Format(format, currentCnt1, priceValue[0]);
			if (priceMemo2 >= 0) {
				iconType2.spriteName    = TableMgr.item_info[priceMemo2].imageName;
				// The second price always shows have/need, in white when covered and red when not.
				labelType2.text         = isEnough2 ? string.Format(format2, currentCnt2, priceValue[1].ToString("n0")) : string.Format(format, currentCnt2, priceValue[1].ToString("n0"));
			}
			else {
				iconType2.gameObject.SetActive(false);
				labelType2.gameObject.SetActive(false);
			}
        }
    }

	public static int selectedIndex = 0;
    void OnClick() {
        TagMgr.lab.SelItem(index);
        // The single selector is reparented to the clicked cell and centred on it.
        TagMgr.lab._Selector.parent = transform;
		TagMgr.lab._Selector.localPosition = Vector3.zero;
    }
}
