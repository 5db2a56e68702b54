/*
 * Implements one cell of a mine board. Each cell holds its grid position, a mine flag, a neighbour
 * mine count and a state: Cover, Mark, Visited, Triggered or Empty. Clicks, presses and drags are
 * routed to the scene's MineBattleController, or to UIBorad for dragging, while the cell changes
 * its own state and sprites. Opening and closing animations spread across the board through the
 * m_rightElement and m_bottomElement links: each cell starts its neighbours after a delay. A cell
 * with neither link reports the end of the animation to the Ready or Balance battle state. Reset
 * deactivates the cell and clears round data, and Init prepares it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIElement : MonoBehaviour {

    public UISprite m_cover;
    public UITexture m_marking;
    public UISprite m_visited;

    public UISprite[] m_mineCounts;

    public GameObject m_createEffect;

    public UIMine m_uiMinePrefab;
    public ParticleSystem m_explosionPrefab;

    public UITexture m_coinPrefab;

    /// <summary>
    /// The right and bottom links are set from outside. They carry the opening and closing waves
    /// and are cleared by Reset.
    /// </summary>
    [HideInInspector]
    public UIElement m_rightElement;
    [HideInInspector]
    public UIElement m_bottomElement;

    public float m_createDelay = 0.01f;
    public float m_endDelay = 0.01f;

    private MineBattleController m_ctrl;
    private UIBorad m_uiBorad;

    public int Row { get; private set; }
    public int Column { get; private set; }
    public int NearMineCount { get; private set; }
    public ElementState State { get; private set; }

    public bool isTriggered { get { return State == ElementState.Triggered; } }

    /// <summary>
    /// A cell can be both the right neighbour of one cell and the bottom neighbour of another, so
    /// it can be asked twice. These flags make it pass each wave on only once per round.
    /// </summary>
    private bool m_playedOpningEfect =  false;
    private bool m_playedClosingEfect = false;

    private UITweener[] m_markTweens;
    private UIMine m_uiMine;
    private ParticleSystem m_explosion_ps;

    private UITexture m_uiCoin;

    public bool isMine { get; private set; }

    public int Size { get { return gameObject.GetComponent<UISprite>().width; } }

    void Awake()
    {
        // The marking tweens are cached once so that each mark toggle can replay them.
        m_markTweens = m_marking.GetComponents<UITweener>();
    }

    public void Init(int row, int column)
    {
        Row = row;
        Column = column;
        // The controller and board are looked up in the scene on every Init, not kept from earlier
        // rounds.
        m_ctrl =  FindObjectOfType<MineBattleController>();
        m_uiBorad = FindObjectOfType<UIBorad>();
        NearMineCount = 0;
        State = ElementState.Cover;
        m_cover.gameObject.SetActive(true);
        m_marking.gameObject.SetActive(false);
        m_visited.gameObject.SetActive(false);

        // Input handlers are bound only when a MineBattleController exists, so cells created without
        // one stay inert to clicks.
        if (m_ctrl != null)
        {
            UIEvents();
        }
        // All count sprites start hidden. Index i shows the count i+1, so ShowVisied can enable
        // exactly one.
        for (int i = 0; i < m_mineCounts.Length; ++i)
        {
            m_mineCounts[i].gameObject.SetActive(false);
        }
    }

    public void SetMarkFlag(Texture2D flagIcon) 
    {
        m_marking.mainTexture = flagIcon;
    }

    void UIEvents()
    {
        UIEventListener.Get(gameObject).onClick = (go)=>
        {
            OnClickElement();
        };
        // The press state passed by the listener is not checked, so every press notification
        // reaches OnPressElement.
        UIEventListener.Get(gameObject).onPress = (go,pressState) =>
        {
            OnPressElement();
        };
        UIEventListener.Get(gameObject).onDrag = (go, delta) =>
        {
            OnDragBorad(new Vector3(delta.x, delta.y, 0));
        };

    }
    void OnDragBorad(Vector3 detla)
    {
        this.m_uiBorad.DragBorad(detla);
    }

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

    void OnPressElement() 
    {

        // With press-to-mark on, a press counts as an action and goes to OnMark, which makes its
        // own state checks.
        if (m_ctrl.PressToMark && !IsEmpty()) 
        {
            m_ctrl.UpdateTotalAction();
            OnMark();
        }
    }

    public void OnMark() 
    {
        if (!m_ctrl.IsPlaying()) 
        {
            return;
        }

        // Only Cover and Mark cells get past this check, so the toggle below moves between exactly
        // those two states.
        if (IsVisited() || isTriggered || IsEmpty())
        {
            return;
        }

        // The controller is notified before the state flips.
        m_ctrl.OnMarkElement();

        // Cover becomes Mark and Mark becomes Cover. The marking sprite is then shown only when
        // the new state is Mark.
        State = IsMarked()? ElementState.Cover : ElementState.Mark;
        m_marking.gameObject.SetActive(IsMarked());

        PlayMarkTween();
    }

    void PlayMarkTween() 
    {
        if (m_markTweens != null) 
        {
            foreach (var uitweener in m_markTweens)
            {
                uitweener.ResetToBeginning();
                uitweener.PlayForward();
            }

        }
    }

    public void OnClickElement() 
    {
        if (!m_ctrl.IsPlaying() || IsEmpty())
        {
            return;
        }

        // Clicks and actions are counted even when the branches below do nothing, for example on a
        // Mark cell outside mark mode.
        m_ctrl.UpdateTotalClick();
        m_ctrl.UpdateTotalAction();
        if (m_ctrl.isMarkMode)
        {
            this.OnMark();
        }
        else if (State == ElementState.Cover)
        {
            this.Uncover();
        }
        else if (State == ElementState.Visited)
        {
            // Clicking an already revealed cell passes it to the controller's QuickUncover.
            m_ctrl.QuickUncover(this);
        }
    }

    public void Flashing()
    {
        // Only covered cells replay the cover tween.
        if (State != ElementState.Cover) return;

        m_cover.GetComponent<UITweener>().ResetToBeginning();
        m_cover.GetComponent<UITweener>().PlayForward();
    }

    public void OnQuickUncover() 
    {

        // Unlike Uncover, this path skips CheckFirstClick and UncoverElement and only reveals the
        // cell or sets off its mine.
        if (State != ElementState.Cover) return;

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

        if (State != ElementState.Cover) return;

        // isMine is read after CheckFirstClick, so any change the controller makes to this cell
        // there is taken into account.
        m_ctrl.CheckFirstClick(this);

        if (isMine)
        {
            TriggerMine();
        }
        else 
        {
            m_ctrl.UncoverElement(this);
            ShowVisied();
        }
    }

    void TriggerMine() 
    {
        ShowMineExplosion();
        // The state becomes Triggered before the controller's MineTrigger runs, so the controller
        // already sees this cell as triggered.
        State = ElementState.Triggered;
        m_ctrl.MineTrigger(this);
    }

    public void ShowVisied() 
    {

        // Marked cells are not revealed this way, and a cell is never revealed twice.
        if (IsMarked() || IsVisited() || isTriggered || IsEmpty())
        {
            return;    
        }

        State = ElementState.Visited;
        m_visited.gameObject.SetActive(true);
        m_cover.gameObject.SetActive(false);

        if (NearMineCount != 0)
        {
            // The count selects its sprite by offset. For example, a NearMineCount of 3 enables
            // m_mineCounts[2], and a count of 0 enables none.
            m_mineCounts[NearMineCount - 1].gameObject.SetActive(true);
        }

        m_ctrl.OnElementVisited(this);

        // A coin is spawned only on cells with no neighbouring mines, and only once, because
        // m_uiCoin stays set until Reset.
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
        // The mine view is created lazily. Whether the cell was flagged decides how UIMine draws
        // it.
        m_uiMine.ShowLeftMine(isWin, State == ElementState.Mark);
        m_ctrl.PlayLeftMineAudioInRow(Row);
    }

    public void ShowMineExplosion() 
    {
        if (m_uiMine == null)
        {
            CreateUIMine();
        }
        m_uiMine.ShowExplosion();
        // The explosion instance is parented to the cell at its centre and keeps the prefab's own
        // scale rather than the parent's.
        m_explosion_ps = Instantiate(m_explosionPrefab);
        m_explosion_ps.transform.parent = this.transform;
        m_explosion_ps.transform.localScale = m_explosionPrefab.transform.localScale;
        m_explosion_ps.transform.localPosition = Vector3.zero;
        m_explosion_ps.gameObject.SetActive(true);
    }





    public bool IsEmpty() { return State == ElementState.Empty; }
    public bool IsMarked() { return State == ElementState.Mark; }
    public bool IsVisited() { return State == ElementState.Visited; }

    public void PlayCreateEffect() 
    {
        gameObject.SetActive(true);
    }

    public void PlayOpeningEffect()
    {

        if (!IsEmpty())
        {
            m_createEffect.GetComponent<UITweener>().ResetToBeginning();
            m_createEffect.GetComponent<UITweener>().PlayForward();
            m_createEffect.gameObject.SetActive(true);
        }
        
        // The coroutine is started by name, so the string must match the method name below.
        StartCoroutine("PlayNextElementsOpeningEffect");
    }

    public void PlayClosingEffect()
    {
        if (!IsEmpty())
        {
            m_createEffect.GetComponent<UITweener>().ResetToBeginning();
            m_createEffect.GetComponent<UITweener>().PlayForward();
            m_createEffect.gameObject.SetActive(true);
        }

        StartCoroutine("PlayNextElementsClosingEffect");
    }

    public void SetElementEmpty()
    {
        Debugger.Log("[dev] 格子{0}-{1}为空格子", Row, Column);
        State = ElementState.Empty;
        m_cover.gameObject.SetActive(false);
        m_marking.gameObject.SetActive(false);
        m_visited.gameObject.SetActive(false);

    }

    /// <summary>
    /// Activation through PlayCreateEffect lands here, so enabling a cell is what moves the opening
    /// wave on to its neighbours.
    /// </summary>
    void OnEnable()
    {
        PlayOpeningEffect();
    }

    IEnumerator PlayNextElementsOpeningEffect()
    {
        if (!m_playedOpningEfect)
        {
            m_playedOpningEfect = true;
            yield return new WaitForSeconds(m_createDelay);
            OnPlayNextCreateEffect();
        }
    }

    void OnPlayNextCreateEffect()
    {
        // A cell with no right or bottom neighbour ends the wave and tells the Ready state that
        // the board has finished building.
        if (m_rightElement == null && m_bottomElement == null)
        {
            // create ready to start
            ReadyState readyState = (ReadyState)BattleStateSys.Instance.GetBattleState(BattleStateID.Ready);
            readyState.OnCreateAllElementsFinished();
            return;
        }

        if (m_rightElement != null) 
        {
            m_rightElement.PlayCreateEffect();
        }

        if (m_bottomElement != null)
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

    void OnPlayNextCloseEffect()
    {
        // Like the opening wave, the closing wave ends at the cell that has no links, and that
        // cell notifies the Balance state.
        if (m_rightElement == null && m_bottomElement == null)
        {
            BalanceState balanceState = (BalanceState)BattleStateSys.Instance.GetBattleState(BattleStateID.Balance);
            balanceState.OnFinishedClosingEffect();
            return; 
        }

        if (m_rightElement != null)
        {
            m_rightElement.PlayClosingEffect();
        }

        if (m_bottomElement != null)
        {
            m_bottomElement.PlayClosingEffect();
        }
    }

    /// <summary>
    /// Only per-round data is cleared here. Row, Column, State and NearMineCount are left for Init
    /// to set.
    /// </summary>
    public void Reset()
    {
        gameObject.SetActive(false);
        isMine = false;
        m_rightElement = null;
        m_bottomElement = null;
        // Clearing the wave flags lets the next round's opening and closing waves pass through
        // this cell again.
        m_playedClosingEfect = false;
        m_playedOpningEfect = false;

        if (m_uiMine != null) 
        {
            Destroy(m_uiMine.gameObject);
            m_uiMine = null;
        }

        if (m_uiCoin != null)
        {
            Destroy(m_uiCoin.gameObject);
            m_uiCoin = null;
        }

        if (m_explosion_ps != null)
        {
            Destroy(m_explosion_ps.gameObject);
        }
    }

    public void ResetMine() 
    {
        isMine = false;
    }

    void CreateUIMine()
    {
        m_uiMine = Instantiate(m_uiMinePrefab);
        m_uiMine.transform.parent = transform;
        m_uiMine.transform.localPosition = Vector3.zero;
        m_uiMine.transform.localScale = Vector3.one;
        m_uiMine.gameObject.SetActive(true);
    }

    void CreatUICoin()
    {
        m_uiCoin = Instantiate(m_coinPrefab);
        m_uiCoin.transform.parent = transform;
        m_uiCoin.transform.localPosition = Vector3.zero;
        m_uiCoin.transform.localScale = Vector3.one;
        m_uiCoin.gameObject.SetActive(true);
    }

    void OnTriggerEnter(Collider other)
    {
        // Only colliders tagged MineScaner are handled.
        if (other.gameObject.tag == "MineScaner") 
        {
            // Mines that have not exploded are revealed as won or lost using the controller's win
            // flag. Flagged mines are drawn as flagged.
            if (isMine && State != ElementState.Triggered)
            {
                if (m_uiMine == null)
                {
                    CreateUIMine();
                }
                m_uiMine.ShowLeftMine(m_ctrl.isGameWin, State == ElementState.Mark);
                m_ctrl.PlayLeftMineAudioInRow(Row);
            }
            else if (State == ElementState.Visited && NearMineCount == 0 && !isMine && m_uiCoin != null)
            {
                var uiTweens = m_uiCoin.GetComponentsInChildren<UITweener>();
                if (uiTweens != null) 
                {
                    foreach (var uiTween in uiTweens)
                    {
                        uiTween.ResetToBeginning();
                        uiTween.PlayForward();
                    }
                }
                
            }
        }
    }
}
