/*
 * Runs a trash drop target that appears only when its required function is unlocked, tracks
 * pointer hovering with a highlight, and hides the harvest UI while shown. It starts hidden, and
 * every hide path ends in OnHided, which deactivates it, clears hovering and the highlight, and
 * brings the harvest UI back.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UITrash : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
    public DaldanexAnimation m_animation;
    public AnimationClip m_showClip;
    public AnimationClip m_hideClip;

    public ETeacherOpenFunctionType m_requireFunction;

    public Image m_highLight;
    public RectTransform m_trashTrans;

    public bool IsHovering { get; private set; }

    public bool m_isTeaching;

    void Start() {
        OnHided();
    }

    /// <summary>
    /// During teaching, a call while already active is ignored. Clearing OnForwardFinished first
    /// drops any pending hide callback, so an interrupted hide cannot deactivate the trash after it
    /// reappears.
    /// </summary>
    public void Show() {
        if (gameObject.activeSelf && m_isTeaching) {
            return;
        }
        if (Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(m_requireFunction)) {
            TT2Helper.SetGameObjectActive(gameObject, true);
            m_animation.OnForwardFinished = null;
            m_animation.Play(DaldanexAnimation.PlayMode.eForward, m_showClip.name);

            if (TT2ControlCenter.Instance && TT2ControlCenter.Instance.m_uiController) {
                TT2ControlCenter.Instance.m_uiController.HideHarvest();
            }
        }
    }

    /// <summary>
    /// The hide clip plays only when the function is unlocked, no teaching is running and the
    /// animation object is active in the hierarchy; otherwise it hides at once. The callback clears
    /// itself so it runs only once.
    /// </summary>
    public void Hide() {
        if (Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(m_requireFunction) && !m_isTeaching) {
            if (m_animation.gameObject.activeInHierarchy) {
                m_animation.OnForwardFinished = () => {
                    m_animation.OnForwardFinished = null;
                    OnHided();
                };
                m_animation.Play(DaldanexAnimation.PlayMode.eForward, m_hideClip.name);
            }
            else {
                OnHided();
            }
        }
        else {
            OnHided();
        }
    }

    void OnHided() {
        TT2Helper.SetGameObjectActive(gameObject, false);

        IsHovering = false;
        if (m_highLight) {
            TT2Helper.SetGameObjectActive(m_highLight.gameObject, false);
        }

        if (TT2ControlCenter.Instance && TT2ControlCenter.Instance.m_uiController) {
            TT2ControlCenter.Instance.m_uiController.ShowHarvest();
        }
    }

    public void OnPointerEnter(PointerEventData eventData) {
        IsHovering = true;
        if (m_highLight) {
            TT2Helper.SetGameObjectActive(m_highLight.gameObject, true);
        }
    }

    public void OnPointerExit(PointerEventData eventData) {
        IsHovering = false;
        if (m_highLight) {
            TT2Helper.SetGameObjectActive(m_highLight.gameObject, false);
        }
    }
}
