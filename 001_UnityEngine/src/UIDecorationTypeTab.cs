/*
 * One tab for a decoration type. FillData stores the type ID and icon, then the red dot is
 * recomputed, and again on every DECORATION_COUNT_CHANGE. The dot shows when some decoration of
 * this type is not in the bag and its exchange cost can be paid.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIDecorationTypeTab : DaldanexTabItem
{
    public UITexture m_icon;
    public UIRedDot m_redDot;

    private int m_typeID;

    private void Awake()
    {
        SystemAddEvents();
    }

    private void OnDestroy()
    {
        SystemDetachEvents();
    }

    private void SystemAddEvents()
    {
        GameSystem.EventMgr.AddListener(SysEvent.DECORATION_COUNT_CHANGE, UpdateRedDotState);
    }

    private void SystemDetachEvents()
    {
        GameSystem.EventMgr.DetachListener(SysEvent.DECORATION_COUNT_CHANGE, UpdateRedDotState);
    }

    public override void FillData(IList data, int index)
    {
        DECORATIONS_TYPE_DATA d = (DECORATIONS_TYPE_DATA)data[index];
        m_typeID = d.ID;
        m_icon.mainTexture = ResLoader.Load<Texture>(d.ICON);
        UpdateRedDotState();
    }

    private bool UpdateRedDotState(IEvent evt = null)
    {
        foreach (DECORATIONS_DATA ddata in DICT_DECORATIONS.Para.Values)
        {
            // Checks each unowned decoration of this type and uses only the first shop entry that
            // rewards it; if that entry is too costly, the search moves on to the next decoration.
            if (ddata.TYPE == m_typeID && Singleton<GameSaver>.Instance.Recoder.Bag.FindItem(ddata.ID) == null)
            {
                foreach (EXCHANGE_SHOP_DATA sdata in DICT_EXCHANGE_SHOP.Para.Values)
                {
                    if (sdata.REWARD == ddata.ID)
                    {
                        ObjItem spendItem = Singleton<GameSaver>.Instance.Recoder.Bag.FindItem(sdata.SPEND_ITEM);
                        if (spendItem == null)
                        {
                            spendItem = Singleton<GameSaver>.Instance.Recoder.Bag.AddNormalItem(sdata.SPEND_ITEM);
                        }

                        // Example: a cost of 50 with 60 of the currency shows the dot and stops
                        // the search.
                        if (spendItem.Count >= sdata.SPEND_ITEM_COUNT)
                        {
                            m_redDot.ShowRedDot();
                            return true;
                        }
                        break;
                    }
                }
            }
        }

        // Reached when no unowned decoration of this type is affordable, including when the type
        // has none.
        m_redDot.HideRedDot();
        return false;
    }
}
