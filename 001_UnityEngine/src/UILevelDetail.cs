/*
 * Sliding panel for one level's details, driven by the LevelDetailWillShow and LevelDetailWillHide
 * events. Showing fills the reward icons and description, then plays the position tween forward.
 * The mask collider is turned on only when a tween finishes while the detail is showing. That mask
 * acts as a gate: OnShowed does nothing while it is on, and a mask click hides the panel only
 * while it is on. The enter button raises EnterLevel with the shown level's id.
 */
using System.Collections.Generic;
using UnityEngine;
using TelmeDex;

public class UILevelDetail : UIBase
{
    public UIButton m_enterBtn;
    public DaldanexLabel m_detail;
    public BoxCollider m_mask;
    public TweenPosition m_tweenPosition;
    public UIGrid m_rewardGrid;
    public UITexture m_rewardPrefab;

    private LEVELS_DATA m_levelData;
    /// <summary>
    /// Read by OnTweenFinish to decide whether the mask ends up on or off.
    /// </summary>
    private bool m_isShowingDetail;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] 
        {
            new SysEventData((int)EventId.LevelDetailWillHide, Hide),
            new SysEventData((int)EventId.LevelDetailWillShow, Show),
        };
    }
    protected override void OnStarted()
    {
        UIEvents();
        Hide();
    }
    private void UIEvents()
    {
        m_tweenPosition.SetOnFinished(OnTweenFinish);
        UIEventListener.Get(m_enterBtn.gameObject).onClick = (GameObject x) => { OnClick_EnterLevel(); };
        UIEventListener.Get(m_mask.gameObject).onClick = (GameObject x) => { OnClick_HideDetail(); };
    }

    private void OnClick_EnterLevel()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.EnterLevel, m_levelData.ID));
    }

    private void OnClick_HideDetail()
    {
        // The mask is off during the forward slide, so a click before the slide has finished is
        // ignored.
        if (m_mask.enabled)
        {
            m_tweenPosition.PlayReverse();
            m_tweenPosition.ResetToBeginning();
            m_isShowingDetail = false;
        }
    }
    protected override void OnShowed(IEvent evt = null)
    {
        // Once the mask is on, repeated show events are ignored until a hide turns it off.
        if (!m_mask.enabled)
        {
            NGUITools.DestroyChildren(m_rewardGrid.transform);
            Debugger.LogDebug("[kovo] 关卡详情显示！！TWEENPOSITION:{0}", m_tweenPosition.transform.localPosition);
            // The first parameter must be LEVELS_DATA. The as-cast yields null for anything else,
            // and the next line then fails.
            m_levelData = evt.GetParam1() as LEVELS_DATA;
            List<string> icons = new List<string>();
            // Icons are built in a fixed order: the reward tile, then behaviours, then actions,
            // then scenes. Every id must exist in its table.
            icons.Add(DICT_TILE_PREFAB.Para[m_levelData.REWARD_TILE].ICON);
            foreach (var id in m_levelData.REWARD_BEHAVIOR)
            {
                icons.Add(DICT_TILE_BEHAVIOR_PREFAB.Para[id].ICON_REWARD);
            }
            foreach (var id in m_levelData.REWARD_ACTION)
            {
                icons.Add(DICT_CODE_ACTIONS.Para[id].ICON);
            }
            foreach (var id in m_levelData.REWARD_SCENES)
            {
                icons.Add(DICT_SCENES.Para[id].ITEM_ICON);
            }
            foreach (string iconPath in icons)
            {
                CreateRewardIcon(iconPath);
            }
            m_rewardGrid.Reposition();

            m_detail.Text = m_levelData.DESCRIPTION;
            m_tweenPosition.PlayForward();
            m_isShowingDetail = true;
        }
    }

    protected override void OnHided(IEvent evt = null)
    {
        Debugger.LogDebug("[kovo] 关卡详情收起！！TWEENPOSITION:{0}", m_tweenPosition.transform.localPosition);
        m_tweenPosition.Play(false);
        m_isShowingDetail = false;
        // Turning the mask off right away lets the next show event pass the gate in OnShowed.
        m_mask.enabled = false;
    }

    private void OnTweenFinish()
    {
        Debugger.LogDebug("[kovo] TWEENPOSITION:{0}", m_tweenPosition.transform.localPosition);
        // After the forward tween, m_isShowingDetail is true and the mask comes on. After a hide
        // it stays off.
        m_mask.enabled = m_isShowingDetail;
    }

    private void CreateRewardIcon(string iconPath)
    {
        UITexture icon = Instantiate(m_rewardPrefab);
        // Each reward gets a new copy of the prefab. The previous copies are destroyed at the
        // start of OnShowed.
        icon.mainTexture = ResLoader.Load<Texture>(iconPath);
        icon.transform.parent = m_rewardGrid.transform;
        icon.transform.localScale = Vector3.one;
        icon.gameObject.SetActive(true);
    }
}
