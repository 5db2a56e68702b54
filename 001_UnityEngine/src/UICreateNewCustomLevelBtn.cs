/*
 * Shows the player's custom map count against a maximum. When clicked, it opens scene selection
 * for a new map only if the player owns at least one scene from DICT_SCENES; otherwise it shows a
 * toast.
 */
using UnityEngine;
using System.Collections.Generic;
using TelmeDex;

//玩家自定义关卡排行-新建关卡按钮
public class UICreateNewCustomLevelBtn : MonoBehaviour
{

    public DaldanexLabel m_mapCountLabel;

    int m_maxMapCount;
    int m_curMapCount;

    public void FillData(int maxMapCount)
    {
        m_maxMapCount = maxMapCount;
        // Resets the shown count, so a maxMapCount of 5 shows "0/5" until UpdateCurMapCount is
        // called.
        UpdateCurMapCount(0);

        UIEventListener.Get(this.gameObject).onClick = OnClick_CreateNewCustomMap;
    }

    public void UpdateCurMapCount(int curMapCount)
    {
        m_curMapCount = curMapCount;
        m_mapCountLabel.Text = string.Format("{0}/{1}", m_curMapCount, m_maxMapCount);
    }


    void OnClick_CreateNewCustomMap(GameObject go)
    {
        int count = 0;
        // Counts the scenes whose ID is found as an item in the saved bag; only zero versus
        // non-zero matters.
        foreach (KeyValuePair<int, SCENES_DATA> p in DICT_SCENES.Para)
        {
            ObjItem o = Singleton<GameSaver>.Instance.Recoder.Bag.FindItem(p.Key);
            if (o != null)
            {
                count += 1;
            }
        }
        if (count <= 0)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventArgs.ShowToast, "没有场景可以选择,快去通关主线获取场景吧!"));
            return;
        }

        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventArgs.MapEditor_SelectScene));
    }
}
