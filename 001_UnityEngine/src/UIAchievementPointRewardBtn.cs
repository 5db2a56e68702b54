/*
 * Claim button for the achievement level reward. A click sends a level-up request with an empty
 * body to the server. SetCanReceive switches the claimable and unclaimable sprites, the collider
 * and the NGUI button state together.
 */
using UnityEngine;
using csproto;

public class UIAchievementPointRewardBtn : MonoBehaviour
{
    public UISprite m_canReceive;
    public UISprite m_cantReceive;

    public BoxCollider m_collider;

    public UIButton m_btn;

    // Use this for initialization
    void Start()
    {
        UIEvents();
    }

    void UIEvents()
    {
        UIEventListener.Get(gameObject).onClick = (go) =>
        {
            OnClick_ReceiveReward();
        }; 
    }

    void OnClick_ReceiveReward()
    {
        var reqBody = new csproto.CSMsgReqBody();
        // Construct picks the protocol for the request type, and its returned ID is passed to
        // SendMsg. No fields are set on the body.
        GameSystem.NetSys.SendMsg(reqBody, reqBody.Construct(typeof(csproto.CSReqUpdateAchievementLevel)));
    }

    public void SetCanReceive(bool b)
    {
        m_canReceive.gameObject.SetActive(b);
        m_cantReceive.gameObject.SetActive(!b);

        // The collider is switched off together with the sprites while nothing can be claimed.
        m_collider.enabled = b;

        if (b)
        {
            m_btn.SetState(UIButtonColor.State.Normal, true);
        }
        else
        {
            m_btn.SetState(UIButtonColor.State.Disabled, true);
        }
    }
}
