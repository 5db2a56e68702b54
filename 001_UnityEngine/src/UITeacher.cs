/*
 * Tutorial overlay that plays a list of step IDs one at a time. SetTeacherList must run before the
 * show event, whose OnShowed starts StartTeach. For each step, StartTeach waits on m_canDoNext,
 * looks up its TEACHER_DATA, waits m_nextTeacherDelay, finds the scene's TeacherDataList and hands
 * the step to an action class chosen by TEACH_TYPE. The actions drive the finger, pointer, mask,
 * highlight and message through the public methods here. DoNext(true) reopens the gate and raises
 * TeacherAddNext, and the overlay hides when the list runs out or a scene's targets are missing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITeacher : UIBase {

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData((int)SysEventType.TeacherShow,new GameEventHandle(Show)),
            new SysEventData((int)SysEventType.TeacherHide,new GameEventHandle(Hide)),
        };
    }

    #region 公共对象
    public UIWidget m_clickTile;                    // 蒙版上一层背景：检测指针跟踪：uiTeack_Plane
    public float m_nextTeacherDelay;                // 切换下一步的延时（单位：秒）

    public TweenPosition m_finger;                  // 手指：TeachObj(s) >> Teach Objects >> Finger(s)
    public Transform m_pointer;                     // 指针：TeachObj(s) >> Teach Objects >> Pointer第一视角；
                                                    //       or TeachProject(s) >> Pointer第一视角

    public DaldanexLabel m_message;                    // 指引信息内容：TeachObj(s) >> Teach Objects >> TeacherDlg(s) >> title - label
    public Collider m_mask;                         // 蒙版：uiTeack_PlaneMask

    public UIWidget m_controlSign;                  // 高亮边框：TeachObj(s)下的Teach Controlers >> controls第一视角
    public DaldanexTitleTips m_wrongTips;              // 纠错提示界面
    #endregion

    #region overrides

    /// <summary>
    /// Starts hidden, with the finger, pointer, highlight and message cleared. The TeacherDataList
    /// found here is replaced for each step by FindTeachDataList.
    /// </summary>
    protected override void OnStarted()
    {
        UIEvents();

        Hide();

        m_teachedObjs = FindObjectOfType<TeacherDataList>();

        ToggleFinger(false, false, false);
        TogglePointer(false);
        SetSignControl(false);
        SetMessage("");
    }

    /// <summary>
    /// Runs the active step's per-frame callback. Only the click action sets it, and it clears it
    /// when the step completes.
    /// </summary>
    private void Update()
    {
        if (m_updateDelegate != null)
            m_updateDelegate();
    }

    #endregion




    #region public methods

    //手指显示
    //bTween: 手指指定地点
    //bAnim : 手指动画
    public void ToggleFinger(bool bFinger, bool bTween, bool bAnim, Transform fingeredObj = null)
    {
        // The tween goes back to its start before the finger is shown or hidden, so it does not
        // resume from a previous drag's position.
        m_finger.ResetToBeginning();
        m_finger.enabled = bTween;
        m_finger.gameObject.SetActive(bFinger);

        // the finger may have just been hidden: inactive objects are searched too (a hidden finger's animator was not found)
        Animator anim = m_finger.GetComponentInChildren<Animator>(true);
        anim.enabled = bAnim;

        // Unity's bool conversion also treats a destroyed Transform as absent.
        if (fingeredObj)
        {
            m_finger.transform.position = fingeredObj.position;
        }
    }

    //高亮框 
    public void SetSignControl(bool isShow, Transform targetTransform = null)
    {
        m_controlSign.gameObject.SetActive(isShow);

        if (targetTransform != null)
        {
            m_controlSign.transform.position = targetTransform.position;

            // Adds 6 units to each side length of the first UIWidget found on the target or its
            // children, so 100×40 becomes 106×46. Without a widget, the frame keeps its previous
            // size.
            UIWidget widget = targetTransform.GetComponentInChildren<UIWidget>();
            if (widget != null)
            {
                m_controlSign.width = widget.width + 6;
                m_controlSign.height = widget.height + 6;
            }    
        }    
    }

    /// <summary>
    /// Positions are in world space; the drag step calls ToggleFinger first so the tween starts
    /// from its reset state.
    /// </summary>
    public void MoveFinger(Vector3 from, Vector3 to)
    {
        m_finger.from = from;
        m_finger.to = to;
        m_finger.worldSpace = true;

        m_finger.PlayForward();
    }

    public void TogglePointer(bool bPointer, Transform target = null)
    {
        m_pointer.gameObject.SetActive(bPointer);

        if (bPointer && target)
        {
            // Converts the target's world position into its root's local space. It then lowers the
            // point by the widget's height divided by 1.8, or by the panel's height when there is
            // no widget; a height of 90 lowers it by 50. The highlight is also placed on the
            // target.
            var localPos = target.root.InverseTransformPoint(target.position);

            UIWidget widget = target.GetComponent<UIWidget>();
            if (widget != null)
            {
                localPos.y = localPos.y - (widget.height / 1.8f); 
            }
            else
            {
                UIPanel panel = target.GetComponent<UIPanel>();
                if (panel != null)
                {
                    localPos.y = localPos.y - (panel.height / 1.8f);
                }
            }

            m_pointer.localPosition = localPos;
            SetSignControl(true, target);    
        }
    }

    public void SetMessage(string message)
    {
        m_message.Text = message;
    }

    public void ToggleMask(bool bMask)
    {
        m_mask.enabled = bMask;
    }

    /// <summary>
    /// DoNext(false) only closes StartTeach's gate. DoNext(true) reopens the gate, raises
    /// TeacherAddNext with the current step's ID when the index is in range, and then advances the
    /// index. With 3 steps, the third call sends the ID at index 2 and moves the index to 3.
    /// </summary>
    public void DoNext(bool bNext)
    {
        m_canDoNext = bNext;
        if (bNext)
        {
            if(m_teachers.Length > m_teachIdx)
            {
                GameSystem.EventMgr.TriggerEvent(new GameEvent((int)SysEventType.TeacherAddNext, m_teachers[m_teachIdx]));
            }
            m_teachIdx++;
        }
    }

    public void ShowWrongTips(string reason)
    {
        m_wrongTips.TipsText = reason;
        m_wrongTips.Show();
    }

    #endregion

    public UITeacher()
    { }

    #region logic

    private TeacherDataList m_teachedObjs;
    private TEACHER_DATA m_teachData;
    private int m_teachIdx;
    public System.Action m_updateDelegate;
    private bool m_canDoNext = true;
    private int[] m_teachers;

    private void UIEvents()
    {
    }

    protected override void OnShowed(IEvent evt = null)
    {
        StartCoroutine(StartTeach());
    }

    IEnumerator StartTeach()
    {
        // The index and gate are reset, so showing the overlay again restarts from the first step.
        m_teachIdx = 0;
        m_canDoNext = true;
        if (m_teachers != null)
        {
            Debugger.LogDebug("[tutor]  m_teachers.length = {0}", m_teachers.Length);

            while (m_teachIdx < m_teachers.Length)
            {
                yield return new WaitUntil(() => m_canDoNext);

                m_canDoNext = false;
                // DoNext advanced the index while the coroutine waited, so it is checked again.
                // After the last step completes, this check exits the loop.
                if (m_teachIdx >= m_teachers.Length)
                    break;

                m_teachData = DICT_TEACHER.Para[m_teachers[m_teachIdx]];

                yield return new WaitForSeconds(m_nextTeacherDelay);

                m_teachedObjs = FindTeachDataList(m_teachData.SCENE);
                // A missing TeacherDataList for the step's scene ends the whole sequence and hides
                // the overlay.
                if (m_teachedObjs == null)
                    break;

                // Each step gets a fresh action object bound to this overlay. The object is not
                // stored and reports back only through DoNext.
                switch (m_teachData.TEACH_TYPE)
                {
                    case 1:
                        TeachMessageAction teach1 = new TeachMessageAction(this);
                        teach1.Play(m_teachData);
                        break;
                    case 2:
                        TeachDragAction teach2 = new TeachDragAction(this);
                        teach2.Play(m_teachData, m_teachedObjs);
                        break;
                    case 3:
                        TeachClickAction teach3 = new TeachClickAction(this);
                        teach3.Play(m_teachData, m_teachedObjs);
                        break;
                    case 4:
                        TeachPointerAction teach4 = new TeachPointerAction(this);
                        teach4.Play(m_teachData, m_teachedObjs);
                        break;
                    case 5:
                        TeachClickTileAction teach5 = new TeachClickTileAction(this);
                        teach5.Play(m_teachData, m_teachedObjs);
                        break;
                }
            }
        }
        
        
        Hide();
    }

    /// <summary>
    /// Copies the IDs into an array, so later removals from the list in TeacherSys do not change
    /// the sequence being played.
    /// </summary>
    public void SetTeacherList(List<int> teachers)
    {
        m_teachers = new int[teachers.Count];
        for (int i = 0; i < m_teachers.Length; i++)
        {
            m_teachers[i] = teachers[i];
        }
    }

    /// <summary>
    /// Maps the step's SCENE value to the TeacherDataList on that screen's m_uiObj, or on the
    /// object tagged Map for LevelCustomMap. It returns null when the screen, its m_uiObj or the
    /// component is missing, and for any value not listed.
    /// </summary>
    TeacherDataList FindTeachDataList(int sceneType)
    {
        switch (sceneType)
        {
            case ((int)TeacherScene.UIBattle):
                UIBattle ub = FindObjectOfType<UIBattle>();
                if (ub != null && ub.m_uiObj != null)
                    return ub.m_uiObj.GetComponent<TeacherDataList>();
                else
                    return null;
            case ((int)TeacherScene.UILevelMap):
                UILevelMap ul = FindObjectOfType<UILevelMap>();
                if (ul != null && ul.m_uiObj != null)
                    return ul.m_uiObj.GetComponent<TeacherDataList>();
                else
                    return null;
            case ((int)TeacherScene.UIMainHome):
                UIMainHome um = FindObjectOfType<UIMainHome>();
                if (um != null && um.m_uiObj != null)
                    return um.m_uiObj.GetComponent<TeacherDataList>();
                else
                    return null;
            case ((int)TeacherScene.UILevelCustomRank):
                UILevelCustomRank ur = FindObjectOfType<UILevelCustomRank>();
                if (ur != null && ur.m_uiObj != null)
                    return ur.m_uiObj.GetComponent<TeacherDataList>();
                else
                    return null;
            case ((int)TeacherScene.LevelCustomMap):
                GameObject map = GameObject.FindGameObjectWithTag("Map");
                if (map != null)
                    return map.GetComponent<TeacherDataList>();
                else
                    return null;
            case ((int)TeacherScene.UICreateMap):
                UIMapEditorCreate um01 = FindObjectOfType<UIMapEditorCreate>();
                if (um01 != null && um01.m_uiObj != null)
                    return um01.m_uiObj.GetComponent<TeacherDataList>();
                else
                    return null;
            case ((int)TeacherScene.UILevelCustom):
                UILevelCustom utt = FindObjectOfType<UILevelCustom>();
                if (utt != null && utt.m_uiObj != null)
                    return utt.m_uiObj.GetComponent<TeacherDataList>();
                else
                    return null;
            default:
                return null;
        }
    }

    #endregion
}
