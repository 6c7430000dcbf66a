/*
 * Shows one episode entry's medal, lock and name from save data and, when the episode is unlocked,
 * opens its mission info on click. LateUpdate reloads the entry every frame from the save array
 * picked by EpisodeCtl.GetGroup(), so the display follows save changes with no explicit refresh
 * call, and OnClick acts on the state that refresh left.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]

public class EpisodeOnClick : MonoBehaviour {

    public int epIndex = 0;
    public UILabel LabelClear;
    public UILabel LabelName;
    public UISprite medal_s;
    public GameObject img_lock;

    /// <summary>
    /// Save value for this episode, refreshed each LateUpdate; 0 means locked, and it stays 0 until
    /// the first refresh, so clicks before that are ignored.
    /// </summary>
    private byte state = 0;
    private string MD_img_medal01 = "MD_img_medal01";
    private string MD_img_medal02 = "MD_img_medal02";
    private string MD_img_medal03 = "MD_img_medal03";

    void Start() {
        LabelClear.enabled = false;
    }

    void SetEpisode()
    {
        int _group = EpisodeCtl.GetGroup();

        if (_group == 1)
        {
            state = Constant.Instance.saveData1[epIndex];
        }
        else
        {
            state = Constant.Instance.saveData2[epIndex];
        }

        // Higher save values pick earlier sprites, so 3 shows medal01 and 1 shows medal03; any
        // value outside 1 to 3 hides the medal.
        if (state == 3)
        {
            medal_s.spriteName = MD_img_medal01;
            medal_s.enabled = true;
        }
        else if (state == 2)
        {
            medal_s.spriteName = MD_img_medal02;
            medal_s.enabled = true;
        }
        else if (state == 1)
        {
            medal_s.spriteName = MD_img_medal03;
            medal_s.enabled = true;
        }
        else
        {
            medal_s.enabled = false;
        }

        if (state == 0)
        {
            img_lock.SetActive(true);
        }
        else
        {
            img_lock.SetActive(false);
        }

        int _episodeidx = EpisodeCtl.GetEpisodeIndex(epIndex);
        LabelName.text = TableMgr.EpisodeGetText(_episodeidx);
    }

    void LateUpdate() {
        SetEpisode();
    }

    void OnClick() {

        if (state == 0)
        {
            return;
        }

        // Difficulty and the selected episode are set before SetMissionUpdate runs and the mission
        // info view opens.
        DifficultyBtn.DifficultyLevel = 0;
        EpisodeCtl.selectIdx = epIndex;
        EpisodeCtl.SetMissionUpdate();
        TagMgr.MainUIMgr.MissionEp_GoMissionInfo();
    }
}
