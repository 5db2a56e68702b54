/*
 * On entry, places the person at its home cell position; the type and animation stay at the base
 * defaults of Idle and idle.
 */
using UnityEngine;

public class MiniPeopleStateIdle : MiniPeopleStateBase
{
    protected override void EnterStateInherit(StrollPeopleData stateData)
    {
        stateData.m_uiMiniPeople.transform.localPosition = m_stateData.m_homeCell.m_pos.m_localPosition;
    }
}
