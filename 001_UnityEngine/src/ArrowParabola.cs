/*
 * Moves this object along a parabolic arc from a start to an end local position and keeps it
 * facing its direction of travel, then rests at the end and replays the flight. SetData arms a
 * flight, and Stop clears the trail and idles. Update runs a small state machine: Start resets the
 * object to the start position, Update advances the flight, and after the rest it returns to
 * Start. On that return, m_onEnd is invoked and cleared.
 */
using UnityEngine;
using System;

public class ArrowParabola : MonoBehaviour
{
    private enum ArrowParabolaState
    {
        None,
        Start,       
        Update,
        Stop,
    }

    public TrailRenderer m_trail;
    //飞行持续时长
    public float time = 1.5f;
    //飞行最高高度
    public float height = 10f;
    //飞行间隔
    public float m_interval = 3.0f;

    private ArrowParabolaState m_state = ArrowParabolaState.None;
    private Vector3 m_startPos;
    private Vector3 m_endPos;
    public float c;
    private float m_intervalTime = 0.0f;
    /// <summary>
    /// Each Update advances the flight clock by this fixed step rather than by real frame time, so
    /// with time = 1.5 a flight takes 75 frames.
    /// </summary>
    private float timeDeltaTime = 0.02f;
    private float deltaTime = 0.0f;
    /// <summary>
    /// Distance travelled along the start-to-end line per second of flight clock, so deltaTime *
    /// Speed reaches the full distance exactly when deltaTime reaches time.
    /// </summary>
    private float Speed { get { return Vector3.Distance(m_startPos, m_endPos) / time; } }
    public Action m_onEnd;
    public void SetData(Vector3 startPos, Vector3 endPos)
    {
        m_startPos = startPos;
        m_endPos = endPos;
        m_state = ArrowParabolaState.Start;
    }

    public void Stop()
    {
        m_state = ArrowParabolaState.Stop;
    }

    void Update()
    {
        switch (m_state)
        {
            case ArrowParabolaState.Start:
                if (m_trail)
                {
                    m_trail.Clear();
                }
                deltaTime = 0;
                this.transform.localPosition = m_startPos;
                m_state = ArrowParabolaState.Update;
                break;
            case ArrowParabolaState.Update:
                // Clamping lands the last frame exactly on the end point instead of overshooting
                // it.
                deltaTime = Mathf.Min(deltaTime + timeDeltaTime, time);
                this.transform.localPosition = m_startPos + GetPosition(deltaTime * Speed);
                // Aims at the point one step ahead on the arc, so the object's forward axis
                // follows the curve.
                this.transform.LookAt(m_startPos + GetPosition((deltaTime + timeDeltaTime) * Speed));
                if (deltaTime >= time)
                {
                    // The rest at the end uses the same fixed step: with m_interval = 3 the object
                    // holds at the end for 150 frames before restarting.
                    m_intervalTime += timeDeltaTime;
                    if(m_intervalTime >= m_interval)
                    {
                        m_intervalTime = 0;
                        m_state = ArrowParabolaState.Start;
                        if (m_onEnd != null)
                        {
                            m_onEnd();
                            // Clearing the callback makes it fire once per assignment, not on
                            // every repeated flight.
                            m_onEnd = null;
                        }
                    }
                }
                break;
            case ArrowParabolaState.Stop:
                if (m_trail)
                {
                    m_trail.Clear();
                }
                m_state = ArrowParabolaState.None;
                break;
        }
    }

    //求抛物线上的位置
    private Vector3 GetPosition(float x)
    {
        // Builds a parabola over the line distance whose peak is height at the midpoint and which
        // is zero at both ends, then adds c. Example: distance 20 and height 10 give centerPos 10
        // and a = -0.1, so z is 0 at x = 0 and 10 at x = 10. The result is offset along the
        // start-to-end direction plus that height straight up.
        float centerPos = Vector3.Distance(m_startPos, m_endPos) / 2;
        Vector3 targetDir = (m_endPos - m_startPos).normalized;
        Vector3 halfPos = (m_endPos - m_startPos) / 2;
        halfPos.y = height;
        float a = -halfPos.y / (centerPos * centerPos);
        float z = a * (x - centerPos) * (x - centerPos) + halfPos.y + c;
        return (targetDir * x) + Vector3.up * z;
    }
}
