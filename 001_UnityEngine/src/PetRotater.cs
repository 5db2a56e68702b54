/*
 * Rotates the current pet model around Y while a touch drags it. After release it can keep the pet
 * spinning with decaying speed, and a fast enough release also plays a dizzy clip. The caller must
 * first run SetCurrentPet, then OnPetModelRotateStart, OnPetModelRotate on each moved frame and
 * OnPetModelRotateEnd on lift. Update applies the inertia until the per-frame delta crosses zero,
 * then starts the stun effect and a countdown, and ResetPetAnim clears both states and returns the
 * pet to rest.
 */
using UnityEngine;

// 用来旋转宠物
public class PetRotater : MonoBehaviour
{
    /// <summary>
    /// Degrees of rotation per unit of drag dx, applied once per drag frame.
    /// </summary>
    public float m_rotateSpeed;
    public float m_speedDizzy;              // 触发头晕动画的速度阈值
    public float m_inertiaSpeed;            // 触发惯性的速度阈值
    public float m_animDelayTime;           // 播放完眩晕之后 延迟多少时间后开始播放其他的动画
    public float m_decrease;                // 惯性减速

    private PlayerController m_petControl;
    private float m_startTouchTime;
    /// <summary>
    /// Sum of every dx during the drag, divided by the drag duration at release to give a speed.
    /// </summary>
    private float m_rotate_delta;           // 触摸操作期间模拟的转动加速度
    private bool m_dizz_stat;               // 触发头晕的状态
    private bool m_inertia_stat;            // 惯性旋转状态
    private float m_deltaTime;              // 时间差
    /// <summary>
    /// Rotation applied once per frame during inertia; only y is ever nonzero.
    /// </summary>
    private Vector3 m_deltaRotate;          // 欧拉角度 差值
    private float m_dizzDelay;              // 头晕延时表现
    /// <summary>
    /// Set from the sign of m_deltaRotate.y: 0 when y starts at zero or above and is decreased
    /// toward zero, 1 when it starts negative and is increased.
    /// </summary>
    private int m_direction;                // 触摸的方向 0 左滑   1 右滑

    void Start ()
    {
    }
	
	void Update ()
    {
	    if(m_inertia_stat)
	    {
            // Applied per frame, not per second; only the decay below is scaled by frame time.
            m_petControl.transform.Rotate(m_deltaRotate);
            Debugger.LogDebug("[jdoe]  m_deltaRotate.y = {0}", m_deltaRotate.y);
	        switch (m_direction)
	        {
                // Example: y = 10, m_decrease = 20, deltaTime = 0.05 loses 1 per frame, so the
                // spin ends after about 11 frames, once y drops below 0.
                case 0:{    m_deltaRotate.y -= m_decrease * Time.deltaTime;
                            if (m_deltaRotate.y < 0)       RoatateFinished();
                    }   break;
                case 1:{    m_deltaRotate.y += m_decrease * Time.deltaTime;
                            if (m_deltaRotate.y > 0)       RoatateFinished();
                     }  break;
	        }
	    }
        // Runs every frame, so the dizzy countdown keeps going after inertia has stopped.
        AfterPlayingDizziness();
    }

    private void RoatateFinished()
    {
        m_inertia_stat = false;
        OnPetModelRotateFinished();
    }

    /// <summary>
    /// 传入当前视野内的宠物
    /// </summary>
    /// <param name="pet"></param>
    public void SetCurrentPet(ExchangePetItem pet)
    {
        // The previous pet's stun and animation are reset before switching; on the first call
        // there is no pet, so this is skipped.
        if (m_petControl != null)
            ResetPetAnim();

        m_petControl = pet.PetController;
    }

    public void OnPetModelRotateStart()
    {
        // Cancels any running inertia or dizziness before a new drag. Real time is used for the
        // drag duration, so it is not affected by time scale.
        ResetPetAnim();
        m_startTouchTime = Time.realtimeSinceStartup;
        m_rotate_delta = 0;
    }

    public void OnPetModelRotate(float dx)
    {
        if (dx != 0)
        {
            // Pre-multiplying applies the turn about the parent's Y axis; positive dx turns by a
            // negative angle.
            m_petControl.transform.localRotation = Quaternion.Euler(0f,-1 * dx * m_rotateSpeed, 0f) * m_petControl.transform.localRotation;
            m_rotate_delta += dx;
        }
    }

    public void OnPetModelRotateEnd()
    {
        m_deltaTime = Time.realtimeSinceStartup - m_startTouchTime;
        // Example: dx summing to 6 over 0.5 s gives dv = 12; with m_inertiaSpeed 10 the inertia
        // starts with y = -4 per frame and direction 1.
        float dv = m_rotate_delta / m_deltaTime;
        m_rotate_delta = 0;

        if (Mathf.Abs(dv) > m_inertiaSpeed)                         // 根据模拟的速度  判断旋转的速度有多快
        {
            // Negated to keep the same turning sense as the drag, and scaled down by 3.
            m_deltaRotate = new Vector3(0f, -1 * dv / 3f, 0f);

            if (m_deltaRotate.y >= 0)
                m_direction = 0;
            else
                m_direction = 1;

            m_inertia_stat = true;                                  //  开启惯性旋转的开关
            // Nested inside the inertia check, so dizziness needs the speed to pass both
            // thresholds.
            if (Mathf.Abs(dv) > m_speedDizzy)
                m_dizz_stat = true;                                 // 开启头晕开关
        }
    }

    private void OnPetModelRotateFinished()
    {
        if (m_dizz_stat)
        {
            m_petControl.m_stun.SetActive(true);    // 开启头晕特效
            // The clip call's return value plus m_animDelayTime becomes the countdown in seconds
            // that AfterPlayingDizziness runs down.
            m_dizzDelay = m_petControl.PlayAnimationWithName(m_petControl.m_failClipName) + m_animDelayTime;
        }
    }

    private void AfterPlayingDizziness()
    {
        if (m_dizz_stat)
        {
            // While the spin is still going the delay stays 0 and nothing happens. A positive
            // value counts down, and once it goes negative the pet is reset.
            if (m_dizzDelay > 0)
            {
                m_dizzDelay -= Time.deltaTime;
                return;
            }
            else if (m_dizzDelay < 0)
            {
                ResetPetAnim();
                return;
            }
        }
    }

    /// <summary>
    /// Needs m_petControl to be set; clears both states so that Update and AfterPlayingDizziness go
    /// idle.
    /// </summary>
    private void ResetPetAnim()
    {
        m_dizz_stat = false;
        m_inertia_stat = false;
        m_dizzDelay = 0;
        m_petControl.m_stun.SetActive(false);
        m_petControl.PlayRestAnim();
    }
}
