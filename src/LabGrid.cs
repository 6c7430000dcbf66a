/*
 * Builds one research tab's row of LabOnClick cells once, then refills them for the grade of the
 * currently selected fighter. Start creates the cells and spaces them out. ResetData, which
 * Lab.SetGrid also calls, shows the first list.Count cells and hides the rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class LabGrid : MonoBehaviour {

    public GameObject item;
    public short tabIndex;
    public UIGrid grid;

    private GameObject[] objs;
    private LabOnClick[] items;

    void Start() {
        if (grid == null) {
            grid = GetComponent<UIGrid>();
        }

        // Cells are made for the grade with the most rows in this tab, and ResetData fills them,
        // so any fighter's rows fit; cells past the selected grade's rows are hidden.
        int cellCnt	                = 0;
        foreach (List<short> rows in TableMgr.researchTabGradeLink[tabIndex].Values) {
            cellCnt                 = rows.Count > cellCnt ? rows.Count : cellCnt;
        }

        objs						= new GameObject[cellCnt];
        items						= new LabOnClick[cellCnt];

        for (int i = 0; i < objs.Length; ++i) {
            objs[i]                 = Instantiate(item, Vector3.zero, Quaternion.identity) as GameObject;
            objs[i].transform.SetParent(transform);
            objs[i].transform.localScale = Vector3.one;
            // Cells are placed left to right, one cellWidth apart: the third cell sits at 2 *
            // cellWidth.
            objs[i].transform.localPosition = new Vector3(i * grid.cellWidth, 0f, 0f);
            items[i]                = objs[i].GetComponent<LabOnClick>();
        }
        ResetData();
    }

    public void ResetData() {
        // Lab.SetGrid can call this before Start has created the cells; in that case it does
        // nothing, and Start's own call fills them.
        if (objs == null) {
            return;
        }

        // Rows come from this tab's table, keyed by the grade of the fighter chosen in MainPivot.
        List<short> list            = TableMgr.researchTabGradeLink[tabIndex][TableMgr.fighter[MainPivot.selectIdx].Grade];
        for (int i = 0; i < objs.Length; ++i) {
            objs[i].SetActive(i < list.Count);
            if (i < list.Count) {
                items[i].SetValue(list[i]);
            }
        }
    }
}
