/*
 * A toggleable drawer: the button flips between Show and Hide. Each state change swaps the button
 * icon, plays the DOTween animation forward or backward, and invokes the matching callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIDrawer : UIBase
{
    public UIDrawerState m_curState;
    public Button m_btn;
    public Image m_btnIcon;

    public UIDrawerState m_startState = UIDrawerState.Hide;
    public EAtlasType m_atlasType = EAtlasType.Function;
    public EIconType m_showIconType = EIconType.Icon_Telephone_1;
    public EIconType m_hideIconType = EIconType.Icon_Telephone;

    public Action m_onHide;
    public Action m_onShow;

    public DG.Tweening.DOTweenAnimation m_showAnim;

    protected override void OnAwaked() {
        if (m_btn) {
            // Clicks do nothing while the state is None.
            m_btn.onClick.AddListener(() => {
                switch (m_curState) {
                    case UIDrawerState.Show:
                        Hide();
                        break;
                    case UIDrawerState.Hide:
                        Show();
                        break;
                    default:
                        break;
                }
            });
        }
        // If m_curState already equals the start state, the call returns at once and no icon,
        // animation or callback is applied.
        switch (m_startState) {
            case UIDrawerState.Hide:
                Hide();
                break;
            case UIDrawerState.Show:
                Show();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Repeated calls in the same state return early, so callbacks fire only on a change.
    /// </summary>
    public void Show() {
        if (m_curState == UIDrawerState.Show) {
            return;
        }
        m_curState = UIDrawerState.Show;
        // The icon loads only when both the atlas and the icon type are set.
        if (m_atlasType != EAtlasType.None && m_showIconType != EIconType.None) {
            TT2Helper.LoadSprite(m_btnIcon, m_showIconType, m_atlasType);
        }
        m_showAnim.DOPlayForward();
        if (m_onShow != null) {
            m_onShow();
        }
    }

    public void Hide() {
        if (m_curState == UIDrawerState.Hide) {
            return;
        }
        m_curState = UIDrawerState.Hide;
        if (m_atlasType != EAtlasType.None && m_hideIconType != EIconType.None) {
            TT2Helper.LoadSprite(m_btnIcon, m_hideIconType, m_atlasType);
        }
        m_showAnim.DOPlayBackwards();
        if (m_onHide != null) {
            m_onHide();
        }
    }

    /// <summary>
    /// From Show, this runs the full hide-then-show sequence and replays the animation and both
    /// callbacks; from Hide, Hide returns early and only Show runs.
    /// </summary>
    public void ReShow() {
        Hide();
        Show();
    }

    public enum UIDrawerState
    {
        None,
        Show,
        Hide
    }
}
