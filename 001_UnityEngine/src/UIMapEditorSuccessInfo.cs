/*
 * One success-condition row: it sets its message text and shows exactly one of the finished and
 * failed markers.
 */
using UnityEngine;
public class UIMapEditorSuccessInfo : MonoBehaviour {

    public DaldanexLabel m_message;
    public GameObject m_finished;
    public GameObject m_failed;

    public void ShowMessage(int conditionId,bool finish,int score,string msg)
    {
        m_message.Text = msg;
        SetFinished(finish);
    }

    private void SetFinished(bool b)
    {
        m_finished.SetActive(b);
        m_failed.SetActive(!b);
    }
}
