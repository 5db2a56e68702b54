/*
 * Shows one row in the custom-level rank scroll list. FillData stores the LevelCustomRankItemData,
 * classifies the designer as self, official or another player, and fills the map stats, rank icons
 * and designer info; a click on the row raises LCL_UpdateLevelDetailInfo. FillUserData takes the
 * rank type, the owning UILevelCustomRankContent and a download round, and registers non-official
 * rows for screenshot loading. LoadCapture reads the map icon from a local file; when there is
 * none, it hands SetCapture back to the content so the load can be retried.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using csproto;
using TelmeDex;


public class UILevelCustomRankItem : ScrollGridItem
{
    //地图显示
    public GameObject m_loading;
    public UITexture m_mapIcon;
    public DaldanexLabel m_mapName;
    public DaldanexLabel m_runTimes;
    public DaldanexLabel m_likeNum;
    public DaldanexLabel m_defenceRate;
    public UITexture m_levelTypeIcon;
    public GameObject[] m_rankIcon;

    //设计者显示
    public DaldanexLabel m_designerName;
    public UITexture m_designerIcon;
    public UITexture m_designerRankIcon;

    [HideInInspector]
    public UILevelCustomRankContent m_UILevelCustomRankContent;

    [HideInInspector]
    public UILevelCustomRankType m_curRankType;

    [HideInInspector]
    public int m_downloadRound = 0;

    [HideInInspector]
    public ObjMap m_mapObj = null;

    protected LevelCustomRankItemData m_data;

    protected MapDesignerType designerType;

    public override void FillUserData(List<object> userData)
    {
        base.FillUserData(userData);
        // Null or empty user data leaves the rank type, the content and the round unchanged.
        if (userData == null || userData.Count <= 0)
        {
            return;
        }
        // userData must hold, in this order, the rank type, the owning UILevelCustomRankContent
        // and an int download round.
        m_curRankType = (UILevelCustomRankType)userData[0];
        m_UILevelCustomRankContent = (UILevelCustomRankContent)userData[1];

        // designerType is set by ShowCustomLevelInfo during FillData, so this check sees the value
        // from the last FillData call.
        if (designerType != MapDesignerType.Official)
        {
            m_UILevelCustomRankContent.AddDownloadCaptureList(this);
        }

        m_downloadRound = (int)userData[2];
    }

    public override void FillData(IList data, int index)
    {
        m_data = (LevelCustomRankItemData)data[index];
        m_mapObj = m_data.m_objMap;

        ShowCustomLevelInfo();
        ShowDesignerInfo();

    }


    protected void ShowCustomLevelInfo()
    {
        designerType = MapDesignerType.None;

        // The player's own ID is checked before the -999 ID, which maps to Official; any other ID
        // is classed as another player.
        if (m_mapObj.DesignerID == Singleton<GameSaver>.Instance.Recoder.PlayerID)
        {
            designerType = MapDesignerType.Self;
        }
        else if (m_mapObj.DesignerID == -999)
        {
            designerType = MapDesignerType.Official;
        }
        else
        {
            designerType = MapDesignerType.OtherPlayer;
        }

        m_mapName.Text = m_mapObj.MapName;
        m_runTimes.Text = m_mapObj.RunTimes.ToString();
        m_likeNum.Text = m_mapObj.LikeNum.ToString();

        var rateTmp = m_mapObj.FailRatio;
        // FailRatio is a fraction shown as a whole percent: 0.456 becomes 45.6 and shows as "46%".
        m_defenceRate.Text = string.Format("{0:f0}%", rateTmp * 100);

        for (var i = 0; i < m_rankIcon.Length; i++)
        {
            // Only the icon at index Rank-1 is shown: a Rank of 1 shows the first icon, and a Rank
            // of 0 or beyond the array shows none.
            m_rankIcon[i].gameObject.SetActive(i == (m_mapObj.Rank - 1));
        }

        EXP_DATA expData;
        // If m_levelTypeIcon is unassigned, the level icon is skipped.
        if (m_levelTypeIcon != null && DICT_EXP.Para.TryGetValue(m_mapObj.MapLevel, out expData))
        {
            m_levelTypeIcon.mainTexture = ResLoader.Load<Texture>(expData.LEVEL_ICON);
        }

        // The handler is assigned rather than added, so refilling the row replaces the previous
        // click handler.
        UIEventListener.Get(this.gameObject).onClick = delegate(UnityEngine.GameObject x)
        {
            ShowMapDetail();
        };
    }

    void ShowMapDetail()
    {
        CustomLevelDetailInfo d = new CustomLevelDetailInfo();
        d.m_rankType = m_curRankType;
        d.m_mapObj = m_data.m_objMap;
        // The detail info carries the tab the row was listed under together with the map.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventArgs.LCL_UpdateLevelDetailInfo, d));
    }

    protected void ShowDesignerInfo()
    {
        EXP_DATA expData;
        // A rank level missing from DICT_EXP hides the rank icon; the designer icon keeps its old
        // texture when m_playerHeadIcon is not in DICT_PETS.
        if (DICT_EXP.Para.TryGetValue(m_data.m_playerRankLevel, out expData))
        {
            m_designerRankIcon.mainTexture = ResLoader.Load<Texture>(expData.ICON);
        }
        else
        {
            m_designerRankIcon.gameObject.SetActive(false);
        }

        PETS_DATA dict_petsData;
        if (DICT_PETS.Para.TryGetValue(m_data.m_playerHeadIcon, out dict_petsData))
        {
            m_designerIcon.mainTexture = ResLoader.Load<Texture>(dict_petsData.ICON);
        }

        // An empty designer name clears the label's previous text.
        if (!string.IsNullOrEmpty(m_mapObj.DesignerName))
        {
            m_designerName.Text = m_mapObj.DesignerName;
        }
        else
        {
            m_designerName.Text = string.Empty;
        }
    }

    public void SetCapture()
    {
        // Skips starting the coroutine when the object is gone.
        if (this.gameObject == null)
        {
            return;
        }

        StartCoroutine(LoadCapture());
    }

    protected IEnumerator LoadCapture()
    {
        yield return new WaitForEndOfFrame();

        if (m_mapIcon != null && m_mapObj != null)
        {
            Debugger.LogWarning("[mapdev] 加载截图中");
            Texture2D ico = MapEditorTools.LoadIcon(m_mapObj.FileName);
            if (ico != null)
            {
                m_mapIcon.mainTexture = ico;
                m_loading.SetActive(false);
            }
            else
            {
                // With no local screenshot yet, the content receives the map ID and SetCapture, so
                // it can call back and rerun this load.
                m_UILevelCustomRankContent.AddNoCaptureItem(m_mapObj.MapID, SetCapture);
            }
        }
    }

    public void UpdateLikeCount(int likeCount)
    {
        m_likeNum.Text = likeCount.ToString();
    }
}
