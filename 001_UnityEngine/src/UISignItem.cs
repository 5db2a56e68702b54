/*
 * One day cell in the sign-in list. FillData keeps the table row, writes a localised day label,
 * and loads the reward icon from the item or head-icon table according to REWARD_TYPE. It shows
 * the count unless it is 1. UpdateSignState toggles the received mark. RewardType and Day return 0
 * before FillData.
 */
using UnityEngine;

public class UISignItem : MonoBehaviour
{
    public DaldanexLabel m_day;
    public DaldanexIcon m_icon;
    public UISprite m_recived;

    SIGN_ACTIVITY_DATA m_signData;

    public int RewardType
    {
        get
        {
            if (m_signData == null)
            {
                return 0;
            }
            return m_signData.REWARD_TYPE;
        }
    }

    public int Day
    {
        get
        {
            if (m_signData == null)
            {
                return 0;
            }

            return m_signData.DAY;
        }
    }

    public void FillData(SIGN_ACTIVITY_DATA data)
    {
        m_signData = data;

        string dayText = DICT_COMMON_LABEL.Para[54].DESCRIPTION;
        dayText = DaldanexLabelLocalization.GetTranslageText(dayText);
        // Label 54 is localised first and then formatted with DAY as its {0} argument.
        dayText = string.Format(dayText, m_signData.DAY);
        m_day.Text = dayText;

        Texture2D icon = null;

        switch (m_signData.REWARD_TYPE)
        {
            case 1: // 道具
                GAME_ITEM_DATA itemData = null;
                if (DICT_GAME_ITEM.Para.TryGetValue(m_signData.REWARD, out itemData))
                {
                    icon = ResLoader.Load<Texture2D>(itemData.ICON);
                }
                break;
            case 2:     //2=头像
                HEAD_ICONS_DATA iconData = null;
                if (DICT_HEAD_ICONS.Para.TryGetValue(m_signData.REWARD, out iconData))
                {
                    icon = ResLoader.Load<Texture2D>(iconData.ICON);
                }
                break;
            // Other reward types get no icon lookup.
            default:
                break;
        }

        // When no icon is found, the cell keeps whatever texture it already had.
        if (icon != null)
        {
            // The loaded texture is copied with Instantiate before being assigned.
            icon = Instantiate(icon) as Texture2D;
            m_icon.IconTexture = icon;
        }

        m_icon.Count = m_signData.REWARD_COUNT;
        // The count label is hidden only for a count of exactly 1; a count of 0 or more than 1
        // shows it.
        m_icon.m_countLabel.gameObject.SetActive(m_icon.Count != 1);
    }

    public void UpdateSignState(bool signed)
    {
        m_recived.gameObject.SetActive(signed);
    }
}
