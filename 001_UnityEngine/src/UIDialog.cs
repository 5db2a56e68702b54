/*
 * Dialog prefab carrying reusable data for shop popouts and a click filter flag. Both nested data
 * objects are created with the dialog, so the fields are never null at start. Each Reset puts its
 * object back to empty so a popout can refill it for the next use, and ForgetClickShopItem clears
 * the filter flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIDialog : UIPrefab {

    #region 添加面板数据结构相关（临时用）
    public class CSGameShopPopoutData {
        public ECSResBaseType m_baseType;
        public int m_Count;
        public ColorItem[] colorItems;
        public string[] texts;

        /// <summary>
        /// Arrays are set to null rather than emptied, so code reading after Reset must handle null
        /// colorItems and texts.
        /// </summary>
        public void Reset() {
            m_baseType = ECSResBaseType.item;
            m_Count = 0;
            colorItems = null;
            texts = null;
        }
    }

    public class ShopPopoutData {
        public int[] m_itemIds;
        public int[] m_numbers;
        public Sprite[] m_baseTypeSprites; // 资源类型Icon
        public int[] m_pricesBaseIds; // 花费基础ID
        public int[] m_prices; // 开销
        public string[] m_rewardNames; // 奖励名称
        public int m_buyCount;

        public int[] m_tipsValues; // 提示数值
        public Sprite[] m_tipsSprites; // 提示图片
        /// <summary>
        /// Same contract: after Reset every array is null and the buy count is zero.
        /// </summary>
        public void Reset() {
            m_itemIds = null;
            m_numbers = null;
            m_baseTypeSprites = null;
            m_pricesBaseIds = null;
            m_prices = null;
            m_rewardNames = null;
            m_buyCount = 0;
            m_tipsValues = null;
            m_tipsSprites = null;
        }
    }

    #endregion

    // (音效)
    public AudioClipScene m_audioClip = AudioClipScene.Skill_CoolDownFinish;

    Action<bool> callback;
    System.Object[] param;

    public RectTransform m_tipsDisplayLayer;
    public RectTransform m_blackMaskLayer;

    /// <summary>
    /// Starts false; ForgetClickShopItem is where this class puts it back to false.
    /// </summary>
    private bool isClickFilterCfgItem = false;
    /// <summary>
    /// 是否相应本次点击 如果已经点击 则另一个界面不在相应AddItem之类的
    /// </summary>
    public bool IsClickFilterCfgItem {
        get {
            return isClickFilterCfgItem;
        }
        set {
            isClickFilterCfgItem = value;
        }
    }

    #region 面板转变

    private void BackShopNormal() {
    }

    private void BackCSGameShopNormal() {
    }

    /// <summary>
    /// 忘记点击adItem对面板的影响
    /// </summary>
    public void ForgetClickShopItem() {
        IsClickFilterCfgItem = false;
    }

    #endregion

    /// <summary>
    /// UIShop专用的数据
    /// </summary>
    public ShopPopoutData m_shopPopoutData = new ShopPopoutData();

    public CSGameShopPopoutData m_CSGameShopPopoutData = new CSGameShopPopoutData();
}
