/*
 * Throttled check that passes only when the work cell is useful, and only once per random interval
 * of 1 to 3 seconds, timed separately for each condition instance.
 */
using UnityEngine;

public class MiniPeopleConditionHaveWork : MiniPeopleConditionBase {

	public MiniPeopleConditionHaveWork()
	{
        m_maxTimer = Random.Range(1.0f, 3.0f);
    }
    private float m_timer;
    private float m_maxTimer;
    protected override bool ConditionComplete(StrollPeopleData stateData) {
        m_timer += Time.deltaTime;
        if (m_timer < m_maxTimer)
        {
            return false;
        }
        // Resets on every expiry, so a work cell that is not useful is checked again only after
        // another full interval.
        m_timer = 0;
        return m_stateData.m_workCell.m_useful;
    }
}
