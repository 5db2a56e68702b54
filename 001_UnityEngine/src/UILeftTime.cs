/*
 * Shows the remaining time with one decimal place. While the time is above zero and below
 * m_leftTimeLimit (read from a client constant in Start), it plays warning tweens and a countdown
 * sound once. Outside that range everything is reset. m_isAlarm stops the warning restarting on
 * each update. SetGameIsPlaying(false) freezes updates.
 */
using UnityEngine;

public class UILeftTime : MonoBehaviour
{
    public DaldanexLabel m_timeLabel;

    public TweenColor m_leftTime_tc;
    public TweenScale m_leftTime_ts;

    public TweenColor m_addTime_tc;
    public TweenScale m_addTime_ts;

    public AudioClip m_countDown_audio;
    public int m_leftTimeLimit;

    bool m_isAlarm = false;
	AudioSource m_countDown_as;

    bool m_isStop;

    void Start()
    {
        m_leftTimeLimit = DICT_CLINET_CONST.Para[15].VALUE0;
    }

    void OnDisable()
    {
        ResetLeftTimeTween();
    }

    public void UpdateLeftTime(float leftTime)
    {
        if (m_isStop)
        {
            return;
        }

        m_timeLabel.Text = leftTime.ToString("F1");

        // With a limit of 5, a value of 4.3 starts the alarm once, while 5.0, 6.0 or 0 reset it.
        if (leftTime < m_leftTimeLimit && leftTime > 0)
        {
            if (!m_isAlarm)
            {
                PlayLeftTimeTween();
            }
        }
        else
        {
            ResetLeftTimeTween();
        }
    }

    void PlayLeftTimeTween()
    {
        m_isAlarm = true;
		if(m_countDown_as == null)
		{
			// The returned AudioSource is kept and replayed on later alarms instead of being
			// requested again.
			m_countDown_as = UnitySingleton<AudioManager>.Instance.PlayLongSoundEffect(m_countDown_audio);
		}
		else
		{
			m_countDown_as.Play();
		}

        m_leftTime_ts.PlayForward();
        m_leftTime_tc.PlayForward();
    }

    void ResetLeftTimeTween()
    {
        m_isAlarm = false;

        m_leftTime_ts.enabled = false;
        m_leftTime_ts.ResetToBeginning();

        m_leftTime_tc.enabled = false;
        m_leftTime_tc.ResetToBeginning();

		if(m_countDown_as != null)
		{
			m_countDown_as.Stop();
			// Destroys the AudioSource component itself, so the next alarm asks AudioManager for a
			// new one.
			Destroy(m_countDown_as);
			m_countDown_as = null;
		}
    }

    public void PlayAddTimeTween()
    {
        m_addTime_ts.ResetToBeginning();
        m_addTime_ts.PlayForward();

        m_addTime_tc.ResetToBeginning();
        m_addTime_tc.PlayForward();
    }

    public void SetGameIsPlaying(bool b)
    {
        if(!b)
        {
            // Only the scale tween is disabled here; the colour tween keeps its state. The source
            // is stopped but kept, so a later alarm can replay it.
            m_isStop = true;
            m_isAlarm = false;

            m_leftTime_ts.enabled = false;
            if (m_countDown_as != null)
                m_countDown_as.Stop();
        }
        else
        {
            m_isStop = false;
        }
    }
}
