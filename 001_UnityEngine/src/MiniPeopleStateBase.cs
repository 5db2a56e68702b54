/*
 * Runs the entry steps that every person state shares, in this order: cast and store the data,
 * write the state's StateType into it, start the AnimatorState animation at AnimationSpeed, then
 * call the subclass's typed hook. Subclasses override the three properties, whose defaults are
 * Idle, idle and 1, and the hook. Conditions compare the state type written here to decide
 * transitions.
 */
using UnityEngine;

public abstract class MiniPeopleStateBase : StateBase {
    protected override sealed void EnterStateInherit()
    {
        m_stateData = (StrollPeopleData)m_stateDataBase;
        // Written before the hook so that hooks, such as those for work and sign-holding, can
        // replace it with their own value.
        m_stateData.m_stateType = StateType;
        m_stateData.m_uiMiniPeople.SetAnimState(AnimatorState, AnimationSpeed);
        EnterStateInherit(m_stateData);
    }

    protected StrollPeopleData m_stateData;

    protected virtual EMiniPeopleStateType StateType {
        get {
            return EMiniPeopleStateType.Idle;
        }
    }

    protected virtual EAnimatorState AnimatorState {
        get {
            return EAnimatorState.idle;
        }
    }

    protected virtual float AnimationSpeed {
        get {
            return 1f;
        }
    }

    protected virtual void EnterStateInherit(StrollPeopleData stateData) {

    }


    protected void UpdateAnim()
    {
        // Looked up lazily because InitModel can replace the model that carries the controller.
        if (m_stateData.m_uiMiniPeople.m_animatorController == null)
        {
            m_stateData.m_uiMiniPeople.m_animatorController = m_stateData.m_uiMiniPeople.GetComponentInChildren<AnimatorController>();
        }
        if (m_stateData.m_uiMiniPeople.m_animatorController != null)
        {
            // Re-applies the animation only when the animator's integer parameter differs from
            // AnimatorState, and always at speed 1.
            if ((m_stateData.m_uiMiniPeople.m_animatorController.m_animator != null) && (m_stateData.m_uiMiniPeople.m_animatorController.m_animator.GetInteger("state") != (int)AnimatorState))
            {
                m_stateData.m_uiMiniPeople.SetAnimState(AnimatorState, 1f);
            }
        }
    }
}
