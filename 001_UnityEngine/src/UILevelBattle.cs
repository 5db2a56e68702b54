/*
 * Level-mode battle view. It shows on BattleStart and hides on BattleExit, forwards display work
 * to the board, game-info, HP and time-tip widgets, and spawns FlyScore effects for score and
 * coins. It also closes the loop with LevelBattleStateSys: when the score fly-in, the no-fly
 * bounce path or the add-time animation ends, it looks up the Balance, Ready or Failed state and
 * calls that state's completion method. Those calls are what let the states' Update move on, so
 * LevelBattleStateSys.Instance must exist while these effects play.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILevelBattle : UIBase
{
    public UIButton m_returnBtn;
    public UIGameInfo m_uiGameInfo;
    public UILevelBorad m_uiBorad;
    public LevelBattleController m_ctrl;

    public AudioClip m_battleBgm;

    public Transform m_flyScorePos;
    public Transform m_flyCoinPos;
    public FlyScore m_bounceFlyScorePrefab;
    public FlyScore m_uncoverFlyScorePrefab;
    public FlyScore m_flyCoinPrefab;

    public UITimeTips m_leftTimeTips;
    public UILevelHpInfo m_hpInfo;

    public UITweener m_bottomTween;

    public UIButton m_changeModeBtn;

    public UIAddTimeTips m_addTimeTips;

    public UITexture m_modeIcon;

    public DaldanexMask m_loadingMask;

    #region UIBase Implements

    protected override SysEventData[] GetUIEventMap()
    {
        // OnBattleShow raises BattleReset itself, so starting a battle also runs OnBattleReset on
        // this view.
        return new SysEventData[]{new SysEventData((int)Client.GameEventType.BattleStart,OnBattleShow),
                                  new SysEventData((int)Client.GameEventType.BattleExit,OnBattleExit),
                                  new SysEventData((int)Client.GameEventType.BattleReset,OnBattleReset),
                                  new SysEventData((int)Client.GameEventType.VideoADFinished,OnAdvertiseFinished)};
    }

    protected override void OnAwaked()
    {
        // The view stays hidden until the BattleStart event arrives.
        Hide();
    }

    protected override void OnStarted()
    {
        UIEvents();
    }

    protected override void OnShowed(IEvent evt = null)
    {
        m_returnBtn.gameObject.SetActive(true);

        // The stored value defaults to 1, so the hold-to-mark button appears only when PressToMark
        // holds some other value.
        bool showBtn = PlayerPrefs.GetInt("PressToMark", 1) != 1;
        m_changeModeBtn.gameObject.SetActive(showBtn);
        if (showBtn)
        {
            HEAD_ICONS_DATA para = null;
            // If the head icon is missing from the table or its texture fails to load, the mode
            // icon keeps its previous texture.
            if (DICT_HEAD_ICONS.Para.TryGetValue(Singleton<GamePlayer>.Instance.PlayerObj.MainHeadIcon, out para))
            {
                Texture2D tex = ResLoader.Load<Texture2D>(para.ICON);
                if (tex != null)
                {
                    // A copy of the loaded texture is assigned, not the loaded asset itself, and a
                    // new copy is made on each show.
                    tex = Instantiate(tex) as Texture2D;
                    m_modeIcon.mainTexture = tex;
                }
            }            
        }
    }

    protected override void OnHided(IEvent evt = null)
    {
        // Hiding clears the HP icons and time tips, so the next show starts from a clean state.
        m_hpInfo.ClearHps();

        HideTimeTips();

        m_returnBtn.gameObject.SetActive(false);
    }

    private void UIEvents()
    {
        EventDelegate.Set(m_returnBtn.onClick, OnClick_CloseBattle);
        // NGUI's onPress reports true on press and false on release, so holding the button keeps
        // mark mode and letting go returns to dig mode.
        UIEventListener.Get(m_changeModeBtn.gameObject).onPress = (GameObject x, bool y) =>
        {
            OnPress_ChangeMode(y);
        };
    }

    void OnPress_ChangeMode(bool y)
    {
        Debugger.LogDebug("[dbg] OnPress_ChangeMode state = {0}", y);
        if (y)
        {
            m_ctrl.SetMarkMode();
        }
        else
        {
            m_ctrl.SetDigMode();
        }
        
    }

    void OnClick_ChangeMode()
    {
        m_ctrl.ChangeMode();
    }

    void OnClick_CloseBattle()
    {
        m_ctrl.ExitGame();
    }

    public void ShowLoadingMask()
    {
        m_loadingMask.gameObject.SetActive(true);
    }

    public void HideLoadingMask()
    {
        m_loadingMask.gameObject.SetActive(false);
    }

    #endregion

    #region BattleLogic

    /// <summary>
    /// 设置hp
    /// </summary>
    /// <param name="hp"></param>
    public void SetHp(int hp)
    {
        m_hpInfo.SetHp(hp);
    }

    /// <summary>
    /// 显示hp
    /// </summary>
    /// <param name="b"></param>
    public void ShowHp(bool b)
    {
        m_hpInfo.Show(b);
    }

    /// <summary>
    /// 复活
    /// </summary>
    /// <param name="hp"></param>
    /// <param name="showEffect"></param>
    public void OnRevive(int hp, bool showEffect = true)
    {
        m_hpInfo.OnRevive(hp, showEffect);
    }

    /// <summary>
    /// 失去一个hp
    /// </summary>
    public void LoseHp()
    {
        m_hpInfo.LoseHp();
    }

    public void OnTriggerMine(UIElement2 element)
    {
        m_uiBorad.PlayExplosionEffect();

        // The element argument is not used; the score shown comes from the controller's
        // TotalScore.
        m_uiGameInfo.LoseScore(m_ctrl.TotalScore);
    }

    public void ShowFailedBackground()
    {
        // Only raises the VideoADBegin event; any visible change depends on that event's
        // listeners.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)Client.GameEventType.VideoADBegin));
    }
    public void ResetBackground()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)Client.GameEventType.VideoEnd));
    }

    public void PlayUncoverFlyScores(UIElement2 element)
    {
        // Each fly travels from the element's world position to the score label's world position.
        var tarPos = m_uiGameInfo.m_uiScore.m_uiObj.transform.position;

        // No completion callback is attached here, so this fly-in does not change the score
        // display or any battle state.
        FlyScore fly = GameObject.Instantiate(m_uncoverFlyScorePrefab,m_flyScorePos) as FlyScore;
        fly.gameObject.SetActive(true);
        fly.Play(element.transform.position, tarPos);
    }

    /// <summary>
    /// 播放飘分效果
    /// </summary>
    /// <param name="elements">分数产生的元素</param>
    /// <param name="totalScore">总分数</param>
    public void PlayBounceFlyScores(List<UIElement2> elements, int totalScore)
    {
        var tarPos = m_uiGameInfo.m_uiScore.m_uiObj.transform.position;

        for (int i = 0; i < elements.Count; i++)
        {
            FlyScore fly = GameObject.Instantiate(m_bounceFlyScorePrefab, m_flyScorePos) as FlyScore;
            // Only the last fly gets the callback, so the final score and the Balance notification
            // happen once. This relies on the last-started fly finishing last, since all flies use
            // the same prefab.
            if (i == elements.Count - 1)
            {
                fly.SetOnFinished(() => { OnAddScoreFinished(totalScore); });
            }

            fly.gameObject.SetActive(true);
            fly.Play(elements[i].transform.position, tarPos);
        }
    }

    /// <summary>
    /// 当添加分数后的回调（最后一个元素）
    /// </summary>
    void OnAddScoreFinished(int totalScore)
    {
        m_uiGameInfo.SetScore(totalScore, true);

        // Reaches the Balance state through the static system, whose Update waits for this call
        // before moving to End.
        LevelBalanceState balanceState = LevelBattleStateSys.Instance.GetBattleState(BattleStateID.Balance) as LevelBalanceState;
        balanceState.OnFinishedShowMinesBounce();
    }

    bool OnAdvertiseFinished(IEvent evt)
    {
        ResetBackground();
        return false;
    }

    bool OnBattleReset(IEvent evt)
    {
        ResetBackground();
        return false;
    }

    bool OnBattleShow(IEvent evt)
    {
        // The banner ad is hidden before the view shows; BGM plays only when a clip is assigned
        // and is requested by its name.
        Singleton<Advertise>.Instance.HideBannerAd();

        Show();
        if (m_battleBgm)
            UnitySingleton<AudioManager>.Instance.PlayBGM(m_battleBgm.name);

        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)Client.GameEventType.BattleReset));
        return false;
    }

    bool OnBattleExit(IEvent evt)
    {
        // Hiding also fires VideoEnd through ResetBackground, as the reset and ad-finished
        // handlers do.
        ResetBackground();
        Hide();
        return false;
    }

    #endregion

    public void GameStart()
    {
        m_uiBorad.GameStart();
    }

    /// <summary>
    /// 播放关闭的效果
    /// </summary>
    public void ShowClosingEffect()
    {
        m_uiBorad.PlayClosingEffect();
    }

    /// <summary>
    /// 显示所有的格子
    /// </summary>
    /// <param name="isWin"></param>
    public void ShowAllMines(bool isWin)
    {
        m_uiBorad.ShowAllMines(isWin);
    }

    /// <summary>
    /// 显示奖励效果
    /// </summary>
    /// <param name="isWin"></param>
    public void ShowMineBounce(bool isWin, int totalScore)
    {
        // On a loss only marked cells are kept, because RemoveAll drops every unmarked one; on a
        // win every left mine element flies.
        List<UIElement2> elements = m_uiBorad.LeftMineElements;
        if (!isWin)
        {
            //过关失败是降分规则，胜利是加分规则
            //闯关模式下只有算错的格子会飘分            
            elements.RemoveAll(x=>{return !x.IsMarked();});
        }
        
        Debugger.LogDebug("[dbg] 加分效果个数 {0}", elements.Count);
        // With nothing to fly, the score is set directly and Balance is notified at once, so its
        // Update is not left waiting. The animation flag is true only for a positive total.
        if (elements.Count > 0)
        {
            PlayBounceFlyScores(elements,totalScore);
        }
        else
        {
            m_uiGameInfo.SetScore(totalScore, totalScore > 0);
            LevelBalanceState balanceState = LevelBattleStateSys.Instance.GetBattleState(BattleStateID.Balance) as LevelBalanceState;
            balanceState.OnFinishedShowMinesBounce();
        }
    }

    public void UpdateLeftTime(float leftTime)
    {
        m_uiGameInfo.UpdateLeftTime(leftTime);
        //剩余时间小于10s播放时间提示
        if (leftTime <= 10f && leftTime > 0)
        {
            ShowTimeTips(leftTime);
        }
    }

    public void UpdateCombo(int combo)
    {
        m_uiGameInfo.UpdateCombo(combo);
    }

    /// <summary>
    /// 更新连击计时器
    /// </summary>
    /// <param name="totalTime"></param>
    /// <param name="curTime"></param>
    public void UpdateComboTime(int totalTime, int curTime)
    {
        m_uiGameInfo.UpdateComboLeftTime(totalTime, curTime);
    }

    /// <summary>
    /// 当改变战斗状态时调用（用来停止协程）
    /// </summary>
    public void OnChangeState()
    {
        // Stops coroutines on this view, the board and the info panel, so animations from the old
        // state do not run into the new one.
        this.StopAllCoroutines();
        m_uiBorad.StopAllCoroutines();
        m_uiGameInfo.StopAllCoroutines();
    }

    /// <summary>
    /// 播放添加时间的动画
    /// </summary>
    /// <param name="addTime"></param>
    public void PlayAddTimeTips(int addTime)
    {
        // OnAddTimeTipsFinished is the callback, so finishing the animation reports back to the
        // state machine.
        m_addTimeTips.SetAddTime(addTime, OnAddTimeTipsFinished);
    }

    /// <summary>
    /// 当添加时间的动画播客
    /// </summary>
    public void OnAddTimeTipsFinished()
    {
        // The display first jumps to the controller's LevelTime. Then only the Ready or the Failed
        // state, whichever is current, is told; in any other state just the display updates.
        m_uiGameInfo.UpdateLeftTime(m_ctrl.LevelTime);

        if (LevelBattleStateSys.Instance.CurStateID == BattleStateID.Ready)
        {
            ((LevelReadyState)LevelBattleStateSys.Instance.GetBattleState(BattleStateID.Ready)).OnAddTimeFinished();
        }
        else if (LevelBattleStateSys.Instance.CurStateID == BattleStateID.Failed)
        {
            LevelFailedState state = LevelBattleStateSys.Instance.GetBattleState(BattleStateID.Failed) as LevelFailedState;
            state.OnAddTimeFinished();
        }
    }

    /// <summary>
    /// 展示最后10秒的提示效果
    /// </summary>
    /// <param name="time"></param>
    public void ShowTimeTips(float time)
    {
        m_leftTimeTips.ShowTimeTips(time, null);
    }

    /// <summary>
    /// 停止最后10秒的提示效果
    /// </summary>
    public void StopShowTimeTips()
    {
        m_leftTimeTips.StopShowTimeTips();
    }

    /// <summary>
    /// 隐藏提示
    /// </summary>
    public void HideTimeTips()
    {
        // Hiding is done through the tip widget's own finish handler.
        m_leftTimeTips.OnTimeTipsFinished();
    }

    /// <summary>
    /// 播放得币的效果
    /// </summary>
    /// <param name="eles"></param>
    /// <param name="totalCoin"></param>
    public void FlyCoinsEffect(List<UIElement2> eles, int totalCoin)
    {
        UIElement2 passCoinEle = null;
        // An empty list spawns nothing and leaves the coin display unchanged.
        for (int i = 0; i < eles.Count; i++)
        {
            passCoinEle = eles[i] as UIElement2;
            FlyScore fly = GameObject.Instantiate(m_flyCoinPrefab, m_flyCoinPos) as FlyScore;
            // Only the last fly updates the coin total, so the counter jumps once to totalCoin
            // after all flies have been started.
            if (i == eles.Count - 1)
            {
                fly.SetOnFinished(() =>
                {
                    m_uiGameInfo.UpdateCoins(totalCoin, false);
                });
            }
            
            fly.gameObject.SetActive(true);
            fly.Play(passCoinEle.transform.position, m_uiGameInfo.m_uiCoins.transform.position);
        }
    }

    /// <summary>
    /// 播放得币的效果
    /// </summary>
    /// <param name="ele"></param>
    /// <param name="addCoinCount"></param>
    public void FlyCoinEffect(UIElement2 ele, int addCoinCount)
    {
        FlyScore fly = GameObject.Instantiate(m_flyCoinPrefab, m_flyCoinPos) as FlyScore;
        // Each fly adds its own amount when it arrives, so several single flies raise the counter
        // step by step.
        fly.SetOnFinished(() =>
        {
            m_uiGameInfo.AddCoins(addCoinCount);
        });
        fly.gameObject.SetActive(true);
        fly.Play(ele.transform.position, m_uiGameInfo.m_uiCoins.transform.position);
    }
}
