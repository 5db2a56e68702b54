/*
 * In Awake, splits the exchange shop table into pet and decoration entries and hands each list to
 * its exhibition; entries of other types are dropped. Update raises an event when a single-finger
 * touch begins, unless NGUI reports the touch as over UI.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExchangeShopExhibition : MonoBehaviour
{
    public float            m_mouseSpeed;
    public PetsExhibition       m_petExhibit;
    public DecorationExhibition m_decorationExhibit;

    private List<EXCHANGE_SHOP_DATA> m_exchangeShopPets;
    private List<EXCHANGE_SHOP_DATA> m_exchangeShopDecorations;

    private bool m_isOnUI;

	void Awake () 
    {
        InitExchangeShopData();
	}

	void Start () 
    {
	}

    /// <summary>
    /// Only the Began phase of exactly one touch counts, so multi-touch and later phases are
    /// ignored.
    /// </summary>
    void Update() 
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Debugger.LogDebug("[selranor] TouchPhase.Began   点击瞬间");

                m_isOnUI = UICamera.isOverUI;

                if (!m_isOnUI)
                {
                    GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEvent.EGameEvent_StartHitMouse));
                }
            }
        }
    }

    void OnDestroy()
    {
    }

    private void InitExchangeShopData()
    {
        m_exchangeShopPets = new List<EXCHANGE_SHOP_DATA>();
        m_exchangeShopDecorations = new List<EXCHANGE_SHOP_DATA>();

        foreach (EXCHANGE_SHOP_DATA shopData in DICT_EXCHANGE_SHOP.Para.Values)
        {
            switch (shopData.TYPE)
            {
                case (int)EExchangeShopType.EExchangeShopType_Pet:
                    m_exchangeShopPets.Add(shopData);
                    break;

                case (int)EExchangeShopType.EExchangeShopType_Decoration:
                    m_exchangeShopDecorations.Add(shopData);
                    break;
            }
        }

        m_petExhibit.InitPets(m_exchangeShopPets);
        m_decorationExhibit.InitDecorations(m_exchangeShopDecorations);
    }
}
