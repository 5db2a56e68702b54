/*
 * Makes a person walk from its home position to a random point on the edge of its home cell, hold
 * up a sign, and walk back. It then sets HoldUpASignFinish and m_canGoDie. The private
 * ESignUpState phases run in order, one per Update. The sign is created and destroyed through
 * events. The colliders are enabled only from arrival until the return home, so that a click can
 * set clickSign through StrollPeopleObj.OnPointerClick.
 */
using UnityEngine;

public class MiniPeopleStateHoldUpASign : MiniPeopleStateBase {
    protected override EAnimatorState AnimatorState
    {
        get
        {
            // Starts with the run animation, because the first phase is the walk out.
            return EAnimatorState.run;
        }
    }

    protected override void EnterStateInherit(StrollPeopleData stateData)
    {
        // Set here because this class keeps the base default StateType of Idle, which the base
        // wrote just before this hook.
        m_stateData.m_stateType = EMiniPeopleStateType.HoldUpASign;
        // Clears the click from any earlier round, and clears the trigger flag so that the idle
        // condition does not fire again on the next return to idle.
        m_stateData.clickSign = false;
        m_stateData.canHoldUpASign = false;
        m_signUpState = ESignUpState.GoOut;
        m_homeBuildingPos = stateData.m_homeCell.m_pos.m_localPosition;
        // Each case puts the target half a cell width out from the home position on one side, at a
        // random spot along that edge.
        switch (Random.Range(1, 3))
        {
            case 0:
                m_posOffset = new Vector3(-MapData.m_cellWidth / 2, 0, Random.Range(-MapData.m_cellWidth / 2, MapData.m_cellWidth / 2));
                break;
            case 1:
                m_posOffset = new Vector3(MapData.m_cellWidth / 2, 0, Random.Range(-MapData.m_cellWidth / 2, MapData.m_cellWidth / 2));
                break;
            case 2:
                m_posOffset = new Vector3(Random.Range(-MapData.m_cellWidth / 2, MapData.m_cellWidth / 2), 0, -MapData.m_cellWidth / 2);
                break;
            case 3:
                m_posOffset = new Vector3(Random.Range(-MapData.m_cellWidth / 2, MapData.m_cellWidth / 2), 0, MapData.m_cellWidth / 2);
                break;
            default:
                break;
        }
        m_targetPosition = m_homeBuildingPos + m_posOffset;
        m_signTime = 0f;
        // The sign duration comes from entry 1 of the people constant table.
        m_signTimeMax = DICT_PEOPLE_CONSTANT.Para[1].VALUE;
    }

    protected override void UpdateInherit()
    {
        switch (m_signUpState)
        {
            case ESignUpState.GoOut:
                m_stateData.m_uiMiniPeople.transform.localPosition = Vector3.MoveTowards(m_stateData.m_uiMiniPeople.transform.localPosition, m_targetPosition, Time.deltaTime * m_stateData.MoveSpeed);
                Vector3 target = m_targetPosition;
                target.y = m_stateData.m_uiMiniPeople.transform.localPosition.y;
                m_stateData.m_uiMiniPeople.transform.LookAt(target);
                // On arrival within 0.01, the person switches to the sign animation, turns to a
                // fixed yaw of 135 degrees, spawns the sign and enables its colliders for clicks.
                if (Vector3.Distance(m_stateData.m_uiMiniPeople.transform.localPosition, m_targetPosition) <= 0.01f)
                {
                    m_stateData.m_uiMiniPeople.SetAnimState(EAnimatorState.holdSign);
                    m_stateData.m_uiMiniPeople.transform.localRotation = Quaternion.Euler(new Vector3(0, 135, 0));
                    m_signUpState = ESignUpState.Sign;
                    CreateSign();
                    m_stateData.m_uiMiniPeople.ColliderEnabled(true);
                }
                break;
            case ESignUpState.Sign:
                m_signTime += Time.deltaTime;
                // The sign phase ends on a click or when the timer reaches its maximum, whichever
                // comes first.
                if (m_stateData.clickSign || m_signTime >= m_signTimeMax)
                {
                    m_signUpState = ESignUpState.GoHome;
                    m_stateData.m_uiMiniPeople.SetAnimState(EAnimatorState.run);
                    // Only a timeout destroys the sign and disables the colliders here. After a
                    // click the colliders stay on until arrival home; the same check runs when
                    // both happen in the same frame.
                    if (m_signTime >= m_signTimeMax)
                    {
                        DestroySign();
                        m_stateData.m_uiMiniPeople.ColliderEnabled(false);
                    }

                }
                break;
            case ESignUpState.GoHome:
                // Walks back to the stored home position with the same step and turn logic as the
                // walk out.
                m_stateData.m_uiMiniPeople.transform.localPosition = Vector3.MoveTowards(m_stateData.m_uiMiniPeople.transform.localPosition, m_homeBuildingPos, Time.deltaTime * m_stateData.MoveSpeed);
                target = m_homeBuildingPos;
                target.y = m_stateData.m_uiMiniPeople.transform.localPosition.y;
                m_stateData.m_uiMiniPeople.transform.LookAt(target);
                if (Vector3.Distance(m_stateData.m_uiMiniPeople.transform.localPosition, m_homeBuildingPos) <= 0.01f)
                {
                    m_signUpState = ESignUpState.GoHomeFinish;
                    // Marking the person as able to die makes the death condition pass from now
                    // on, once the state returns to idle.
                    m_stateData.m_stateType = EMiniPeopleStateType.HoldUpASignFinish;
                    m_stateData.m_canGoDie = true;
                    m_stateData.m_uiMiniPeople.ColliderEnabled(false);
                }
                break;
            default:
                break;
        }

    }

    void CreateSign()
    {
        // The event carries the person's data, the sign position and the edge offset chosen on
        // entry.
        GameSystem.EventMgr.TriggerEvent(new CreateSign_HandlerEventArgs(m_stateData, m_targetPosition, m_posOffset));
    }

    void DestroySign()
    {
        GameSystem.EventMgr.TriggerEvent(new DestroySign_HandlerEventArgs(m_stateData));
    }

    private Vector3 m_targetPosition;
    private Vector3 m_homeBuildingPos;
    private Vector3 m_posOffset;

    private ESignUpState m_signUpState;
    private float m_signTime;
    private float m_signTimeMax;

    /// <summary>
    /// Phases in the order they run; GoHomeFinish matches no case in UpdateInherit, so nothing more
    /// happens until the state is left.
    /// </summary>
    enum ESignUpState
    {
        GoOut,
        Sign,
        GoHome,
        GoHomeFinish
    }
}
