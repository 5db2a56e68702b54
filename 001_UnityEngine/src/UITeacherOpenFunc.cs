/*
 * Shows or hides a UI element depending on whether its function is unlocked in the saved data,
 * rechecking on every function-opening event and once in Awake. m_onFuctionOpen fires only when
 * the function goes from locked to unlocked, which also happens in Awake if it is already unlocked
 * while m_isUnlockFunc starts false.
 */
using UnityEngine;
using UnityEngine.Events;

public class UITeacherOpenFunc : MonoBehaviour {
    public ETeacherOpenFunctionType m_functionType;
    public bool m_isUnlockFunc;

    public UnityEvent m_onFuctionOpen;

    public CanvasGroup m_canvasGroup;
    void Awake() {
        GameSystem.EventMgr.AddListener(EEventType.TeacherOpenFunction, OnOpenFunc);
        OnOpenFunc();
    }
    void OnDestroy() {
        GameSystem.EventMgr.DetachListener(EEventType.TeacherOpenFunction, OnOpenFunc);
    }

    public bool OnOpenFunc(IEvent evt = null) {
        bool previousUnlock = m_isUnlockFunc;
        m_isUnlockFunc = Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(m_functionType);

        if (m_canvasGroup) {
            TT2Helper.SetGameObjectActive(m_canvasGroup, m_isUnlockFunc);
        }
        else {
            TT2Helper.SetGameObjectActive(gameObject, m_isUnlockFunc);
        }
        if (m_isUnlockFunc && !previousUnlock) {
            if (m_onFuctionOpen != null)
                m_onFuctionOpen.Invoke();
        }
        return false;
    }
}
