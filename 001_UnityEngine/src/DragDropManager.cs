/*
 * Scene controller for the block-programming UI that other scripts reach as a singleton. It moves
 * one shared selection highlight, opens and closes the condition, count, tool and direction
 * pickers, the answer list and the garbage bin, and places a placeholder box where a dragged block
 * would land. Selection is a two-step protocol: SetCurrentSelectionButton hides the pickers and
 * raises the click mask, then SetSelectionButtonValue passes the chosen value to that button and
 * lowers the mask. It also keeps a list of grids, starting with the run list table, whose layout
 * can be switched on or off together.
 */
using UnityEngine;

#region UI调度：驱动这个场景中的所有UI模块
/// <summary>
/// 注意：
///     游戏中可以选择数量的物块：条件块（真假）、数字块、拖拽块（继续执行的下一个指令）、工具块（用于指令块的内部）
/// 1. 存在指向性的指令：
///     1.1 界面上是带有指向性的UI刚好是产生指向性，比如将一个数字块拖拽到一个数着块上面的时候产生影响；
///     1.2 界面上的UI指向性和UI的功能性无关，比如 “移动到物品W处，并捡起物品C" 指令；
///     
/// 此物体执行的操作：
///     1. 管理点击、选中、放置的UI效果；
///     2. 对于一个物块中带有多种参数的物块，响应其中一个参数的点击、选择操作；
/// </summary>
public class DragDropManager : UnitySingleton<DragDropManager>
{
    [SerializeField]
    private UISprite m_selectEffect;                        //选中效果
    [SerializeField]
    private UIRunListPanel m_runList;                       //运行队列
    [SerializeField]
    private UIAnswer m_answerManager;                       //答案列表

    [SerializeField]
    private UIGarbageBinPanel m_garbageBin;                 //垃圾桶面板
    [SerializeField]
    private UIConditionPanel m_conditionSelectionPanel;     //条件选择列表
    [SerializeField]
    private UICountPanel m_countSelectionPanel;             //数字选择列表
    [SerializeField]
    private UIToolPanel m_toolSelectionPanel;               //工具选择列表
    [SerializeField]
    private UILeftPanel m_directionPanel;                   //方向选择列表

    [HideInInspector]
    public UISelectionButton m_currentSelectionButton;      //当前选择的UI按钮
    public  UIClickMask      m_uiClickMask;                 //在面板加送过程中会出现的点击蒙板

    [SerializeField]
    private GameObject m_emptyBoxObject;                    //空白占位框预制体
    private UIWidget m_emptyBox;                            //空白占位框
    /// <summary>
    /// Grids that SetGirdable switches together; other scripts add and remove their own grids at
    /// runtime.
    /// </summary>
    private System.Collections.Generic.List<UIGrid> m_alltableGrid;

    public override void Awake()
    {
        m_emptyBox = Instantiate(m_emptyBoxObject).GetComponent<UIWidget>();
        m_emptyBox.transform.parent     = NGUITools.FindInParents<UIRoot>(gameObject).transform;
        // Assigning transform.parent keeps the world scale, so localScale is reset to one after
        // the move under the UI root.
        m_emptyBox.transform.localScale = Vector3.one;
        m_emptyBox.gameObject.SetActive(false);

        m_alltableGrid = new System.Collections.Generic.List<UIGrid>();
        // The run list table is registered first, so SetGirdable covers it even if no other grid
        // is ever added.
        m_alltableGrid.Add(m_runList.m_runListTable);

        CheckHasUIDragDropItem();
    }

    //UI面板的操作
    #region 对自动高度GRID的调度操作区域
    public void AddUIAutoHeightGrid(UIGrid grid)
    {
        m_alltableGrid.Add(grid);
    }

    public void RemoveUIAutoHeightGrid(UIGrid grid)
    {
        m_alltableGrid.Remove(grid);
    }

    public void SetGirdable(bool b)
    {
        // Sets the enabled flag on every registered grid, the run list table included; while
        // disabled, a grid's own update does not run.
        for (int i = 0, iMax = m_alltableGrid.Count; i < iMax; ++i)
        {
            m_alltableGrid[i].enabled = b;
        }
    }
    #endregion

    #region 对一个缺省的HightBox进行显示控制
    /// <summary>
    /// The box is hidden and detached before the table repositions, so the table lays out its real
    /// children without a gap for it.
    /// </summary>
    public void SetEmptyBoxActiveFalse()
    {
        m_emptyBox.gameObject.SetActive(false);
        m_emptyBox.transform.parent = null;

        m_runList.m_runListTable.Reposition();
    }

    /// <summary>
    /// Moves the placeholder into parent with the given size. The box is already a child when
    /// childCount is read, so a count above one means other items exist, and then only y is kept:
    /// (30, -80, 5) becomes (0, -80, 0). A parent with no other children gets the box at its
    /// origin.
    /// </summary>
    public void SetEmptyParent(UnityEngine.Vector3 localPosition, Transform parent, int width, int height)
    {
        m_emptyBox.width = width;
        m_emptyBox.height = height;
        m_emptyBox.transform.parent = parent;
        if(parent.childCount>1)
        {
            //处理缩放操作
            localPosition.x = 0;
            localPosition.z = 0;
            m_emptyBox.transform.localPosition = localPosition;
        }
        else
        {
            m_emptyBox.transform.localPosition = Vector3.zero;
        }
        
        m_emptyBox.gameObject.SetActive(true);
    }

    public void UpdateScrollView(Transform transform, float itemHeigth = 0)
    {
        m_runList.UpdateScrollView(transform, itemHeigth);
    }
    #endregion

    #region "运行界面"对于选择数量的操作接口
    /// <summary>
    /// All the selection methods below share the single m_selectEffect sprite. Passing an object
    /// reparents the sprite to that object's centre at unit scale, so only one item is highlighted
    /// at a time. Passing null hides the sprite.
    /// </summary>
    public void SetSelectedCount(GameObject count = null)
    {
        if (count != null)
        {
            m_selectEffect.transform.parent        = count.transform;
            m_selectEffect.transform.localPosition = Vector3.zero;
            m_selectEffect.transform.localScale    = Vector3.one;
            m_selectEffect.gameObject.SetActive(true);
        }
        else
        {
            m_selectEffect.gameObject.SetActive(false);
        }

    }
    #endregion

    #region "运行界面"对于选择方向的操作接口
    /// <summary>
    /// Unlike the count, condition and attack-type versions, this and SetSelectedTool have no null
    /// default, so callers pass null explicitly to hide the highlight.
    /// </summary>
    public void SetSelectedDirection(UISprite direction)
    {
        if (direction != null)
        {
            m_selectEffect.transform.parent        = direction.transform;
            m_selectEffect.transform.localPosition = Vector3.zero;
            m_selectEffect.transform.localScale    = Vector3.one;
            m_selectEffect.gameObject.SetActive(true);
        }
        else
        {
            m_selectEffect.gameObject.SetActive(false);
        }
    }
    #endregion

    #region "运行界面"对于选择工具的操作接口
    public void SetSelectedTool(UITexture tool)
    {
        if (tool != null)
        {
            m_selectEffect.transform.parent        = tool.transform;
            m_selectEffect.transform.localPosition = Vector3.zero;
            m_selectEffect.transform.localScale    = Vector3.one;
            m_selectEffect.gameObject.SetActive(true);
        }
        else
        {
            m_selectEffect.gameObject.SetActive(false);
        }
    }
    #endregion

    #region "运行界面"对于选择条件的操作接口
    public void SetSelectedCondition(UITexture condition = null)
    {
        if(condition != null)
        {
            m_selectEffect.transform.parent        = condition.transform;
            m_selectEffect.transform.localPosition = Vector3.zero;
            m_selectEffect.transform.localScale    = Vector3.one;
            m_selectEffect.gameObject.SetActive(true);
        }
        else
        {
            m_selectEffect.gameObject.SetActive(false);
        }
    }
    #endregion

    #region "运行界面"对于选择攻击类型的操作接口
    public void SetSelectAttackType(UISprite atkType = null)
    {
        if (atkType != null)
        {
            m_selectEffect.transform.parent        = atkType.transform;
            m_selectEffect.transform.localPosition = Vector3.zero;
            m_selectEffect.transform.localScale    = Vector3.one;
            m_selectEffect.gameObject.SetActive(true);
        }
        else
        {
            m_selectEffect.gameObject.SetActive(false);
        }
    }

    #endregion

    #region "运行界面"对于当前选中的按钮的操作函数
    /// <summary>
    /// Closes every picker and turns off the previous button's effect before storing the new
    /// button. The click mask stays up until SetSelectionButtonValue or DisableClickMask lowers it.
    /// </summary>
    public void SetCurrentSelectionButton(UISelectionButton selectionButton)
    {
        HideAllPanel();
        if(m_currentSelectionButton!=null)
        {
            m_currentSelectionButton.DisableEffect();
        }
        m_uiClickMask.EnableClickMask();
        m_currentSelectionButton = selectionButton;
    }

    public void ShowGarbageBinEffect(Vector3 pos)
    {
        m_garbageBin.PlayGarbageBinSmoke(pos);
    }

    /// <summary>
    /// Needs a button already stored by SetCurrentSelectionButton, because m_currentSelectionButton
    /// is used here without a null check. The value is handed over before the mask is lowered.
    /// </summary>
    public void SetSelectionButtonValue(Object button)
    {
        m_currentSelectionButton.SetSelection(button);
        m_uiClickMask.DisableClickMask();
    }

    /// <summary>
    /// Keeps the stored button and leaves the click mask as it is.
    /// </summary>
    public void DisableUISelectionEffect()
    {
        if (m_currentSelectionButton != null)
        {
            m_currentSelectionButton.DisableEffect();
        }
    }

    public void DisableClickMask()
    {
        m_uiClickMask.DisableClickMask();
    }

    /// <summary>
    /// Only the answer manager is null-checked; the four picker panels are expected to be assigned.
    /// </summary>
    public void HideAllPanel()
    {
        HideConditionSelectionPanel();
        HideCountSelectionPanel();
        HideToolSelectionPanel();
        HideDirectionSelectionPanel();
        if (m_answerManager != null)
        {
            m_answerManager.HideAnswerList();
        }
    }

    #endregion

    #region 对运行界面是否存在某些物块的检查
    /// <summary>
    /// Awake and UIAnswer.Init both call this so the run list rechecks which blocks it holds.
    /// </summary>
    public void CheckHasUIDragDropItem()
    {
        m_runList.CheckHasUIDragDropItem();
    }
    #endregion

    #region 对选择单位界面的操作接口
    public void ShowCountSelectionPanel()
    {
        m_countSelectionPanel.ShowPanel();
    }

    public void HideCountSelectionPanel()
    {
        m_countSelectionPanel.HidePanel();
    }
    #endregion

    #region 对条件选择界面的操作接口
    public void ShowConditionSelectionPanel()
    {
        m_conditionSelectionPanel.ShowPanel();
    }

    public void HideConditionSelectionPanel()
    {
        m_conditionSelectionPanel.HidePanel();
    }
    #endregion

    #region 对工具选择界面的操作接口
    public void ShowToolSelectionPanel()
    {
        m_toolSelectionPanel.ShowPanel();
    }

    public void HideToolSelectionPanel()
    {
        m_toolSelectionPanel.HidePanel();
    }
    #endregion

    #region 对方向选择界面的操作接口
    public void ShowDirectionSelectionPanel()
    {
        m_directionPanel.Show();
    }

    public void HideDirectionSelectionPanel()
    {
        m_directionPanel.Hide();
    }
    #endregion

    #region "垃圾桶"操作接口
    public void ShowGarbageBin()
    {
        m_garbageBin.ShowPanel();
    }

    public void HideGarbageBin()
    {
        m_garbageBin.HidePanel();
    }

    /// <summary>
    /// Opening and closing the bin are separate calls from showing and hiding its panel; all four
    /// only forward to m_garbageBin.
    /// </summary>
    public void OpenGarbageBin()
    {
        m_garbageBin.OpenGarbageBin();
    }

    public void CloseGarbageBin()
    {
        m_garbageBin.CloseGarbageBin();
    }
    #endregion

    #region
    //标记当前是否可拖拽
    [HideInInspector]
    public bool m_canDrag = true;
    #endregion
}

#endregion
