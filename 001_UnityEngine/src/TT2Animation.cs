/*
 * Plays an Animation through a per-frame state machine, with an optional start delay and, when
 * looping, a pause between plays. StartAnim moves the machine out of None, activates the object
 * and reads the clip length. Update then steps through Start, Delay, PlayStart, Playing and
 * PlayEnd, and either waits in Interval before playing again or calls Stop, which returns to None.
 */
using UnityEngine;

//----------------------动画播放器-----------------------------
public class TT2Animation : MonoBehaviour
{  
    public Animation m_anim;
    /// <summary>
    /// Set only in StartAnim. The Playing state ends once the elapsed state time reaches this
    /// value.
    /// </summary>
    private float m_animClipLength;


    public float m_delay; //延迟显示
    /// <summary>
    /// Whole seconds to wait in Interval, compared against the accumulated deltaTime.
    /// </summary>
    public int m_interval; // 循环间隔
    public ETT2AnimationState m_state = ETT2AnimationState.None;

    private float m_stateTime; //当前状态的流逝时间

    public bool m_loop;

    void Update()
    {
        // 动画状态机
        switch (m_state)
        {
            case ETT2AnimationState.Start:
                m_stateTime = 0;
                if (m_delay > 0)
                    m_state = ETT2AnimationState.Delay;
                else
                    m_state = ETT2AnimationState.PlayStart;
                break;
            case ETT2AnimationState.Delay:
                {
                    m_stateTime += Time.deltaTime;
                    // Example: with m_delay at 0.5, play starts on the first frame where the
                    // summed deltaTime reaches 0.5.
                    if (m_stateTime >= m_delay)
                    {
                        m_stateTime = 0;
                        m_state = ETT2AnimationState.PlayStart;
                    }
                    break;
                }
            case ETT2AnimationState.PlayStart:
                {
                    m_stateTime = 0;
                    // Without an Animation, the state stays at PlayStart and is retried every
                    // frame.
                    if (m_anim != null)
                    {
                        TT2Helper.PlayAnim(m_anim);

                        m_state = ETT2AnimationState.Playing;
                    }
                    break;
                }
            case ETT2AnimationState.Playing:
                // If the Animation has stopped before the clip length has passed, it is restarted,
                // and the elapsed time keeps counting from where it was.
                if (!m_anim.isPlaying)
                {
                    Debugger.LogWarning("[dev] TT2Animation 异常暂停，即将恢复播放");
                    TT2Helper.PlayAnim(m_anim, null, false, false);
                }
          
                m_stateTime += Time.deltaTime;
                if (m_stateTime >= m_animClipLength)
                    m_state = ETT2AnimationState.PlayEnd;
                break;
            case ETT2AnimationState.PlayEnd:
                m_stateTime = 0;
                if (m_loop)
                    m_state = ETT2AnimationState.Interval;
                else
                    Stop();
                break;
            case ETT2AnimationState.Interval:
                {

                    m_stateTime += Time.deltaTime;
                    if (m_stateTime >= m_interval)
                    { 
                        m_state = ETT2AnimationState.PlayStart;
                    }
                    break;
                }
        }
    }


    public void StartAnim()
    {
        // Calling this while the machine is already running does not restart the sequence, but it
        // still refreshes the clip length.
        if (m_state == ETT2AnimationState.None)
            m_state = ETT2AnimationState.Start;
        TT2Helper.SetGameObjectActive(gameObject, true);

        m_animClipLength = m_anim[m_anim.clip.name].length;
    }

    public void Stop(bool hide = false)
    {
        m_state = ETT2AnimationState.None;
        m_stateTime = 0;
        TT2Helper.StopAnim(m_anim);
        if (hide)
            TT2Helper.SetGameObjectActive(gameObject, false);
    }
}
