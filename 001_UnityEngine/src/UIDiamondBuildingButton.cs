/*
 * Opens the diamond buildings popup on click and keeps a red point on the button in step with
 * unlock records and combination data. The point is refreshed on Start and on each of the three
 * red point events the button listens to.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIDiamondBuildingButton : MonoBehaviour
{
    public Image m_redPoint;
    public Button m_button;

    void Awake()
    {
        GameSystem.EventMgr.AddListener((int)GameEventType.ReddotChanged, OnUpdateRedPoint);
        GameSystem.EventMgr.AddListener((int)GameEventType.DiamondUnlockBuildingUpdateRedpoint, OnUpdateRedPoint);
        GameSystem.EventMgr.AddListener((int)GameEventType.CombinationUpdateRedPoint, OnUpdateRedPoint);
    }

    void Start()
    {
        m_button.onClick.AddListener(() =>
        {
            GameSystem.EventMgr.TriggerEvent(new ShowPopout_HandlerEventArgs(EPopoutType.DiamondBuildings));
        });

        TT2Helper.SetGameObjectActive(m_button.gameObject, true);

        OnUpdateRedPoint();
    }
    void OnDestroy()
    {
        GameSystem.EventMgr.DetachListener((int)GameEventType.ReddotChanged, OnUpdateRedPoint);
        GameSystem.EventMgr.DetachListener((int)GameEventType.DiamondUnlockBuildingUpdateRedpoint, OnUpdateRedPoint);
        GameSystem.EventMgr.DetachListener((int)GameEventType.CombinationUpdateRedPoint, OnUpdateRedPoint);
    }

    /// <summary>
    /// Lights the red point at the first hit among three cases: an unlock record flagged for a red
    /// point with a nonzero series, a combination marked new even while locked, or an unlocked
    /// combination whose reward is unclaimed. This check is broader than the per-series check in
    /// UIBuildingTypeIcon, which counts new combinations only when they are unlocked and only for
    /// its own series.
    /// </summary>
    bool OnUpdateRedPoint(IEvent evt = null)
    {
        //检查所有未领取奖励的解锁建筑，解锁未查看的建筑
        foreach (var data in Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.m_unlockBuildingData)
        {
            if (data.m_needShowRedPoint && data.m_seriesId != 0)
            {
                TT2Helper.SetGameObjectActive(m_redPoint.gameObject, true);
                return false;
            }
        }
        //检查所有建筑组合
        foreach (var data in Singleton<GameSaver>.Instance.Recoder.m_combination.m_datas)
        {
            //如果组合是新的
            if (data.m_isNew)
            {
                TT2Helper.SetGameObjectActive(m_redPoint.gameObject, true);
                return false;
            }
            //如果有可以领取的奖励
            if (!data.m_lock && !data.m_getReward)
            {
                TT2Helper.SetGameObjectActive(m_redPoint.gameObject, true);
                return false;
            }
        }
        TT2Helper.SetGameObjectActive(m_redPoint.gameObject, false);
        return false;
    }
}
