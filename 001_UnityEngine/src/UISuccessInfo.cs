/*
 * One line of the victory list. It shows a condition's success or failure message from the
 * success-condition table and switches between the finished and not-finished sprites.
 */
using UnityEngine;
public class UISuccessInfo : MonoBehaviour
{
    public DaldanexLabel m_message;
    public UISprite m_finishPic;
    public UISprite m_notFinishPic;
    public void ShowMessage(int conditionId, bool finish)
    {
        // The indexer throws on an unknown ID; callers check the table first.
        SUCCESS_CONDITIONS_DATA successData = DICT_SUCCESS_CONDITIONS.Para[conditionId];
        string message = finish ? successData.SUCCESS_MESSAGE : successData.FAILED_MESSAGE;
        m_message.Text = message;
        ShowFinish(finish);
    }
    void ShowFinish(bool finish)
    {
        m_finishPic.gameObject.SetActive(finish);
        m_notFinishPic.gameObject.SetActive(!finish);
    }
}
