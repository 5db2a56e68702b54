/*
 * Drives the level success screen. The UI_ShowSuccessResult event supplies the GameResult and
 * GameRecord, fills in the title, trophy and coin display, and shows the panel. Each showing loops
 * fireworks and reveals the next-level buttons after three seconds, or at once if a rewarded video
 * doubles the coins. The next-level and exit clicks raise events and hide the panel. Some clicks
 * go through an interstitial ad first: every third next-level click when no video was watched, and
 * exits on every third showing. Hiding clears the record and turns the effects off.
 */
using csproto;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using TelmeDex;

/// <summary>
/// 结算界面
/// </summary>
public class UILevelSuccessResult : UIBase
{
    public UIResult m_uiResult;
    public UIGrid m_btnGrid;
    public DaldanexButton m_nextLevelBtn; //下一关
    public UISprite m_trophy;    //奖杯
    public ParticleSystem[] m_fireworks;    //烟花
    public UIButton m_mainHomeBtn;  //返回主页
    public GameObject m_coinIcon;
    public Animation m_coinAnim;
    public DaldanexLabel m_coinLabel;
    public UITexture m_doubleCoinIcon;
    public DaldanexLabel m_doubleCoinLabel;
    public UIButton m_doubleBtn;
    public UITweener m_coinsTween;  //金币缩放抖动效果
    public UIRippleEffect m_rippleEffect;
    private int m_coinCount;//金币数量
    /// <summary>
    /// This flag is reset on each showing; while it is set, the next-level click skips the
    /// interstitial ad and the click count.
    /// </summary>
    private bool m_showedAd = false;//播放过视频广告

    private int m_levelID;
    private string m_successTitleStr;
    private UITweener[] m_trophy_tweens;

    private GameRecord m_gameRecord;
    /// <summary>
    /// Counts next-level clicks across all showings and is never reset here; it drives the
    /// every-third interstitial.
    /// </summary>
    private int m_clickNextLevelCount = 0;
    /// <summary>
    /// Incremented in OnShowed, so the first showing counts as 1.
    /// </summary>
    private int m_showCount = 0;

    protected override SysEventData[] GetUIEventMap()
    {
        SysEventData[] tempEvents = new SysEventData[]
        {
            //显示结算界面
            new SysEventData((int)E_GameEvent.UI_ShowSuccessResult,new GameEventHandle( OnShowSuccessResult)),
            new SysEventData((int)E_GameEvent.UI_ResetScore,new GameEventHandle(OnResetScore))
        };

        return tempEvents;
    }

    protected override void OnAwaked()
    {
        HideUI();
        // The trophy tweens are cached once and replayed in OnShowSuccessResult.
        m_trophy_tweens = m_trophy.GetComponents<UITweener>();
    }

    protected override void OnStarted()
    {
        LoadConst();
        UIEvents();
    }

    void LoadConst()
    {
        // The title format string is read once at start, then translated and formatted with the
        // level value each time the screen shows.
        var descPara = DICT_COMMON_LABEL.Para[53];
        m_successTitleStr = descPara.DESCRIPTION;
    }

    void UIEvents()
    {
        UIEventListener.Get(m_nextLevelBtn.gameObject).onClick = (go) =>
        {
            OnClick_NextLevel();
        };

        UIEventListener.Get(m_mainHomeBtn.gameObject).onClick = (go) =>
        {
            OnClick_ExitBattle();
        };

        UIEventListener.Get(m_doubleBtn.gameObject).onClick = (go) =>
        {
            OnClick_DoubleCoins();
        };
    }

    /// <summary>
    /// 点击双倍金币
    /// </summary>
    void OnClick_DoubleCoins()
    {
        Singleton<Advertise>.Instance.ShowVideoAd(AdScene.DoubleCoins, OnDoubleVideoADFinished);
    }
    //播放完广告
    void OnDoubleVideoADFinished(bool result)
    {
        if (result)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)E_GameEvent.UI_ChangeToDoubleAd));
            // The displayed coin count doubles, so 40 coins show as 80.
            m_coinCount *= 2;
            m_doubleCoinLabel.Text = m_coinCount.ToString();
            m_doubleCoinIcon.gameObject.SetActive(true);
            m_coinIcon.SetActive(false);
            // The double button is hidden so the video cannot be used twice on this showing.
            ShowDoubleBtnAndTips(false);
            m_showedAd = true;
            // The delayed reveal was started by name in OnShowed, so it can be stopped by name;
            // the buttons then appear at once.
            StopCoroutine("WaitShowNextLevelBtn");
            ShowNextLevelBtns();
        }
    }


    /// <summary>
    /// 退出关卡
    /// </summary>
    void OnClick_ExitBattle()
    {
        // Since the count is 1 on the first showing, the exit interstitial appears on the 3rd, 6th
        // and so on.
        if (m_showCount % 3 == 0)
        {
            Singleton<Advertise>.Instance.ShowInterAd(AdScene.ExitBattle, OnExitInterAdFinished);
        }
        else
        {
            OnExitBattle();
        }
       
    }

    /// <summary>
    /// Leaving the battle goes ahead whatever the ad result is.
    /// </summary>
    void OnExitInterAdFinished(bool reuslt)
    {
        OnExitBattle();
    }
    void OnExitBattle()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)E_GameEvent.UI_ExitBattle));
        Hide();
    }

    /// <summary>
    /// 点击下一关
    /// </summary>
    void OnClick_NextLevel()
    {
        // A player who watched the double-coins video goes on directly, without adding to the
        // click count.
        if (m_showedAd)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)E_GameEvent.UI_NextLevel));
            HideUI();
        }
        else
        {
            m_clickNextLevelCount++;
            // For example, clicks 1 and 2 go straight on and click 3 shows an ad first.
            if (m_clickNextLevelCount % 3 == 0)
            {
                Debugger.LogWarning("[orin] OnClick_NextLevel()  当前已点击下一关按钮 {0} 次  属于3的整数倍",m_clickNextLevelCount);
                Singleton<Advertise>.Instance.ShowInterAd(AdScene.NextLevel, OnInterAdInished);
            }
            else
            {
                Debugger.LogWarning("[orin] OnClick_NextLevel()  当前已点击下一关按钮 {0} 次 直接进入下一关", m_clickNextLevelCount);
                OnInterAdInished();
            }
           
        }
    }

    /// <summary>
    /// The default of true lets this be called directly; the result is ignored.
    /// </summary>
    void OnInterAdInished(bool result = true)
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)E_GameEvent.UI_NextLevel));
        HideUI();
    }

    void HideUI()
    {
        Hide();
    }

    bool OnShowSuccessResult(IEvent evt)
    {
        // Param1 is the GameResult and Param2 the GameRecord. The record is stored before Show,
        // because ShowNextLevelBtns reads it later.
        GameResult result = (GameResult)evt.GetParam1();
        OnShowSuccessResult(result);

        m_gameRecord = (GameRecord)evt.GetParam2();
        m_coinCount = m_gameRecord.TotalCoins;
        OnDoubleCoinsShow(m_coinCount);
        // The next button starts hidden, and ShowNextLevelBtns decides later whether it appears.
        m_nextLevelBtn.gameObject.SetActive(false);
        m_btnGrid.Reposition();
        Show();
        return false;
    }

    bool OnResetScore(IEvent evt)
    {
        m_uiResult.ResetLastScore();
        return false;
    }

    /// <summary>
    /// Runs on every showing: it resets the ad flag, counts the showing and starts the fireworks
    /// and the delayed button reveal.
    /// </summary>
    protected override void OnShowed(IEvent evt)
    {
        m_showedAd = false;
        m_showCount++;
        StartCoroutine("PlayFirework");
        StartCoroutine("WaitShowNextLevelBtn");
        m_rippleEffect.Show();
    }

    protected override void OnHided(IEvent evt)
    {
        m_gameRecord = null;
        // The fireworks loop is stopped and every firework turned off, so the next showing starts
        // with none active.
        StopCoroutine("PlayFirework");
        foreach (var firework in m_fireworks)
        {
            firework.gameObject.SetActive(false);
        }
        m_btnGrid.gameObject.SetActive(false);
        m_uiResult.OnHided();
        m_trophy.gameObject.SetActive(false);
        m_coinsTween.gameObject.SetActive(false);
        m_doubleCoinIcon.gameObject.SetActive(false);
        m_coinIcon.SetActive(false);
        m_rippleEffect.Hide();
    }

    IEnumerator PlayFirework()
    {
        // With no fireworks assigned, the coroutine ends at once.
        if (m_fireworks.Length > 0)
        {
            ParticleSystem m_curFirework = null;
            while (true)
            {
                // A firework is deactivated when picked, activated on the next pass and then held
                // for its main duration before the next pick.
                if (m_curFirework != null && !m_curFirework.gameObject.activeSelf)
                {
                    m_curFirework.gameObject.SetActive(true);
                    yield return new WaitForSeconds(m_curFirework.main.duration);
                }

                // When picks repeat, this loop waits one frame per pick until the random pick
                // changes.
                int r = UnityEngine.Random.Range(0, m_fireworks.Length);
                if (m_curFirework != m_fireworks[r])
                {
                    m_curFirework = m_fireworks[r];
                    m_curFirework.gameObject.SetActive(false);
                }
                yield return null;
            }
        }
    }

    void OnShowSuccessResult(GameResult gameResult)
    {
        m_uiResult.ShowResult(gameResult);

        ////成功信息
        string info;
        foreach (var successInfo in gameResult.m_successInfos)
        {
            if (successInfo.m_infoType == ResultType.Level)
            {
                // The level ID is parsed from the info's string value; if parsing fails, TryParse
                // sets it to 0.
                int.TryParse(successInfo.m_value, out m_levelID);
                info = m_successTitleStr;
                info = DaldanexLabelLocalization.GetTranslageText(info);
                info = string.Format(info, successInfo.m_value);
                m_uiResult.SetTitle(info);
            }
        }

        if (m_trophy_tweens != null)
        {
            for (int i = 0; i < m_trophy_tweens.Length; i++)
            {
                m_trophy_tweens[i].ResetToBeginning();
                m_trophy_tweens[i].PlayForward();
            }
        }
        m_trophy.gameObject.SetActive(true);
    }

    void OnDoubleCoinsShow(int coins)
    {
        
        m_coinLabel.Text = coins.ToString();
        m_coinIcon.gameObject.SetActive(true);
        m_coinAnim.Play();
        // The double button appears only when there are coins to double.
        ShowDoubleBtnAndTips(coins > 0);

        m_coinsTween.ResetToBeginning();
        m_coinsTween.PlayForward();
        m_coinsTween.gameObject.SetActive(true);
    }

    IEnumerator WaitShowNextLevelBtn()
    {
        yield return new WaitForSeconds(3f);
        ShowNextLevelBtns();
    }

    void ShowNextLevelBtns()
    {

        // In normal mode the next button appears only if the level table has levelID + 1. In
        // difficulty mode it appears only if levelID is below the player's last passed normal
        // level and the difficulty table has the next key; otherwise it stays hidden. For example,
        // difficulty level 4 with a last pass of 6 shows the button if key 5 exists.
        int levelID = m_gameRecord.CurLevelRecord.LevelID;
        if (m_gameRecord.m_gameType == GameType.GAME_NORMAL)
        {
            //顺序场景
            LEVELS_DATA dsc;

            DICT_LEVELS.Para.TryGetValue(levelID + 1, out dsc);
            m_nextLevelBtn.gameObject.SetActive(dsc != null);
        }
        else if (m_gameRecord.m_gameType == GameType.GAME_DIFFICULTY)//困难模式
        {
            int maxLevel = Singleton<GamePlayer>.Instance.PlayerObj.GetLastPassLevelInLevelBattle();
            if (levelID < maxLevel && DICT_LEVELS_DIFFICULTY.Para.ContainsKey(levelID + 1))
            {
                m_nextLevelBtn.gameObject.SetActive(true);
            }
        }
        m_btnGrid.gameObject.SetActive(true);
        m_btnGrid.Reposition();
    }

    void ShowDoubleBtnAndTips(bool show)
    {
        m_doubleBtn.gameObject.SetActive(show);
    }
}
