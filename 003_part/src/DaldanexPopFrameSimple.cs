/*
 * Runs a simple popup frame. OnStart moves the optional title and content objects under their
 * anchor transforms. Show activates the frame and enables its optional scale and alpha tweens.
 * Hide resets those tweens and then deactivates the frame. Confirm and Cancel pass the frame's
 * GameObject to whatever callbacks are assigned.
 */
using UnityEngine;

public class DaldanexPopFrameSimple : VeldaDexBase 
{
    [Tooltip("标题位置(使用者不用关心)")]
    public Transform m_titleTF;
    [Tooltip("内容位置(使用者不用关心)")]
    public Transform m_contentTF;
    [Tooltip("tween scale(使用者不用关心)")]
    public TweenScale m_tweenScale;
    [Tooltip("tween alpha(使用者不用关心)")]
    public TweenAlpha m_tweenAlpha;
    
    // prefab
    [Tooltip("标题prefab")]
    public GameObject m_title;
    [Tooltip("内容prefab")]
    public GameObject m_content;

    /// <summary>
    /// 相关事件
    /// </summary>
    public UIEventListener.VoidDelegate OnConfirm;
    public UIEventListener.VoidDelegate OnCancel;

    /// <summary>
    /// This is virtual so that subclasses can chain it and then set their own m_name.
    /// </summary>
    protected virtual void Awake()
    {
        m_name = "DaldanexLogic - PopFrameSimple";
    }

    protected override void OnStart()
    {
        base.OnStart();

        if (!isComponentValid(m_titleTF))
        {
            return;
        }

        if (!isComponentValid(m_contentTF))
        {
            return;
        }

        if (m_title != null)
        {
            // Setting transform.parent keeps the world position, so the local position is zeroed
            // next to snap the object onto the anchor.
            m_title.transform.parent = m_titleTF;
            m_title.transform.localPosition = Vector3.zero;
        }

        if (m_content != null)
        {
            m_content.transform.parent = m_contentTF;
            m_content.transform.localPosition = Vector3.zero;
        }
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    
    public void Show()
    {
        gameObject.SetActive(true);
        if (m_tweenAlpha != null)
        {
            m_tweenAlpha.enabled = true;
        }

        if (m_tweenScale != null)
        {
            m_tweenScale.enabled = true;
        }
    }

    public void Hide()
    {
        if (m_tweenAlpha != null)
        {
            // Resetting before deactivating means the next Show plays the tweens again from their
            // start.
            m_tweenAlpha.ResetToBeginning();
        }

        if (m_tweenScale != null)
        {
            m_tweenScale.ResetToBeginning();
        }
        gameObject.SetActive(false);
    }

    public void Confirm()
    {
        // With no callback assigned, Confirm does nothing.
        if (OnConfirm != null)
        {
            OnConfirm(this.gameObject);
        }
    }

    public void Cancel()
    {
        if (OnCancel != null)
        {
            OnCancel(this.gameObject);
        }
    }
}
