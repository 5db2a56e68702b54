/*
 * Shows the achievement certificate popup. It hides itself on start and hides again when the mask
 * is clicked. The AchievementCertificateShow event carries an achievement level and a list of
 * reward items. The popup rebuilds one icon per known reward in the grid and sets the certificate
 * text from the achievement-level table.
 */
using System.Collections.Generic;
using UnityEngine;
using csproto;

public class UIAchievementCertificate : UIBase 
{
    public DaldanexLabel m_detail;
    public UIGrid m_rewardGrid;
    public DaldanexIcon m_rewardPrefab;
    public BoxCollider m_mask;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] 
        {
            new SysEventData((int)EventId.AchievementCertificateShow, Show),
        };
    }

    protected override void OnStarted()
    {
        Hide();
        UIEvents();
    }

    private void UIEvents()
    {
        UIEventListener.Get(m_mask.gameObject).onClick = OnClick_HidePopFrame;
    }

    private void OnClick_HidePopFrame(GameObject go = null)
    {
        Hide();
    }
    
    protected override void OnShowed(IEvent evt = null)
    {
        // The first parameter must be a boxed int level and the second a List<CSItemInfo>. Either
        // cast throws on any other type.
        int achievementLevel = (int)evt.GetParam1();
        var rewards = (List<CSItemInfo>)evt.GetParam2();
        
        CreateRewardIcon(rewards);
        SetCertificateDetail(achievementLevel);
    }

    private void SetCertificateDetail(int achievementLevel)
    {
        ACHIEVEMENTS_LEVEL_DATA data = null;
        // If the level is not in the table, the label keeps whatever text it showed before.
        if (DICT_ACHIEVEMENTS_LEVEL.Para.TryGetValue(achievementLevel, out data))
        {
            m_detail.Text = data.CERTIFICATE;
        }
    }

    private void CreateRewardIcon(List<CSItemInfo> rewards)
    {
        NGUITools.DestroyChildren(m_rewardGrid.transform);    //防止奖励领取界面打开关闭多次造出的奖励道具数量增加
        ITEMS_DATA item = null;
        DaldanexIcon iconTemp = null;
        List<GameObject> tempIcons = new List<GameObject>();
        foreach (var reward in rewards)
        {
            // Rewards whose id is missing from the item table are skipped without an icon. Counts
            // are shown as int, so a count of 5 displays as "5".
            if (DICT_ITEMS.Para.TryGetValue((int) reward.id, out item))
            {
                iconTemp = Instantiate(m_rewardPrefab);
                iconTemp.Name = item.NAME;
                iconTemp.IconPath = item.ICON;
                iconTemp.CountString = ((int)reward.count).ToString();
                iconTemp.transform.parent = m_rewardGrid.transform;
                iconTemp.transform.localScale = Vector3.one;
                tempIcons.Add(iconTemp.gameObject);
            }
        }
        // Each icon gets its grid position first and is switched on only after that.
        m_rewardGrid.Reposition();
        foreach (var tempIcon in tempIcons)
        {
            tempIcon.SetActive(true);
        }
    }
}
