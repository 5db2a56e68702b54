/*
 * HandBookItem holds one handbook entry built by UIHandBookContent, and UIHandBookItem draws it in
 * a grid cell. Filling a cell checks the bag. Owned entries show a white icon, a red dot while
 * new, and a click that marks the item checked and broadcasts HandBookItemSelected. Unowned
 * entries are tinted black, locked and unclickable.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandBookItem
{
    public int m_ID;
    public string m_icon;
    public string m_name;
    public HandBookItemType m_type;
    public string m_description;
    /// <summary>
    /// Set by the cell that last filled itself from this entry; UIHandBook uses it to move the
    /// selection highlight.
    /// </summary>
    public UIHandBookItem m_uiHandBookItem;
}


public class UIHandBookItem : ScrollGridItem
{
    public DaldanexIcon m_item;
    public UIRedDot m_redDot;
    public UISprite m_locking;

    HandBookItem m_itemData = null;
    ObjItem m_objItem = null;
    void Awake()
    {

    }

    void OnDestroy()
    {

    }
    
    public override void FillData(System.Collections.IList data, int index)
    {
        m_redDot.HideRedDot();
        m_itemData = (HandBookItem)data[index];
        m_item.IconPath = m_itemData.m_icon;
        m_objItem = Singleton<GameSaver>.Instance.Recoder.FindItemInBag(m_itemData.m_ID);

        if (m_objItem != null)
        {
            if (m_objItem.IsNew)
            {
                m_redDot.ShowRedDot();
            }
            // Cells are reused, so the tint is reset here and the handler is cleared below.
            m_item.Icon.color = Color.white;
            UIEventListener.Get(gameObject).onClick = delegate (GameObject go) { OnClick_Item(); };
        }
        else
        {
            m_item.Icon.color = new Color(0f, 0f, 0f);
            UIEventListener.Get(gameObject).onClick = null;
        }
        SetLocking(m_objItem == null);
        m_itemData.m_uiHandBookItem = this;
    }
    private void OnClick_Item()
    {
        Debugger.LogDebug("[kiro] 点击图鉴物品 id：{0} name :{1} ", m_itemData.m_ID, m_itemData.m_name);
        // Reachable only for owned entries, since unowned cells get no click handler, so m_objItem
        // is set here.
        m_objItem.ItemChecked();
        m_redDot.HideRedDot();
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EUiEvents.HandBookItemSelected, m_itemData));
    }
    private void SetLocking(bool isLocking)
    {
        // Locking is skipped entirely when no lock sprite is assigned, leaving the icon visible.
        if (m_locking != null)
        {
            m_locking.gameObject.SetActive(isLocking);
            m_item.Icon.gameObject.SetActive(!isLocking);
        }
    }

    public void SetSelected(bool selected)
    {
        m_item.m_bgSpr.gameObject.SetActive(selected);
    }
}
