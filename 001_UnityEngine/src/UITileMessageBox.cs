/*
 * Popup that shows a message at a given world position; its tween replays from the start on each
 * show and is reset when hidden.
 */
using UnityEngine;
public class UITileMessageBox : MonoBehaviour {

    [SerializeField]
    DaldanexLabel m_messageLabel;
    [SerializeField]
    UITweener m_messageAnim;

    public void ShowMessageBox(string message,Vector3 uiPosition)
    {
        // Resetting first makes repeated calls replay the animation from the beginning.
        m_messageAnim.ResetToBeginning();
        m_messageLabel.Text = message;
        transform.position = uiPosition;
        m_messageAnim.PlayForward();
        gameObject.SetActive(true);
    }

    public void HideMessageBox()
    {
        m_messageAnim.ResetToBeginning();
        gameObject.SetActive(false);
    }

}
