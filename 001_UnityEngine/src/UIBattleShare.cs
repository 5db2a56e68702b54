/*
 * Share panel shown after a battle. OnShowed reads a LevelSuccessInfo to set the level name and
 * the star icons. On GetUIBattleShareCapture, a copy of the app icon is saved to a file through
 * ScreenCapture and the path is handed to GameShare for sharing. ShareCompleted deletes that file
 * and clears the stored path, and the runtime textures are destroyed with the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using TelmeDex;

public class UIBattleShare : UIBase
{
    public UICamera m_shareCamera;
    public UITexture m_captureBg;
    public List<UIBattleStar> m_stars;
    public DaldanexLabel m_levelName;
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData((int)SysEvent.ShowUIBattleShare, Show),
            new SysEventData((int)SysEvent.GetUIBattleShareCapture, GetUIBattleShareCapture),
            new SysEventData((int)SysEvent.ShareCompleted, ShareCompleted)
        };
    }

    Texture2D m_uiCaptrue;
    Texture2D m_battleCapture;
    /// <summary>
    /// Path of the last saved share image; empty means there is nothing to delete when
    /// ShareCompleted arrives.
    /// </summary>
    string m_imagePath = string.Empty;

    protected override void OnStarted()
    {
        UIEvents();
        Hide();
    }

    protected override void OnDestroyed()
    {
        // Both textures are made at runtime (an Instantiate copy and a screen capture), so they
        // are destroyed here; the null checks cover a panel that never made them.
        if (m_uiCaptrue != null)
        {
            Destroy(m_uiCaptrue);
        }
        if (m_battleCapture != null)
        {
            Destroy(m_battleCapture);
        }
    }

    protected override void OnShowed(IEvent evt)
    {
        // The event's first parameter must be a LevelSuccessInfo, or the cast throws.
        LevelSuccessInfo successInfo = (LevelSuccessInfo)evt.GetParam1();
        int stars = successInfo.Stars;
        int levelID = successInfo.LevelID;

        LEVELS_DATA levelData;
        // An unknown level ID leaves the label's previous text in place.
        if (DICT_LEVELS.Para.TryGetValue(levelID, out levelData))
        {
            m_levelName.Text = levelData.NAME;
        }

        for (int i = 0; i < m_stars.Count; i++)
        {
            // Fills the first stars entries, e.g. stars 2 fills indices 0 and 1, and empties the
            // rest; stars outside the range fill none or all.
            if (i <= stars - 1)
            {
                m_stars[i].ShowFull();
            }
            else
            {
                m_stars[i].ShowEmpty();
            }
        }
    }

    protected override void OnHided(IEvent evt)
    {

    }
    
    public void Init(BattleMapController mapController)
    {

    }

    public void GetBattleCapture()
    {
        m_battleCapture = Singleton<ScreenCapture>.Instance.CreateScreenCapture(Camera.main, 1280, 720);
        m_captureBg.mainTexture = m_battleCapture;
    }

    void UIEvents()
    {

    }

    bool GetUIBattleShareCapture(IEvent evt)
    {
        Debugger.LogDebug("-><color = FFFF00>[dev] 点击分享按钮</color>");
        ShareAppStoreLink();
        return false;
    }

    bool ShareCompleted(IEvent evt)
    {
        if (!string.IsNullOrEmpty(m_imagePath))
        {
            Singleton<ScreenCapture>.Instance.DeleteCaptureFile(m_imagePath);
        }

        m_imagePath = string.Empty;

        return false;
    }

    void ShareAppStoreLink()
    {
        Texture2D iconRes = ResLoader.Load<Texture2D>("AppIcon/icon512");
        if (iconRes != null)
        {
            // The loaded icon is copied, and it is this copy that gets saved and later destroyed
            // in OnDestroyed.
            m_uiCaptrue = Instantiate<Texture2D>(iconRes);
            if (m_uiCaptrue != null)
            {
                m_imagePath = Singleton<ScreenCapture>.Instance.SaveCapture(m_uiCaptrue);
                // An empty path from SaveCapture means nothing was saved, so no share is started.
                if (!string.IsNullOrEmpty(m_imagePath))
                {
                    UnitySingleton<GameShare>.Instance.Sharing(m_imagePath);
                }
            }
        }
    }
}
