/*
 * Runs a timed loop for a panel that alternates between hidden and one hint: a building target, or
 * a combine, no-space, population, build-house or buy-building hint. ShowTargetOrTips picks the
 * hint in a fixed priority order, and Show turns on only the widget for m_showState before playing
 * the animation forward. After the forward animation, Update counts down NeedTime and calls Hide.
 * After the backward animation the state becomes Hide, and a second countdown reopens the panel.
 * Grid events can break in to show the combine or no-space hint at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GAME;
public class UIBuildingCombinationAndTarget : TT2_MouseEventBase
{
    public DaldanexAnimation m_animation;
    public UIBuildingCombineTips m_combinationTips;
    public Button m_showBtn;
    public UITarget m_target;
    public Image m_noCombineTips;
    //人口合成提示
    public Image m_populationTips;
    public Image m_populationTipsIcon;
    public Text m_populationTipsTx;

    public Image m_buildHouseTips;
    public Text m_buildHouseTipsTx;

    public GameObject m_buyBuildingTips;

    /// <summary>
    /// Seconds left before Update acts; zero means no countdown is running. Show and Hide zero it,
    /// so nothing fires while an animation is playing.
    /// </summary>
    private float m_leftTime;

    /// <summary>
    /// The state only becomes Hide when the backward animation ends, not when Hide() is called.
    /// </summary>
    private State m_showState;

    /// <summary>
    /// Seconds each state lasts before Update switches it: five for any hint, configured values for
    /// the target and for the hidden wait, and zero otherwise.
    /// </summary>
    private int NeedTime
    {
        get
        {
            switch (m_showState)
            {
                case State.CombinationTipsShow:
                case State.NoSpaceTipsShow:
                case State.PopulationTipsShow:
                case State.BuildHouseTipsShow:
                case State.BuyBuildingTipsShow:
                    return 5;

                case State.TargetShow:
                    return DICT_SERVER_CONSTANT.Para[10002].VALUE1;

                case State.Hide:
                    return DICT_SERVER_CONSTANT.Para[10001].VALUE1;

                default:
                    return 0;
            }
        }
    }
    private enum State
    {
        Hide = -1,
        None,

        TargetShow,
        CombinationTipsShow,//能合成显示合成提示
        NoSpaceTipsShow,//没有合成格子时候显示

        PopulationTipsShow,//显示小于10人类型
        BuildHouseTipsShow,//显示合成新建筑时

        BuyBuildingTipsShow,//点钻石渠道

    }
    protected override void Awake_Inherit()
    {
        GameSystem.EventMgr.AddListener((int)ClientEventType.GridNoAble, ShowCombinationTips);
        GameSystem.EventMgr.AddListener((int)ClientEventType.GridFull, ShowNoCombinationAndFullTips);
        m_animation.OnForwardFinished = () => {
            m_leftTime = NeedTime;
        };
        // Once the panel is fully hidden, its widgets and target are turned off and the open
        // button is shown. The hidden-state wait then starts, so Update later reopens the panel.
        m_animation.OnBackwardFinished = () => {
            TT2Helper.SetGameObjectActive(m_combinationTips.gameObject, false);
            m_target.Hide();
            TT2Helper.SetGameObjectActive(m_showBtn.gameObject, true);
            m_showState = State.Hide;
            m_leftTime = NeedTime;
        };
        m_animation.Show();
    }
    void Start()
    {
        if (m_showBtn)
        {
            m_showBtn.onClick.AddListener(() => 
            {
                ShowTargetOrTips();
            });
        }
        Hide();
    }
    void OnDestroy()
    {
        GameSystem.EventMgr.DetachListener((int)ClientEventType.GridNoAble, ShowCombinationTips);
        GameSystem.EventMgr.DetachListener((int)ClientEventType.GridFull, ShowNoCombinationAndFullTips);
    }

    void Update()
    {
        if (m_leftTime > 0)
        {
            m_leftTime -= Time.deltaTime;
            // The timer fires only on the frame it drops below zero, and is then clamped so it
            // stays stopped. A shown state is closed, and the hidden state reopens.
            if (m_leftTime < 0)
            {
                m_leftTime = 0;
                if (m_showState != State.Hide)
                {
                    Hide();
                }
                else
                {
                    ShowTargetOrTips();
                }
            }
        }
    }
    /// <summary>
    /// 显示;
    /// </summary>
    private void Show()
    {
        // Each widget is on only when it matches m_showState, so a new state turns off whatever
        // the previous state showed.
        TT2Helper.SetGameObjectActive(m_noCombineTips.gameObject, (m_showState == State.NoSpaceTipsShow));
        if (m_showState == State.TargetShow)
        {
            m_target.Show();
        }
        else
        {
            m_target.Hide();
        }
        TT2Helper.SetGameObjectActive(m_combinationTips.gameObject, (m_showState == State.CombinationTipsShow));
        TT2Helper.SetGameObjectActive(m_populationTips.gameObject, (m_showState == State.PopulationTipsShow));
        TT2Helper.SetGameObjectActive(m_buyBuildingTips.gameObject, (m_showState == State.BuyBuildingTipsShow));
        TT2Helper.SetGameObjectActive(m_buildHouseTips.gameObject, (m_showState == State.BuildHouseTipsShow));

        m_leftTime = 0;
        TT2Helper.SetGameObjectActive(m_showBtn.gameObject, false);
        m_animation.Play(DaldanexAnimation.PlayMode.Forward);
    }

    /// <summary>
    /// 关闭这些东西
    /// </summary>
    private void Hide()
    {
        m_leftTime = 0;
        m_animation.Play(DaldanexAnimation.PlayMode.BackWard);
    }

    /// <summary>
    /// 显示目标或提示
    /// </summary>
    private void ShowTargetOrTips()
    {
        // While teaching, nothing is shown and m_leftTime stays zero, so the loop waits for the
        // button or a grid event.
        if(TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
        {
            return;
        }
        // The first matching check wins: a full map with nothing combinable, then low space with
        // no level 1 factory or house, then too few people for the jobs, then low space with no
        // digging. If none match, the building target is shown.
        if(TT2Helper.IsMapFull() && TT2Helper.GetCanCombinationBuildingPrefabID() == 0)
        {
            ShowNoCombinationAndFullTips();
            return;
        }
        // For example, m_cityArea 20 and m_useGrid 18 leave 2 empty cells, so this branch runs
        // when the configured value is 2 or more.
        int emptyGridCount = TT2ControlCenter.Instance.m_mapData.m_cityArea - TT2ControlCenter.Instance.m_mapData.m_useGrid;
        if (emptyGridCount <= DICT_SERVER_CONSTANT.Para[27001].VALUE1)
        {
            bool existCanBuyBuilding = false;
            foreach (ObjBuildingBase v in Singleton<GameSaver>.Instance.Recoder.m_map.m_buildingDatas)
            {
                var buildingType = TT2Helper.GetBuildingType(v.m_buildingId);
                if (buildingType == EBuildingType.Factory || buildingType == EBuildingType.House)
                {
                    if (TT2Helper.GetBuildingLevel(v.m_buildingId) == 1)
                    {
                        existCanBuyBuilding = true;
                        break;
                    }
                }
            }
            if (existCanBuyBuilding == false)
            {
                ShowBuyBuildingTips();
                return;
            }
        }
        var peopleCount = TT2ControlCenter.Instance.m_peopleMgr.m_peopleCount;
        var jobCount = TT2ControlCenter.Instance.m_peopleMgr.m_jobCount;
        // For example, 12 jobs and 9 people give a gap of 3, which shows the population hint when
        // the configured threshold is 3 or less.
        if (jobCount - peopleCount >= DICT_SERVER_CONSTANT.Para[20020].VALUE1)
        {
            var prefabId = DICT_SERVER_CONSTANT.Para[20022].VALUE1;
            TT2Helper.LoadSprite(m_populationTipsIcon, TT2Helper.GetPrefabIcon(prefabId));
            TT2Helper.SetText(m_populationTipsTx, DICT_SERVER_CONSTANT.Para[20021].VALUE3);
            ShowPopulationTips();
            return;
        }
        var useGrid = TT2ControlCenter.Instance.m_mapData.m_useGrid;
        var cityArea = TT2ControlCenter.Instance.m_mapData.m_cityArea;
        var MinEmptyGridCount = DICT_SERVER_CONSTANT.Para[20024].VALUE1;
        // Low space alone is not enough: the build-house hint also needs the map data to say
        // digging is not possible.
        if (cityArea - useGrid <= MinEmptyGridCount)
        {
            if (TT2ControlCenter.Instance.m_mapData.m_canDig == false)
            {
                TT2Helper.SetText(m_buildHouseTipsTx, DICT_SERVER_CONSTANT.Para[20025].VALUE3);
                ShowBuildHouseTips();
                return;
            }
        }

        ShowBuildingTarget();
    }

    private void ShowBuyBuildingTips()
    {
        m_showState = State.BuyBuildingTipsShow;
        Show();
    }

    private void ShowBuildHouseTips()
    {
        m_showState = State.BuildHouseTipsShow;
        Show();
    }

    private void ShowPopulationTips()
    {
        m_showState = State.PopulationTipsShow;
        Show();
    }

    /// <summary>
    /// 显示目标
    /// </summary>
    private void ShowBuildingTarget()
    {
        m_showState = State.TargetShow;
        m_target.SetData();
        Show();
    }
    /// <summary>
    /// 显示没有合成格子的提示
    /// </summary>
    private bool ShowNoCombinationAndFullTips(IEvent evt = null)
    {
        m_showState = State.NoSpaceTipsShow;
        Show();
        return false;
    }

    /// <summary>
    /// 显示合成建筑的信息
    /// </summary>
    private bool ShowCombinationTips(IEvent evt)
    {
        // The event's first parameter goes to the combine tips as a prefab id. A panel that is
        // already up goes through Hide first, then Show replays the forward animation with the
        // combine hint.
        var index = (int)evt.GetParam1();
        if (m_showState != State.Hide)
        {
            Hide();
        }
        m_showState = State.CombinationTipsShow;
        m_combinationTips.SetData(index);
        Show();
        return false;
    }

    protected override void OnPointerClick_Inherit(PointerEventData eventData)
    {
        Hide();
    }
}
