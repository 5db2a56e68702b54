/*
 * RequestCount wraps at five: any set to 5 or more resets it to 0 and sets GameManager's client
 * state to None.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UILoginScene : UIPrefab {

    // debug 用来同btn1的右键菜单发送url请求用的
    int m_requestCount = 0;
    public int RequestCount {
        get {
            return m_requestCount;
        }
        set {
            m_requestCount = value;
            if (m_requestCount >= 5) {
                m_requestCount = 0;
                GameManager.Instance.ClientState = EClientState.None;

            }
        }
    }
}
