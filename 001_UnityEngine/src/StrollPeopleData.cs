/*
 * Holds one strolling person's state. Move speed and maximum vigor are read from the home house,
 * so m_homeCell must be set before either is read.
 */
using UnityEngine;

public class StrollPeopleData : StateDataBase
{
    public int m_gameId = 0;

    public BuildingData_House m_homeCell;
    public BuildingData_Base m_workCell;

    public float MoveSpeed { get { return this.m_homeCell.m_moveSpeed; } }
    public int VigorMax { get { return this.m_homeCell.VigorMax; } }

    public EMiniPeopleStateType m_stateType = EMiniPeopleStateType.MasterMove;

    public int MoveRange = 10000;

    public bool canHoldUpASign =false;
    public bool clickSign = false;

    internal bool m_canGoDie = false;

    public StrollPeopleData(BuildingData_House homeCell, BuildingData_Base workCell)
    {
        // Each new instance takes the shared static counter and then advances it; vigor starts
        // full, the same value Rest restores.
        m_gameId = UIPeopleMgr.m_peopleIndex++;
        this.m_homeCell = homeCell;
        this.m_workCell = workCell;
        this.m_vigor = this.VigorMax;
    }

    public float m_vigor;

    public void Rest()
    {
        this.m_vigor = this.VigorMax;

    }

    public StrollPeopleObj m_uiMiniPeople;
}
