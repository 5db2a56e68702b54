/*
 * One cell in the decoration list: it shows the decoration's render texture and a selection tick,
 * and on click it broadcasts PET_CHANGE_DECORATION with the decoration ID. SetDecoration must run
 * before DecorationCam is read; it also hands this icon back to the decoration.
 */
using UnityEngine;

public class UIDecorationIcon : MonoBehaviour
{
    public UITexture m_uiTexture;
    public UISprite m_tick;

    private Decoration m_decoration;

    public Camera DecorationCam
    {
        // Includes inactive children, so the camera is found even after it has been switched off.
        get { return m_decoration.GetComponentInChildren<Camera>(true); }
    }

    void Start ()
    {
        UIEvents();
    }

    private void UIEvents()
    {
        UIEventListener.Get(this.gameObject).onClick = OnClicked_SelectDecoration;
    }

    private void OnClicked_SelectDecoration(GameObject go)
    {
        if (m_decoration != null)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.PET_CHANGE_DECORATION, m_decoration.DecorationData.ID));
        }
    }

    public void SetSelected(bool b)
    {
        m_tick.gameObject.SetActive(b);
    }

    public void SetDecoration(Decoration decoration)
    {
        this.m_decoration = decoration;
        m_decoration.SetIcon(this);
    }

    public void SetRenderTexture(RenderTexture renderTexture)
    {
        m_uiTexture.mainTexture = renderTexture;
    }
}
