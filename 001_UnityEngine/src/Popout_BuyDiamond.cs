/*
 * Lets the player watch an ad for diamonds, with a daily limit and a reward that grows with each
 * purchase already made today. The limits come from server constants read once in OnAwaked.
 * ShowTips recomputes the remaining count and the next reward on show and after each successful
 * ad. OnAdFinished grants whatever m_buyCount ShowTips stored last.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popout_BuyDiamond : PopoutBase
{
    public Button m_confirmBtn;
    public Text m_buyCountTx;
    public Text m_leftTimeTx;
    public Transform m_diamondTrans;

    /// <summary>
    /// Reward for the next ad. Only ShowTips writes it, and OnAdFinished uses it as is.
    /// </summary>
    private int m_buyCount;

    private int m_adTimeLimit;
    private int m_firstBuyCount;//首次购买钻石数量
    private int m_buyCountAddCount;

    protected override void OnAwaked()
    {
        m_adTimeLimit = DICT_SERVER_CONSTANT.Para[18001].VALUE1;
        m_firstBuyCount = DICT_SERVER_CONSTANT.Para[18002].VALUE1;
        m_buyCountAddCount = DICT_SERVER_CONSTANT.Para[18003].VALUE1;

        m_confirmBtn.onClick.AddListener(() =>
        {
            UnitySingleton<Advertising>.Instance.ShowAD(AdScene.BuyDiamonds,OnAdFinished,"获得钻石");
        });
    }

    void OnAdFinished(bool result)
    {
        if (result)
        {
            ItemData _getItem = new ItemData(220003, m_buyCount);
            Singleton<GameSaver>.Instance.AddItem(_getItem);
            // The purchase is recorded before ShowTips runs, so today's count has already risen
            // when the next reward and remaining count are recomputed.
            Singleton<GameSaver>.Instance.Recoder.m_buyDiamond.OnBuyDiamond(m_buyCount);
            Singleton<GameSaver>.Instance.SaveToMemory();
            GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(m_diamondTrans.position, null, _getItem, EAddItemType.ui));
            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.UpdateResource);

            UnitySingleton<GameDataManager>.Instance.OnAddDiamondByAd(m_buyCount);

            ShowTips();
        }
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);
        ShowTips();
    }

    void ShowTips()
    {
        int _count = Singleton<GameSaver>.Instance.Recoder.m_buyDiamond.BuyRecordToday;
        int _leftCount = m_adTimeLimit - _count;
        // Once today's count reaches the limit, the button is disabled and the reward text hidden.
        if (_leftCount <= 0)
        {
            m_confirmBtn.interactable = false;
            TT2Helper.SetGameObjectActive(m_buyCountTx.gameObject, false);
        }
        else
        {
            m_confirmBtn.interactable = true;
            // For example, with a first count of 10, a step of 5 and two buys today, the next
            // reward is 10 + 2 * 5 = 20.
            m_buyCount = m_firstBuyCount + _count * m_buyCountAddCount;
            TT2Helper.SetGameObjectActive(m_buyCountTx.gameObject, true);
            TT2Helper.SetText(m_buyCountTx, m_buyCount);
        }
        TT2Helper.SetText(m_leftTimeTx, "{0}/{1}", _leftCount, m_adTimeLimit);
    }
}
