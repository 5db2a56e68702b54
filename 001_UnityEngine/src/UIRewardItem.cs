/*
 * One lucky-draw slot. It shows a reward's count, and also its name and icon when the item table
 * has its id. It toggles a highlight that plays the light sound each time it is shown, and starts
 * with the highlight hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRewardItem : MonoBehaviour
{
    public Text m_rewardCount;
    public Text m_rewardName;
    public DaldanexImage m_highLight;
    public DaldanexImage m_rewardIcon;

    public LUCKY_DRAW_DATA Data;
    void Awake()
    {
        HideHighLight();
    }

    public void SetRewardItem(LUCKY_DRAW_DATA lucky_draw_data)
    {
        Data = lucky_draw_data;
        TT2Helper.SetText(m_rewardCount, Data.COUNT);
        ITEMS_DATA itemData = null;
        // When the item id is missing, the name and icon keep their previous values.
        if (DICT_ITEMS.Para.TryGetValue(Data.ITEM, out itemData))
        {
            TT2Helper.SetText(m_rewardName, itemData.NAME);
            TT2Helper.LoadSprite(m_rewardIcon.m_image, itemData.ICON, itemData.ATLAS);
        }
    }

    public void ShowHighLight()
    {
        TT2Helper.SetGameObjectActive(m_highLight.gameObject, true);
        // The sound plays on every call, so each spin step and each re-highlight by the popup's
        // Reset plays it.
        UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.LuckyDraw_Light);
    }

    public void HideHighLight()
    {
        TT2Helper.SetGameObjectActive(m_highLight.gameObject, false);
    }


}
