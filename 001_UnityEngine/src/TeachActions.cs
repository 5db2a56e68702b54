/*
 * Runs single tutorial steps and the system that decides which steps to show. TeacherSys builds an
 * ordered list of step IDs from a guide trigger or an in-battle event. It loads the additive
 * teacher scene, hands the list to UITeacher, and removes each ID as TeacherAddNext reports it
 * done; when the list is empty it sends a finish-guide request. Each action class takes one
 * TEACHER_DATA row and resolves its targets through a TeacherDataList keyed by TEACH_PARAMS
 * entries. It drives the shared UITeacher's finger, pointer, mask and highlight, and calls
 * DoNext(true) when the player completes the step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using csproto;

/// <summary>
/// Click step: it adds a completion delegate to the target's UIButton, or a click listener on a
/// BoxCollider when there is no button. The button's own handlers stay in the list, so the player's
/// click runs them and also ends the step.
/// </summary>
public class TeachClickAction
{
    private UITeacher m_uiTeacher;
    private UIButton m_clickButton;
    private Transform m_target;
    /// <summary>
    /// Delegate appended to the button's onClick; the snapshot in m_allClickEvents is taken before
    /// it is added and so does not contain it.
    /// </summary>
    private EventDelegate m_endClick;
    private List<EventDelegate> m_allClickEvents;
    private TEACHER_DATA m_data;
    private TeacherDataList m_uiList;

    public TeachClickAction(UITeacher ui)
    {
        m_uiTeacher = ui;
    }

    public void Play(TEACHER_DATA data, TeacherDataList uiList)
    {
        m_uiTeacher.SetMessage(data.DESCRIPTION);

        m_data = data;
        m_uiList = uiList;
        // Target lookup is deferred to UITeacher.Update, which calls this delegate every frame
        // until DoNextTeach clears it.
        m_uiTeacher.m_updateDelegate = FindTargetGameObject;
    }

    void FindTargetGameObject()
    {
        if (m_target == null)
        {
            // TEACH_PARAMS[0] is a TeacherDataList key and TEACH_PARAMS[1] is a 1-based child
            // index, where 0 or less means the item itself. For example {12, 2} resolves to child
            // index 1 of item 12's transform. A key that isn't in the dictionary throws.
            Transform cmp = m_uiList.m_teachItems[m_data.TEACH_PARAMS[0]].m_teachTarget;
            m_target = (m_data.TEACH_PARAMS[1] > 0) ? cmp.GetChild(m_data.TEACH_PARAMS[1] - 1) : cmp;

            // 判断有没有button
            m_clickButton = m_target.GetComponentInChildren<UIButton>();
            // When a button or collider is found, m_target moves to the transform that carries it,
            // so the finger is placed on the clickable object rather than on its container.
            if (m_clickButton != null)
            {
                m_target = m_clickButton.transform;

                // 读取并保存所有的事件
                m_allClickEvents = new List<EventDelegate>();
                // The copy is taken before the completion delegate is added, so restoring it later
                // removes only that delegate.
                foreach (var item in m_clickButton.onClick)
                    m_allClickEvents.Add(item);

                // 添加自定义事件
                m_endClick = new EventDelegate(TeachClick);
                m_clickButton.onClick.Add(m_endClick);
            }else
            {
                // 无则点击添加事件
                BoxCollider col = m_target.GetComponentInChildren<BoxCollider>();
                m_target = col.transform;
                // DoNextTeach receives the clicked GameObject from this listener and unsubscribes
                // itself from it, so the listener fires once.
                UIEventListener.Get(col.gameObject).onClick += DoNextTeach;
            }

            // 设置遮罩的状态
            m_uiTeacher.ToggleMask(false);

            // 删除所有坐标变换时的动画，并刷新坐标至对应控件上
            m_uiTeacher.StartCoroutine(DelaySetFingerPosition());
        }

        // 目标控件不存在时，跳过当前动画
        if (m_target == null)
        {
            // DoNext(false) only closes UITeacher's advance gate; it does not move the sequence to
            // another step.
            m_uiTeacher.ToggleFinger(false, false, false);
            m_uiTeacher.DoNext(false);
        }
    }

    /// <summary>
    /// Completes the step. It hides the finger, then calls DoNext(true), which raises
    /// TeacherAddNext for the current ID and reopens the gate. Clearing the update delegate stops
    /// the per-frame target lookup.
    /// </summary>
    private void DoNextTeach(GameObject go = null)
    {
        if (go != null)
            UIEventListener.Get(go).onClick -= DoNextTeach;
        m_uiTeacher.ToggleFinger(false, false, false);
        m_uiTeacher.DoNext(true);
        m_uiTeacher.m_updateDelegate = null;
    }

    /// <summary>
    /// Runs from the button's onClick. After advancing, it puts the snapshot back as the onClick
    /// list, so the completion delegate is gone and the original handlers remain.
    /// </summary>
    void TeachClick()
    {
        DoNextTeach(null);

        m_clickButton.onClick.Clear();
        m_clickButton.onClick = m_allClickEvents;
    }

    /// <summary>
    /// After half a second it shows the animated finger on the resolved target with its tween
    /// disabled. DoNext(false) keeps the sequence gated until the click arrives.
    /// </summary>
    IEnumerator DelaySetFingerPosition()
    {
        yield return new WaitForSeconds(0.5f);

        if (m_target != null)
        {
            m_uiTeacher.ToggleFinger(true, false, true, m_target);
            m_uiTeacher.DoNext(false);
        }

        yield return null;
    }
}


/// <summary>
/// Drag step: moves the finger from a drag source to a drop point. It completes when the target
/// grid gains a child of the dragged item's type.
/// </summary>
public class TeachDragAction
{
    private UITeacher m_uiTeacher;
    private int m_curChildCount;        // 已经拖拽数量
    private UIAutoHeightGrid m_targetGrid;  // 目标对象网格列表
    private System.Type m_dragTargetType;   // 目标对象类型

    public TeachDragAction(UITeacher ui)
    {
        m_uiTeacher = ui;
    }

    public void Play(TEACHER_DATA data, TeacherDataList uiList)
    {
        m_uiTeacher.SetMessage(data.DESCRIPTION);
        // data.TEACH_PARAMS[0] => 指引对象 id
        // data.TEACH_PARAMS[1] => 拖拽对象所属列在指引对象下的顺序
        // data.TEACH_PARAMS[2] => 拖拽对象目标的指引对象 id
        // data.TEACH_PARAMS[3 - n] => 目标所属列的顺序

        // 找出拖拽对象的类型
        int idx = data.TEACH_PARAMS[1] - 1;
        // Same index rule as the click step: TEACH_PARAMS[1] of 0 or less picks the item itself,
        // otherwise the 1-based child. The dragged item's UIDragDropButton supplies the exact
        // runtime type that PlayActionDrag matches.
        Transform dragger = uiList.m_teachItems[data.TEACH_PARAMS[0]].m_teachTarget;
        Transform dragItem = (idx <= -1) ? dragger : dragger.GetChild(idx);
        m_dragTargetType = dragItem.GetComponent<UIDragDropButton>().m_dragableItem.GetType();

        // 找出目标对象的列表
        m_targetGrid = uiList.m_teachItems[data.TEACH_PARAMS[2]].m_teachTarget.GetComponent<UIAutoHeightGrid>();

        // 查询目标对象的位置
        UIAutoHeightGrid gridObj = m_targetGrid;
        Transform choosedObj = m_targetGrid.transform;
        int choosedIdx = -1;
        // Walks TEACH_PARAMS[3..] as a path of 1-based child indices. Whenever the picked child is
        // a UIComplexDragItem, the next index is resolved inside its m_childTable. For example
        // {.., 1, 3} takes the grid's first child and, if it is complex, the third child of its
        // table. With no path entries, choosedObj stays the target grid itself.
        for (int i = 3; i < data.TEACH_PARAMS.Length; ++i)
        {
            choosedIdx = data.TEACH_PARAMS[i] - 1;
            choosedObj = (choosedIdx <= -1) ? gridObj.transform : gridObj.GetChildList()[choosedIdx];

            UIComplexDragItem complexItem = choosedObj.GetComponent<UIComplexDragItem>();
            if (complexItem != null)
                gridObj = complexItem.m_childTable;
        }

        // 找出目标点对象
        Vector3 snapPos = Vector3.zero;
        // Three cases choose the watched grid and the snap point: the chosen object is a grid; it
        // is a complex item whose child table receives drops; or it is a plain countable item
        // whose parent grid does. Each case records that grid's current child count, so only
        // children added after Play are checked.
        UIAutoHeightGrid snapGrid = choosedObj.GetComponent<UIAutoHeightGrid>();
        if (snapGrid != null)
        {
            m_curChildCount = snapGrid.transform.childCount;
            m_targetGrid = snapGrid;

            // The snap point sits 30 units below the grid's local position, with x reset to 0 in
            // the parent's space, and is then converted to world space.
            snapPos = choosedObj.localPosition;
            snapPos.x = 0;
            snapPos.y -= 30;
            snapPos = choosedObj.parent.TransformPoint(snapPos);
        }else
        {
            UICountableDragItem dragItem2 = choosedObj.GetComponent<UICountableDragItem>();
            UIWidget lineBox = dragItem2.m_outLineBox;

            if (dragItem2 is UIComplexDragItem)
            {
                m_targetGrid = (dragItem2 as UIComplexDragItem).m_childTable;
                m_curChildCount = m_targetGrid.transform.childCount;

                snapPos = m_targetGrid.transform.localPosition;
                // Shifts right by the outline width divided by 2.2; for example, a width of 220
                // moves the point 110/1.1 = 100 units.
                snapPos.x += lineBox.width / 2.2f;
                snapPos = m_targetGrid.transform.parent.TransformPoint(snapPos);
            }else
            {
                m_curChildCount = choosedObj.parent.childCount;
                m_targetGrid = choosedObj.parent.GetComponent<UIAutoHeightGrid>();

                // Shifts right by half the outline width and down by its height plus 30. A box at
                // local (10, -50) sized 200×40 gives (110, -120) before conversion to world space.
                snapPos = lineBox.transform.localPosition;
                snapPos.x += lineBox.width / 2;
                snapPos.y -= (lineBox.height + 30);
                snapPos = lineBox.transform.parent.TransformPoint(snapPos);
            }
        }

        // 刷新控件坐标
        m_uiTeacher.SetSignControl(true, dragItem);

        // 设置控件坐标到拖拽起始点
        m_uiTeacher.ToggleFinger(true, false, false, dragItem);

        // 拖动控件至拖拽终点
        m_uiTeacher.MoveFinger(dragItem.position, snapPos);

        // 添加 update 事件
        m_uiTeacher.StartCoroutine(PlayActionDrag());
    }

    /// <summary>
    /// Polls once per frame for a child at or beyond the recorded count whose type equals the
    /// dragged type exactly, so subclasses do not match. On the first match it hides the finger and
    /// highlight and advances. Children that existed before Play are never examined.
    /// </summary>
    IEnumerator PlayActionDrag()
    {
        while (true)
        {
            // 找出移动目标
            List<Transform> childList = m_targetGrid.GetChildList();
            // Any new child of the dragged item's type completes the step.
            for (int i = m_curChildCount; i < childList.Count; ++i)
            {
                UICountableDragItem child = childList[i].GetComponent<UICountableDragItem>();
                if (child != null && child.GetType() == m_dragTargetType)
                {
                    m_uiTeacher.ToggleFinger(false, false, false);
                    m_uiTeacher.SetSignControl(false);
                    m_uiTeacher.DoNext(true);
                    yield break;
                }
            }

            yield return null;
        }
    }
}


/// <summary>
/// Text-only step: it shows the message with the mask enabled and advances on the next left mouse
/// release anywhere on screen.
/// </summary>
public class TeachMessageAction
{
    private UITeacher m_uiTeacher;

    public TeachMessageAction(UITeacher ui)
    {
        m_uiTeacher = ui;
    }

    public void Play(TEACHER_DATA data)
    {
        m_uiTeacher.SetMessage(data.DESCRIPTION);
        m_uiTeacher.ToggleMask(true);

        m_uiTeacher.StartCoroutine(PlayTalkClick());
    }

    IEnumerator PlayTalkClick()
    {
        // Polling starts only after this wait, so a release in the first 0.25 s after Play does
        // not end the step.
        yield return new WaitForSeconds(0.25f);
        while (true)
        {
            if (Input.GetMouseButtonUp(0))
            {
                m_uiTeacher.ToggleMask(false);
                m_uiTeacher.DoNext(true);
                break;
            }

            yield return null;
        }
    }
}


/// <summary>
/// Like the message step, but it also places the pointer and highlight on a target resolved with
/// the same TEACH_PARAMS[0]/[1] rule as the click step.
/// </summary>
public class TeachPointerAction
{
    private UITeacher m_uiTeacher;

    public TeachPointerAction(UITeacher ui)
    {
        m_uiTeacher = ui;
    }

    public void Play(TEACHER_DATA data, TeacherDataList uiList)
    {
        m_uiTeacher.SetMessage(data.DESCRIPTION);

        Transform cmp = uiList.m_teachItems[data.TEACH_PARAMS[0]].m_teachTarget;
        Transform target = (data.TEACH_PARAMS[1] > 0) ? cmp.GetChild(data.TEACH_PARAMS[1] - 1) : cmp;
        m_uiTeacher.TogglePointer(true, target);
        m_uiTeacher.ToggleMask(true);

        m_uiTeacher.StartCoroutine(PlayTalkClick());
    }

    IEnumerator PlayTalkClick()
    {
        yield return new WaitForSeconds(0.25f);
        while (true)
        {
            if (Input.GetMouseButtonUp(0))
            {
                m_uiTeacher.ToggleMask(false);
                // TogglePointer(false) only hides the pointer; the highlight it switched on is
                // hidden by the following SetSignControl call.
                m_uiTeacher.TogglePointer(false);
                m_uiTeacher.SetSignControl(false);
                m_uiTeacher.DoNext(true);
                break;
            }

            yield return null;
        }
    }
}




/// <summary>
/// Per-screen registry of tutorial targets. The serialized array is copied into m_teachItems in
/// Awake, so lookups by the actions work only after Awake has run.
/// </summary>
public class TeacherDataList : MonoBehaviour
{
    [SerializeField]
    private TeachItem[] m_teachItemList;
    [HideInInspector]
    public Dictionary<int, TeachItem> m_teachItems = new Dictionary<int, TeachItem>(); // k 对应的指引文件中的 ID

    private void Awake()
    {
        // Dictionary.Add throws on a duplicate m_targetId, so each ID must appear once in the
        // array.
        for (int i = 0, imax = m_teachItemList.Length; i < imax; ++i)
            m_teachItems.Add(m_teachItemList[i].m_targetId, m_teachItemList[i]);
    }
}


/// <summary>
/// Pairs a scene transform with the ID that TEACH_PARAMS entries refer to.
/// </summary>
[System.Serializable]
public class TeachItem
{
    public Transform m_teachTarget;
    public int m_targetId;
}


/// <summary>
/// Event-driven owner of the pending step list. TriggerGuide or the in-battle event fills
/// m_teachers, and FinishTeacher and ClearStoryTeacher prune it. It is copied into UITeacher once
/// the teacher scene loads.
/// </summary>
public class TeacherSys : GameSystem
{
    protected override SysEventData[] GetEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData ((int)SysEventType.TeacherLoad, new GameEventHandle (LoadTeacher)),
            new SysEventData ((int)SysEventType.Teacher_Show_InBattle, new GameEventHandle (LoadTeacherSceneInBattle)),
            new SysEventData((int)SysEventType.AfterBattle, new GameEventHandle (ClearStoryTeacher)),
            new SysEventData((int)SysEventType.TeacherAddNext, new GameEventHandle (FinishTeacher)),
            new SysEventData(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSNotifyTriggerGuide)), new GameEventHandle(TriggerGuide))
        };
    }


    #region logic

    private const string m_uiTeacherPath = "Teacher";

    UITeacher m_uiTeacher;
    /// <summary>
    /// Ordered step IDs still pending. It is null until a guide is triggered or the in-battle event
    /// supplies a list.
    /// </summary>
    List<int> m_teachers;
    /// <summary>
    /// Guide ID from the last TriggerGuide. FinishTeacher sends this value whichever path filled
    /// m_teachers.
    /// </summary>
    int m_teacherID;

    /// <summary>
    /// Drops the steps whose table row has SCENE == 1. IDs are collected first and removed
    /// afterwards, because removing from a List while enumerating it throws.
    /// </summary>
    private bool ClearStoryTeacher(IEvent evt = null)
    {
        List<int> needremoves = new List<int>();
        if (m_teachers != null)
        {
            foreach (int teacher in m_teachers)
            {
                if (DICT_TEACHER.Para[teacher].SCENE == 1)
                    needremoves.Add(teacher);
            }
        }

        foreach (int remove in needremoves)
        {
            m_teachers.Remove(remove);
        }

        return (false);
    }

    /// <summary>
    /// Loads the teacher scene only when steps are pending; OnUILoaded continues once the scene has
    /// loaded.
    /// </summary>
    private bool LoadTeacher(IEvent evt = null)
    {
        if (m_teachers != null && m_teachers.Count > 0)
            LoadScene();
        return (false);
    }

    private bool LoadTeacherSceneInBattle(IEvent evt)
    {
        // The cast keeps the caller's List object, so later removals made here also change that
        // list.
        m_teachers = (List<int>)evt.GetParam1();
        return LoadTeacher();
    }

    void LoadScene()
    {
        SceneManager.LoadSceneAsync(m_uiTeacherPath, LoadSceneMode.Additive);
    }

    void UnLoadScene()
    {
        SceneManager.sceneLoaded -= OnUILoaded;
    }

    /// <summary>
    /// Subscribed in SysInitial and called for every scene load, hence the name filter. Outside the
    /// StoryBattle state the show event is raised 0.1 s later; in StoryBattle this method schedules
    /// nothing.
    /// </summary>
    void OnUILoaded(UnityEngine.SceneManagement.Scene scene, LoadSceneMode sceneMode)
    {
        if (scene.name == m_uiTeacherPath)
        {
            Debugger.LogWarning("[tutor] 指引场景加载完成");
            m_uiTeacher = GameObject.FindObjectOfType<UITeacher>();
            if (m_uiTeacher != null)
            {
                m_uiTeacher.SetTeacherList(m_teachers);
                if(GameRoot.CurState != EGameStateType.StoryBattle)
                {
                    base.Invoke("DelayShowTeach", 0.1f);
                }              
            }
        }
    }

    private void DelayShowTeach()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)SysEventType.TeacherShow));
    }

    /// <summary>
    /// Builds the step chain from the triggered guide. The guide ID comes first, followed by each
    /// table row whose PRE_ID equals the most recently appended ID, found in a single pass over the
    /// table's values. m_teacherID is set even when the guide ID is unknown, while m_teachers is
    /// then left as it was.
    /// </summary>
    bool TriggerGuide(IEvent evt)
    {
        var msg = ((CSMsgResponse)evt.GetParam1()).Body;
        m_teacherID = (int)msg.TriggerGuide.guideID;
        int guideID = m_teacherID;

        if (DICT_TEACHER.Para.ContainsKey(guideID))
        {
            m_teachers = new List<int>();
            m_teachers.Add(guideID);
            foreach (TEACHER_DATA data in DICT_TEACHER.Para.Values)
            {
                if (data.PRE_ID == guideID)
                {
                    guideID = data.ID;
                    m_teachers.Add(data.ID);
                }
            }
        }
     
        return (false);
    }

    /// <summary>
    /// Removes the finished step ID. When the list is empty afterwards, including when it was
    /// already empty, it sends a finish-guide request for m_teacherID.
    /// </summary>
    private bool FinishTeacher(IEvent evt)
    {
        int id = (int)evt.GetParam1();
        if (m_teachers != null)
        {
            if (m_teachers.Contains(id))
            {
                m_teachers.Remove(id);
            }

            if (m_teachers.Count <= 0)
            {
                csproto.CSMsgReqBody req = new csproto.CSMsgReqBody();
                int uuid = req.Construct(typeof(csproto.CSReqFinishGuide));
                req.FinishGuide.guideID = (uint)m_teacherID;
                GameSystem.NetSys.SendMsg(req, uuid, 0);
            }
        }
        return (false);
    }

    #endregion

    #region overrides

    /// <summary>
    /// SysNeedReady is set false here; the OnUILoaded subscription made here is removed again in
    /// SysLeave through UnLoadScene.
    /// </summary>
    public override void SysInitial()
    {
        base.SysInitial();

        SysNeedReady = false;

        SceneManager.sceneLoaded += OnUILoaded;
    }

    public override void SysFinalize()
    {
        base.SysFinalize();
    }

    public override IEnumerator SysReadyCo()
    {
        yield return null;
    }

    public override bool SysEnter()
    {
        return base.SysEnter();
    }

    public override IEnumerator SysEnterCo()
    {
        yield break;
    }

    public override void SysLeave()
    {
        base.SysLeave();

        Debugger.LogWarning("[tutor] 退出指引场景");
        UnLoadScene();
    }

    public override void SysLastLeave()
    {
        base.SysLastLeave();
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
    }

    public override void OnStateChangeFinish()
    {
        base.OnStateChangeFinish();
    }

    #endregion
}
