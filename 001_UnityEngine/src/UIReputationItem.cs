/*
 * Shows the saved character reputation in a text field, once on awake and again each time an
 * UpdateReputation event arrives through the event map.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIReputationItem : UIBase
{
    public Text m_reputationTx;
    protected override void OnAwaked() {
        UpdateReputation();
    }
    protected override SysEventData[] GetUIEventMap() {
        return new SysEventData[] {
            new SysEventData(EEventType.UpdateReputation, UpdateReputation)
        };
    }

    /// <summary>
    /// The optional argument lets OnAwaked call this without an event.
    /// </summary>
    private bool UpdateReputation(IEvent evt = null) {
        TT2Helper.SetText(m_reputationTx, Singleton<GameSaver>.Instance.Recoder.m_char.Reputation);
        return true;
    }
}
