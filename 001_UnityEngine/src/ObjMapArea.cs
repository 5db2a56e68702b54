/*
 * Keeps the id of the newest opened map area and a saved list of opened areas. Table rows for the
 * current and next area are cached on load and not saved. UpdateNextAreaData resolves the current
 * row and exposes a next row only when the current row's NEXT_ID belongs to the stage the player
 * is in. UnlockMapArea checks people count, bag items and duplicates against the current row, then
 * advances m_currentId, refreshes the cached rows and appends the new area. On first entry the
 * list starts with the first table entry, and the day and load callbacks are passed to every
 * opened area.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// 存储地图所开启的区域
/// </summary>
[Serializable]
public class ObjMapArea : ISaveData
{
    public int m_currentId;

    [NonSerialized, XmlIgnore]
    public MAP_AREA_DATA m_CURRENT_DATA;

    [NonSerialized, XmlIgnore]
    public MAP_AREA_DATA m_NEXT_DATA;

    [XmlIgnore]
    public bool IsUnlockOneArea
    {
        get
        {
            // The first area is added at first entry, so more than one entry means at least one
            // area was unlocked beyond it.
            return m_openAreaDatas.Count > 1;
        }
    }

    public List<ObjMapOpenAreaData> m_openAreaDatas = new List<ObjMapOpenAreaData>();


    #region ISaveData
    public void OnFirstEnterGame()
    {
        //拿到第一个元素
        foreach (var item in DICT_MAP_AREA.Para)
        {
            // Takes whichever entry the dictionary enumerates first and stops.
            m_currentId = item.Key;
            m_openAreaDatas.Add(new ObjMapOpenAreaData(m_currentId));
            break;
        }
    }

    public void OnMorrowEnterGame()
    {
        foreach (var item in m_openAreaDatas)
        {
            item.OnMorrowEnterGame();
        }
    }

    public void OnEnterGame(int offlineSeconds)
    {
        //获取当前地图和下一个出生点的id数据
        UpdateNextAreaData();

        foreach (var item in m_openAreaDatas)
        {
            item.OnEnterGame(offlineSeconds);
        }
    }
    #endregion

    //解锁新的地图区域
    public UnlockMapAreaRes UnlockMapArea(int peopleCount)
    {
        UnlockMapAreaRes res = new UnlockMapAreaRes();
        if (m_CURRENT_DATA == null)
        {
            res.m_resState = UnlockMapAreaRes.EUnlockAreaState.Fail;
            TT2Helper.ShowTips("解锁失败");
            return res;
        }
        if (m_NEXT_DATA == null)
        {
            res.m_resState = UnlockMapAreaRes.EUnlockAreaState.NotNextArea;
            TT2Helper.ShowTips("没有可以解锁的下一个区域");
            return res;
        }
        // Requirements come from the row of the area being left, not from the row of the area
        // being opened.
        if (peopleCount < m_CURRENT_DATA.UNLOCK_PEOPLE_COUNT)
        {
            res.m_resState = UnlockMapAreaRes.EUnlockAreaState.NotEnoughPeople;
            TT2Helper.ShowTips("人数不足");
            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Error);
            return res;
        }
        // The item check applies only when the row lists exactly an item id and an amount with a
        // positive id; any other shape skips it.
        if ((m_CURRENT_DATA.UNLOCK_NEED_ITEM.Length == 2) && (m_CURRENT_DATA.UNLOCK_NEED_ITEM[0] > 0) &&
            Singleton<GameSaver>.Instance.Recoder.m_bag.Contains(m_CURRENT_DATA.UNLOCK_NEED_ITEM[0], m_CURRENT_DATA.UNLOCK_NEED_ITEM[1]) == false)
        {
            res.m_resState = UnlockMapAreaRes.EUnlockAreaState.NotEnoughResources;
            TT2Helper.ShowTips("资源不足");
            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Resources_NoEnough);
            return res;
        }
        // Keeps an already opened area from being added to the list a second time.
        if (m_openAreaDatas.Exists(x => x.m_areaId == m_CURRENT_DATA.NEXT_ID) == true)
        {
            res.m_resState = UnlockMapAreaRes.EUnlockAreaState.AlreadyUnlock;
            TT2Helper.ShowTips("该区域已解锁");
            return res;
        }

        res.m_resState = UnlockMapAreaRes.EUnlockAreaState.Success;
        m_currentId = m_CURRENT_DATA.NEXT_ID;
        // Must run after m_currentId changes, so the cached rows, HasNextArea and the next
        // requirements describe the new area.
        UpdateNextAreaData();

        ObjMapOpenAreaData data = new ObjMapOpenAreaData(m_currentId);
        // Loads its table row right away, as OnEnterGame does for areas restored from the save.
        data.OnEnterGame(0);
        m_openAreaDatas.Add(data);
        return res;
    }

    //更新当前区域和下一个区域的数据
    public void UpdateNextAreaData()
    {
        // Cleared first, so a stage mismatch or a missing row leaves no next area; TryGetValue
        // sets m_CURRENT_DATA to null when m_currentId has no row.
        m_NEXT_DATA = null;
        if (DICT_MAP_AREA.Para.TryGetValue(m_currentId, out m_CURRENT_DATA))
        {
            if (TT2Helper.GetStageIDByAreaID(m_CURRENT_DATA.NEXT_ID) == Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.m_stageID)
            {
                DICT_MAP_AREA.Para.TryGetValue(m_CURRENT_DATA.NEXT_ID, out m_NEXT_DATA);
            }
        }
    }

    /// <summary>
    /// 判断该区域有没有被开启过
    /// </summary>
    public bool NewAreaHadShown(int areaID)
    {
        var data = m_openAreaDatas.Find(x => x.m_areaId == areaID);
        return data != null && data.m_isShowedNextArea == true;
    }

    public void OnFirstShowNewArea(int areaID)
    {
        var data = m_openAreaDatas.Find(x => x.m_areaId == areaID);
        if (data != null)
        {
            data.m_isShowedNextArea = true;        //区域已经被玩家查看过
        }
    }

    public bool AreaIsUnlock(int areaId)
    {
        return m_openAreaDatas.Exists(x => x.m_areaId == areaId);
    }

    public bool HasNextArea()
    {
        return m_NEXT_DATA != null;
    }

    public int GetNextAreaId()
    {
        if (m_CURRENT_DATA == null)
        {
            return 0;
        }
        return m_CURRENT_DATA.NEXT_ID;
    }

    public int GetUnlockPeopleCount()
    {
        return m_CURRENT_DATA.UNLOCK_PEOPLE_COUNT;
    }
}

/// <summary>
/// 存储每一块区域的数据
/// </summary>
[Serializable]
public class ObjMapOpenAreaData : ISaveData
{
    public int m_areaId;

    public bool m_isShowedNextArea;     // 该区域是否为新开启的区域

    [NonSerialized, XmlIgnore]
    private MAP_AREA_DATA m_DATA;

    public ObjMapOpenAreaData()
    {

    }


    public ObjMapOpenAreaData(int areaId)
    {
        m_areaId = areaId;
        m_isShowedNextArea = false;
    }


    #region ISaveData
    public void OnFirstEnterGame()
    {

    }

    public void OnMorrowEnterGame()
    {

    }

    public void OnEnterGame(int offlineSeconds)
    {
        DICT_MAP_AREA.Para.TryGetValue(m_areaId, out m_DATA);
    }
    #endregion
}

public class UnlockMapAreaRes
{
    //使用解锁新地图区域的结果
    public enum EUnlockAreaState
    {
        NotEnoughPeople,            //人数不足
        NotEnoughResources,         //文具不够
        NotNextArea,                //没有可以解锁的下一个区域
        AlreadyUnlock,              //该区域已解锁
        Fail,                       //解锁失败
        Success,                    //解锁成功
    }

    public EUnlockAreaState m_resState = EUnlockAreaState.Fail;
}
