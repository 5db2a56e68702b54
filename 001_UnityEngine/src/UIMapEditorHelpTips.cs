/*
 * Help popup for the level-custom game state. On the show event it gathers the help rows for that
 * state, sorts them by SORT, joins their translated descriptions with newlines and opens the pop
 * frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMapEditorHelpTips : UIBase
{
    public DaldanexPopFrameSimple m_helpPopFrame;
    public DaldanexLabel m_tips;
    #region VirtualFunc

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] 
        {
            new SysEventData(EEventType.MapEditorTips_ShowTips,Show),
            new SysEventData(EEventType.MapEditorTips_HideTips,Hide)
        };
    }
    protected override void OnStarted()
    {
        UIEvents();
    }
    protected override void OnDestroyed()
    {

    }

    protected override void OnShowed(IEvent evt)
    {
        int system_type = (int)EGameStateType.LevelCustom;
        List<HELPTIPS_DATA> dataList = new List<HELPTIPS_DATA>();
        //获得待显示帮助列表
        foreach (KeyValuePair<int, HELPTIPS_DATA> data in DICT_HELPTIPS.Para)
        {
            if (system_type == data.Value.GAME_SYSTEM_TYPE)
            {
                dataList.Add(data.Value);
            }
        }
        //根据sort排序
        dataList.Sort((x, y) => { return (x.SORT).CompareTo(y.SORT); });
        string tips = string.Empty;
        for (int i = 0; i < dataList.Count; i++)
        {
            tips += DaldanexLabelLocalization.GetTranslageText(dataList[i].DESCRIPTION);
            // No newline is added after the last entry. An empty list gives empty text.
            if (i != dataList.Count - 1) tips += "\n";
        }
        m_tips.Text = tips;
        m_helpPopFrame.Show();
    }
    protected override void OnHided(IEvent evt)
    {
    }
    #endregion
    private void UIEvents()
    {

    }
}
