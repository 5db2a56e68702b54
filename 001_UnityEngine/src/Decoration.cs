/*
 * Drives one decoration shown in the exchange shop and tracks whether the current pet wears it,
 * shown as a tick on a UI icon. InitDecorationItemInExchangeShop stores the data and reads the
 * worn state from the saved pet record. It also spawns a shadow under m_psShadow and subscribes to
 * two game events; OnDestroy unsubscribes only if that init ran. The icon may arrive later through
 * SetIcon, which reapplies the stored state, so init and SetIcon can come in either order.
 */
using UnityEngine;

public class Decoration : MonoBehaviour
{
    public Transform        m_psShadow;
    public EXCHANGE_SHOP_DATA ExchangeShopData { get; private set; }
    public DECORATIONS_DATA  DecorationData { get; private set; }
    public bool             isWearing { get; private set; }

    private UIDecorationIcon m_icon;
    private bool m_isExchangeShop;

    
    private void OnDestroy()
    {
        if (m_isExchangeShop)
        {
            DetachSystemEvents();
        }
    }

    private void AddSystemEvents()
    {
        GameSystem.EventMgr.AddListener((int)EGameEvent.EGameEvent_IsDecorationFitting, FittingDecoration);
        GameSystem.EventMgr.AddListener((int)EGameEvent.EGameEvent_FittingPet, ChangeDecorationStateInCurrentPet);
    }

    private void DetachSystemEvents()
    {
        GameSystem.EventMgr.DetachListener((int)EGameEvent.EGameEvent_IsDecorationFitting, FittingDecoration);
        GameSystem.EventMgr.DetachListener((int)EGameEvent.EGameEvent_FittingPet, ChangeDecorationStateInCurrentPet);
    }

    /// <summary>
    /// Handles a fitting click on any decoration. Clicking this one toggles its worn state, and
    /// clicking another one on the same PART_SOCKET clears it, since a socket holds one decoration.
    /// A click on another socket keeps the state but still refreshes the tick.
    /// </summary>
    private bool FittingDecoration(IEvent evt)
    {
        int decorationID = (int)evt.GetParam1();
        DECORATIONS_DATA decorationData = DICT_DECORATIONS.Para[decorationID];

        if (decorationID == DecorationData.ID)
        {
            isWearing = !isWearing;
        }
        else if(decorationData.PART_SOCKET == DecorationData.PART_SOCKET)
        {
            isWearing = false;
        }

        SetWearingTickActive(isWearing);

        return false;
    }

    /// <summary>
    /// Recomputes the worn state when a pet is fitted. Param1 is that pet's shop entry, and its
    /// REWARD is used as the pet ID for the saved-record lookup.
    /// </summary>
    private bool ChangeDecorationStateInCurrentPet(IEvent evt)
    {
        EXCHANGE_SHOP_DATA petExchangeData = (EXCHANGE_SHOP_DATA)evt.GetParam1();
        ObjPet petRecord = Singleton<GameSaver>.Instance.Recoder.FindPet(petExchangeData.REWARD);

        if (petRecord != null && petRecord.Decorations.Contains(DecorationData.ID))
        {
            isWearing = true;
        }
        else
        {
            isWearing = false;
        }

        SetWearingTickActive(isWearing);

        return false;
    }

    private void SetWearingTickActive(bool b)
    {
        if (m_icon != null)
        {
            m_icon.SetSelected(b);
        }
    }
    
    public void InitDecorationItemInExchangeShop(EXCHANGE_SHOP_DATA shopData, DECORATIONS_DATA decorationData, GameObject shadowPrefab)
    {
        m_isExchangeShop = true;
        ExchangeShopData = shopData;
        DecorationData = decorationData;

        // The worn state starts from the current pet's saved record, and no record means not worn.
        ObjPet petRecord = Singleton<GameSaver>.Instance.Recoder.FindPet(Singleton<GameSaver>.Instance.Recoder.CurrentPetID);

        if (petRecord != null && petRecord.Decorations.Contains(DecorationData.ID))
        {
            isWearing = true;
        }
        else
        {
            isWearing = false;
        }

        SetWearingTickActive(isWearing);
        

        GameObject shadow = Instantiate(shadowPrefab);
        shadow.layer = (int)EGameObjectLayer.EGameObjectLayer_Shadow;
        shadow.transform.parent = m_psShadow;
        shadow.transform.localPosition = Vector3.zero;
        shadow.transform.localEulerAngles = Vector3.zero;
        shadow.transform.localScale = Vector3.one;

        AddSystemEvents();
    }

    /// <summary>
    /// 初始化图标，显示时设置icon效果
    /// </summary>
    public void SetIcon(UIDecorationIcon icon)
    {
        m_icon = icon;
        SetWearingTickActive(isWearing);
    }
}
