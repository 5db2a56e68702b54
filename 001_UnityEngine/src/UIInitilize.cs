/*
 * Reveals the battle UI after the dialogue: the close button and the top and left panels at once,
 * and the run list lock 0.3 s later.
 */
using UnityEngine;

public class UIInitilize : MonoBehaviour {

    public UIRunListPanel   m_runListPanel;
    public UICloseButton    m_closeBtn;

    public UILeftPanel      m_leftPanel;
    public UITopPanel       m_topPanel;


    public void ShowUI()
    {
        m_closeBtn.Show();
        m_topPanel.Show();
        m_leftPanel.Show();

        Invoke("ShowLock", 0.3f);
    }

    void ShowLock()
    {
        m_runListPanel.ShowLock();
    }
}
