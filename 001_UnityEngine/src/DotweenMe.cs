/*
 * Runs simple tweens on transforms from one shared component. DoLocalMove and DoLocalRotate build
 * a tween, add it to the list and return it. Each frame, Update advances every listed tween, then
 * drops those marked finished.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class DoTweenSelf : UnitySingleton<DoTweenSelf>
{
    public DoTweenSelf()
    {
        m_datas = new List<DoTweenData_Base>();
    }

    void Update()
    {
        foreach (var item in m_datas)
        {
            item.Update();
        }

        // Removal waits until after the loop, since changing the list during foreach would throw.
        m_datas.RemoveAll(x=>x.m_isFinish);

    }

    public DoTweenData_Base DoLocalMove(Transform tf, Vector3 end,AnimationCurve curve)
    {
        DoTweenData_Base data = new DoTweenData_Move(tf, end, curve); 
        m_datas.Add(data);
        return data;
    }

    public DoTweenData_Base DoLocalRotate(Transform tf, float angle)
    {
        DoTweenData_Base data = new DoTweenData_Rotate(tf, angle);
        m_datas.Add(data);
        return data;
    }
}

public abstract class DoTweenData_Base
{
    public bool m_isFinish;
    public abstract void Update();
}

public class DoTweenData_Move : DoTweenData_Base
{
    Transform m_tf;
    Vector3 m_end; 
    AnimationCurve m_curve;
    Vector3 m_start;
    float m_timePass;
    float m_needTime;
    const float Duration = 1;

    public DoTweenData_Move(Transform tf, Vector3 end, AnimationCurve curve)
    {
        m_tf = tf;
        m_end = end;
        m_curve = curve;
        m_start = tf.localPosition;
        if (curve.keys.Length == 0)
        {
            m_needTime = Duration;
        }
        else
        {
            // The length is the last key's time; a curve without keys falls back to one second.
            m_needTime = curve.keys[curve.keys.Length - 1].time;
        }
        m_isFinish = false;
    }

    public override void Update()
    {
        if (m_isFinish)
        {
            return;
        }
        m_timePass += Time.deltaTime;
        if (m_timePass >= m_needTime)
        {
            m_isFinish = true;
            // Once time runs out, the position snaps exactly to the end.
            m_tf.localPosition = m_end;
            return;
        }

        // The curve value at the elapsed seconds is the progress: from (0,0,0) to (10,0,0), a
        // factor of 0.5 gives (5,0,0).
        var factor = m_curve.Evaluate(m_timePass);
        m_tf.localPosition = m_start + (m_end - m_start) * factor;
    }

}

public  class DoTweenData_Rotate : DoTweenData_Base
{
    Transform m_tf;
    float m_angle;

    public DoTweenData_Rotate(Transform tf, float angle)
    {
        m_tf = tf;
        m_angle = angle;
        m_isFinish = false;
    }

    public override void Update()
    {
        if (m_isFinish)
        {
            return;
        }

        // The rotation is -360*(angle/360), which is -angle: 90 turns -90 degrees about local z,
        // applied once in a single frame.
        var times = m_angle / 360;
        m_tf.localRotation = m_tf.localRotation * Quaternion.AngleAxis(-360 * times, new Vector3(0, 0, 1));
        m_isFinish = true;
    }

}
