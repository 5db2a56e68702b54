/*
 * Drives one cell of a mine grid: it holds the cell's row, column, mine flag, neighbouring-mine
 * count and state, and it turns taps, presses and drags into calls on
 * LevelBattleController.Instance. As the state moves from Cover to Mark, Visited, Triggered or
 * Empty, it swaps the cover, flag, number, mine and coin visuals. Init must run before use, since
 * it picks the cover sprite and its tween; SetMine and AddNearMineCount then fill in the layout.
 * Opening and closing effects ripple across the board through m_rightElement and m_bottomElement,
 * one delayed step per cell, and a cell with neither link reports the end to the Ready or Balance
 * battle state.
 */
using System.Collections;
using UnityEngine;

public class UIElement2 : MonoBehaviour
{
    public UISprite m_coverNormal;
    public UISprite m_coverDifficulty;
    public UITexture m_marking;
    public UISprite m_visited;
    public UISprite[] m_mineCounts;
    public GameObject m_createEffect;
    public UIMine2 m_uiMinePrefab;
    public ParticleSystem m_explosionPrefab;
    public UITexture m_coinPrefab;
    public Color[] m_numberColors;
    /// <summary>
    /// Seconds each cell waits before passing the opening effect to its right and bottom
    /// neighbours; m_endDelay does the same for the closing effect.
    /// </summary>
    public float m_createDelay = 0.01f;
    public float m_endDelay = 0.01f;
    public int Row
    {
        get; private set;
    }

    public int Column
    {
        get; private set;
    }
    public int NearMineCount
    {
        get; private set;
    }

    public ElementState State
    {
        get; private set;
    }

    public bool isTriggered
    {
        get
        {
            return State == ElementState.Triggered;
        }
    }

    public bool isMine
    {
        get; private set;
    }

    /// <summary>
    /// Zero means not yet read, so Size fetches the UISprite width on first use and caches it; a
    /// sprite whose width really is 0 is re-read on every call.
    /// </summary>
    private int m_size;
    public int Size
    {
        get
        {
            if(m_size == 0)
            {
                m_size = gameObject.GetComponent<UISprite>().width;
            }
            return m_size;
        }
    }
    /// <summary>
    /// Right and bottom links followed by the opening and closing cascades; when both are null, the
    /// cascade branch ends at this cell.
    /// </summary>
    [HideInInspector]
    public UIElement2 m_rightElement;
    [HideInInspector]
    public UIElement2 m_bottomElement;
    [HideInInspector]
    public UILevelBorad m_uiBorad;
    
    /// <summary>
    /// Each flag is set the first time this cell forwards its cascade, so a cell reached from both
    /// its left and top neighbours passes it on only once; Reset clears them.
    /// </summary>
    private bool m_playedOpningEfect;
    private bool m_playedClosingEfect;

    private void Awake()
    {
        // Cached once here; the cover tween is fetched in Init instead, because which cover sprite
        // is used depends on the game type.
        m_markTweens = m_marking.GetComponents<UITweener>();
        m_createTween = m_createEffect.GetComponent<UITweener>();
    }
    private void Start()
    {
        UIEvents();
    }
    UITweener[] m_markTweens;
    UITweener m_coverTween;
    UITweener m_createTween;

    UISprite m_cover;
    /// <summary>
    /// Returns the cell to a covered, unflagged, unnumbered look with zero near mines. Difficulty
    /// games use m_coverDifficulty and every other GameType uses m_coverNormal. isMine is not
    /// cleared here; Reset and ResetMine handle it.
    /// </summary>
    public void Init(int row, int column,GameType gameType)
    {
        Row = row;
        Column = column;
        NearMineCount = 0;
        State = ElementState.Cover;
        m_marking.gameObject.SetActive(false);
        m_visited.gameObject.SetActive(false);
        m_coverNormal.gameObject.SetActive(false);
        m_coverDifficulty.gameObject.SetActive(false);
        if (gameType == GameType.Difficulty)
        {
            m_cover = m_coverDifficulty;
        }
        else
        {
            m_cover = m_coverNormal;
        }
        m_coverTween = m_cover.GetComponent<UITweener>();
        m_cover.gameObject.SetActive(true);
        foreach (UISprite m in m_mineCounts)
        {
            m.gameObject.SetActive(false);
        }
    }
    public void SetMarkFlag(Texture2D flagIcon)
    {
        m_marking.mainTexture = flagIcon;
    }
    private void UIEvents()
    {
        // Drag deltas go to m_uiBorad.DragBorad, so m_uiBorad must be set before the player can
        // drag a cell.
        UIEventListener uiMyEvent = UIEventListener.Get(gameObject);
        uiMyEvent.onClick = delegate (GameObject go) { OnClickElement(); };
        uiMyEvent.onPress = delegate (GameObject go, bool state) { OnPressElement(); };
        uiMyEvent.onDrag = delegate (GameObject go, Vector2 delta) { OnDragBorad(delta); };
    }
    private void OnDragBorad(Vector3 detla)
    {
        m_uiBorad.DragBorad(detla);
    }
    UIMine2 m_uiMine;
    ParticleSystem m_explosion_ps;
    UITexture m_uiCoin;
    public void SetMine()
    {
        isMine = true;
    }
    public void AddNearMineCount()
    {
        NearMineCount += 1;
    }
    public void ReduceNearMineCount()
    {
        NearMineCount -= 1;
    }
    private void OnPressElement()
    {
        // Acts only when the controller's PressToMark option is on. The action counter rises
        // before OnMark, which can still return without changing anything if play has stopped or
        // the cell is visited or triggered.
        if (LevelBattleController.Instance.PressToMark)
        {
            if (!IsEmpty())
            {
                LevelBattleController.Instance.UpdateTotalAction();
                OnMark();
            }     
        }
    }
    public void OnMark()
    {
        if (!LevelBattleController.Instance.IsPlaying())
        return;
        if (IsVisited() || isTriggered || IsEmpty())
            return;
        LevelBattleController.Instance.OnMarkElement();
        // Toggles between Cover and Mark; the controller is notified before the flip, and the flag
        // sprite follows the new state.
        State = IsMarked() ? ElementState.Cover : ElementState.Mark;
        m_marking.gameObject.SetActive(IsMarked());
        PlayMarkTween();
    }
    private void PlayMarkTween()
    {
        if(m_markTweens != null)
        {
            foreach (UITweener tw in m_markTweens)
            {
                tw.ResetToBeginning();
                tw.PlayForward();
            }
        }
    }
    /// <summary>
    /// In mark mode a click toggles the flag; otherwise a covered cell is uncovered and a visited
    /// one asks the controller for a quick uncover. The click and action counters rise for every
    /// click during play on a non-empty cell, even on a flagged or triggered one where nothing else
    /// happens.
    /// </summary>
    public void OnClickElement()
    {
        if (!LevelBattleController.Instance.IsPlaying() || IsEmpty())
        return;
        LevelBattleController.Instance.UpdateTotalClick();
        LevelBattleController.Instance.UpdateTotalAction();
        if (LevelBattleController.Instance.isMarkMode)
        {
            OnMark();
        }
        else
        {
            if (State == ElementState.Cover)
            {
                Uncover();
            }
            else if (State == ElementState.Visited)
            {
                LevelBattleController.Instance.QuickUncover(this);
            }
        }
    }
    /// <summary>
    /// Replays the cover tween only on cells that are still covered; flagged, visited, triggered
    /// and empty cells do not flash.
    /// </summary>
    public void Flashing()
    {
        if (State != ElementState.Cover)
            return;
        if (m_coverTween != null)
        {
            m_coverTween.ResetToBeginning();
            m_coverTween.PlayForward();
        }
    }
    /// <summary>
    /// Unlike Uncover, this does not call CheckFirstClick or UncoverElement; a mine still explodes
    /// and a safe cell still shows its number.
    /// </summary>
    public void OnQuickUncover()
    {
        if (State != ElementState.Cover)
            return;
        if (isMine)
        {
            TriggerMine();
        }
        else
        {
            ShowVisied();
        }
    }
    public void Uncover()
    {
        if (State != ElementState.Cover)
            return;
        // The controller hears about the click before isMine is read, so any change it makes to
        // this cell's mine flag during that call decides the outcome.
        LevelBattleController.Instance.CheckFirstClick(this);
        if (isMine)
        {
            TriggerMine();
        }
        else
        {
            LevelBattleController.Instance.UncoverElement(this);
            ShowVisied();
        }
    }

    private void TriggerMine()
    {
        ShowMineExplosion();
        // State becomes Triggered before MineTrigger runs, so the controller already sees this
        // cell as triggered.
        State = ElementState.Triggered;
        LevelBattleController.Instance.MineTrigger(this);
    }
    public void ShowVisied()
    {
        if (IsMarked() || IsVisited() || isTriggered || IsEmpty())
            return;
        State = ElementState.Visited;
        m_visited.gameObject.SetActive(true);
        m_cover.gameObject.SetActive(false);
        // Each count maps to the sprite one index below it: 3 near mines shows m_mineCounts[2]. A
        // count of zero shows no number, and the array needs one sprite for each possible count.
        if (NearMineCount != 0)
        {
            m_mineCounts[NearMineCount - 1].gameObject.SetActive(true);
        }
        LevelBattleController.Instance.OnElementVisited(this);
        // Only zero-count safe cells get a coin, and the null check keeps it to one coin per cell.
        if (NearMineCount == 0 && !isMine && m_uiCoin == null)
        {
            CreatUICoin();
        }
    }
    public void ShowLeftMine(bool isWin)
    {
        if (m_uiMine == null)
        {
            CreateUIMine();
        }
        // A flagged mine is shown in its marked variant, whatever isWin says.
        m_uiMine.ShowLeftMine(isWin, State == ElementState.Mark);
        LevelBattleController.Instance.PlayLeftMineAudioInRow(Row);
    }
    public void ShowMineExplosion()
    {
        if (m_uiMine == null)
        {
            CreateUIMine();
        }
        m_uiMine.ShowExplosion();
        // The particle system is parented under the cell and then given the prefab's scale and a
        // zero local position, because reparenting through transform.parent keeps the world
        // transform.
        m_explosion_ps = Instantiate(m_explosionPrefab);
        m_explosion_ps.transform.parent = transform;
        m_explosion_ps.transform.localScale = m_explosionPrefab.transform.localScale;
        m_explosion_ps.transform.localPosition = Vector3.zero;
        m_explosion_ps.gameObject.SetActive(true);
    }
    public bool IsEmpty()
    {
        return State == ElementState.Empty;
    }

    public bool IsMarked()
    {
        return State == ElementState.Mark;
    }
    public bool IsVisited()
    {
        return State == ElementState.Visited;
    }
    public void PlayCreateEffect()
    {
        gameObject.SetActive(true);
    }
    public void PlayOpeningEffect()
    {
        if (!IsEmpty())
        {
            if (m_createTween != null)
            {
                m_createTween.ResetToBeginning();
                m_createTween.PlayForward();
            }
            m_createEffect.gameObject.SetActive(true);
        }
        // The coroutine is started by name, so renaming the method breaks this call without a
        // compile error. It runs on every enable, including for empty cells, so the cascade passes
        // through them.
        StartCoroutine("PlayNextElementsOpeningEffect");
    }
    public void PlayClosingEffect()
    {
        if (!IsEmpty())
        {
            if (m_createTween != null)
            {
                m_createTween.ResetToBeginning();
                m_createTween.PlayForward();
            }
            m_createEffect.gameObject.SetActive(true);
        }
        // Empty cells skip the visual but still pass the closing cascade on.
        StartCoroutine("PlayNextElementsClosingEffect");
    }
    /// <summary>
    /// Empty cells are hidden and, through the IsEmpty checks, ignore clicks, presses, marking and
    /// ShowVisied.
    /// </summary>
    public void SetElementEmpty()
    {
        State = ElementState.Empty;
        m_cover.gameObject.SetActive(false);
        m_marking.gameObject.SetActive(false);
        m_visited.gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        PlayOpeningEffect();
    }

    IEnumerator PlayNextElementsOpeningEffect()
    {
        // Once the flag is set, a later enable or call does not start another wave of delayed
        // neighbour calls.
        if (!m_playedOpningEfect)
        {
            m_playedOpningEfect = true;
            yield return new WaitForSeconds(m_createDelay);
            OnPlayNextCreateEffect();
        }
    }
    private void OnPlayNextCreateEffect()
    {
        // play next one
        if(m_rightElement == null && m_bottomElement == null)
        {
            // A cell with no right or bottom link ends its branch by reporting to the Ready state;
            // each such cell the cascade reaches reports once.
            LevelReadyState readyState = ((LevelReadyState)LevelBattleStateSys.Instance.GetBattleState(BattleStateID.Ready));
            readyState.OnCreateAllElementsFinished();
            return;
        }
        if(m_rightElement != null)
        {
            // PlayCreateEffect only activates the neighbour; that cell's OnEnable then starts its
            // own opening effect and delay.
            m_rightElement.PlayCreateEffect();
        }
        if(m_bottomElement != null)
        {
            m_bottomElement.PlayCreateEffect();
        }
    }

    IEnumerator PlayNextElementsClosingEffect()
    {
        if (!m_playedClosingEfect)
        {
            m_playedClosingEfect = true;
            yield return new WaitForSeconds(m_endDelay);
            OnPlayNextCloseEffect();
        }

    }
    private void OnPlayNextCloseEffect()
    {
        // play next one
        if (m_rightElement == null && m_bottomElement == null)
        {
            // As with the opening cascade, a cell with no links reports the end to the Balance
            // state.
            LevelBalanceState balanceState = ((LevelBalanceState)LevelBattleStateSys.Instance.GetBattleState(BattleStateID.Balance));
            balanceState.OnFinishedClosingEffect();
            return;
        }
        if (m_rightElement != null)
        {
            // The closing cascade calls neighbours directly rather than through enable, so
            // m_playedClosingEfect is what stops a cell reached from two sides from relaying
            // twice.
            m_rightElement.PlayClosingEffect();
        }
        if (m_bottomElement != null)
        {
            m_bottomElement.PlayClosingEffect();
        }
    }

    /// <summary>
    /// Deactivates the cell, clears its mine flag, links and cascade flags, and destroys any
    /// spawned mine, coin or explosion. State, NearMineCount and the cover stay as they are until
    /// the next Init.
    /// </summary>
    public void Reset()
    {
        gameObject.SetActive(false);
        isMine = false;
        m_rightElement = null;
        m_bottomElement = null;
        m_playedClosingEfect = false;
        m_playedOpningEfect = false;
        if(m_uiMine != null)
        {
            Destroy(m_uiMine.gameObject);
            m_uiMine = null;
        }
        if (m_uiCoin != null)
        {
            Destroy(m_uiCoin.gameObject);
            m_uiCoin = null;
        }
        if(m_explosion_ps != null)
        {
            Destroy(m_explosion_ps.gameObject);
        }
    }

    public void ResetMine()
    {

        // Only this cell's flag is cleared; neighbouring cells' counts are not touched here.
        isMine = false;
    }
    private void CreateUIMine()
    {
        m_uiMine = Instantiate(m_uiMinePrefab);
        m_uiMine.transform.parent = transform;
        m_uiMine.transform.localPosition = Vector3.zero;
        m_uiMine.transform.localScale = Vector3.one;
        m_uiMine.gameObject.SetActive(true);
    }
    private void CreatUICoin()
    {
        m_uiCoin = Instantiate(m_coinPrefab);
        m_uiCoin.transform.parent = transform;
        m_uiCoin.transform.localPosition = Vector3.zero;
        m_uiCoin.transform.localScale = Vector3.one;
        m_uiCoin.gameObject.SetActive(true);
    }
    // for mine scan view
    private void OnTriggerEnter(Collider other)
    {
        // Reacts only to colliders tagged "MineScaner". An untriggered mine is revealed as in
        // ShowLeftMine, using the controller's current win flag. After a win, a visited zero-count
        // cell replays its coin tweens instead.
        if(other.gameObject.tag == "MineScaner")
        {
            if(isMine && State != ElementState.Triggered)
            {
                if (m_uiMine == null)
                {
                    CreateUIMine();
                }
                m_uiMine.ShowLeftMine(LevelBattleController.Instance.isGameWin, State == ElementState.Mark);
                LevelBattleController.Instance.PlayLeftMineAudioInRow(Row);
            }
            else if(State == ElementState.Visited && NearMineCount == 0 && !isMine)
            {
                if (!LevelBattleController.Instance.isGameWin)
                    return;
                if (m_uiCoin != null)
                {
                    UITweener[] ts = m_uiCoin.GetComponentsInChildren<UITweener>();
                    if (ts != null)
                    {
                        foreach (UITweener t in ts)
                        {
                            t.ResetToBeginning();
                            t.PlayForward();
                        }
                    }
                }
            }
        }
    }
}
