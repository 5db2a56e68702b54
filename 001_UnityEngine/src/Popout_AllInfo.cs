/*
 * Summary popup that fills its texts each time it opens. The data comes from the current stage,
 * the character level, the people manager and the map data. The four stage markers turn on
 * cumulatively, from the stage id. Nothing is cached, so each opening shows the values current at
 * that moment.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popout_AllInfo : PopoutBase
{
    public Text m_title;

    // Detail
    public Text m_levelTx;
    public Text m_prosperityTx;
    public Text m_allPeopleCountTx;
    public Text m_workPeoplePercentTx;
    public Text m_cityAreaTx;
    public Text m_useGridPercentTx;

    public GameObject m_state1;
    public GameObject m_state2;
    public GameObject m_state3;
    public GameObject m_state4;

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);

        TT2Helper.SetText(m_title, Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.StageData.NAME);
        // Cumulative: stage id 3 turns markers 1 to 3 on and marker 4 off.
        TT2Helper.SetGameObjectActive(m_state1, Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.StageData.ID >= 1);
        TT2Helper.SetGameObjectActive(m_state2, Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.StageData.ID >= 2);
        TT2Helper.SetGameObjectActive(m_state3, Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.StageData.ID >= 3);
        TT2Helper.SetGameObjectActive(m_state4, Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.StageData.ID >= 4);

        int allPeopleCount = TT2ControlCenter.Instance.m_peopleMgr.m_peopleCount;
        int workPeopleCount = TT2ControlCenter.Instance.m_peopleMgr.m_workPeopleCount;
        TT2Helper.SetText(m_levelTx, Singleton<GameSaver>.Instance.Recoder.m_char.m_level);
        TT2Helper.SetText(m_prosperityTx, TT2ControlCenter.Instance.m_mapData.m_prosperity.ToString());
        TT2Helper.SetText(m_allPeopleCountTx, allPeopleCount);
        // Shows the people manager's raw job count as it stands.
        TT2Helper.SetText(m_workPeoplePercentTx, TT2ControlCenter.Instance.m_peopleMgr.m_jobCount);
        TT2Helper.SetText(m_cityAreaTx, TT2ControlCenter.Instance.m_mapData.m_cityArea);
        // Used-grid percentage with no decimals: 30 used of 120 gives 25, shown as "25%". An area
        // of 0 gives Infinity or NaN text, because float division does not throw.
        TT2Helper.SetText(m_useGridPercentTx, string.Format("{0}%", ((float)TT2ControlCenter.Instance.m_mapData.m_useGrid / (float)TT2ControlCenter.Instance.m_mapData.m_cityArea * 100).ToString("f0")));
    }
}
