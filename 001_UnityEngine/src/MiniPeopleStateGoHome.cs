/*
 * Walks a person from the work cell to the home cell along an A* path, then sets GoHomeFinish. A
 * path is requested only while the list is empty and the shared static UIPeopleMgr.m_peopleGetPath
 * flag is clear. This state sets that flag itself, so other people wait for later frames. Along
 * the way the person fades through a translucent material near both ends of the path. On exit it
 * is snapped to the home building's position however the walk ended.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiniPeopleStateGoHome : MiniPeopleStateBase {
    protected override EMiniPeopleStateType StateType
    {
        get
        {
            return EMiniPeopleStateType.GoHome;
        }
    }

    protected override EAnimatorState AnimatorState
    {
        get
        {
            return EAnimatorState.run;
        }
    }

    protected override float AnimationSpeed
    {
        get
        {
            // Animation speed comes from the home cell rather than from the person.
            return m_stateData.m_homeCell.m_animSpeed;
        }
    }

    /// <summary>
    /// After a request, this holds the list object of the A* result itself; List is a reference
    /// type, so the Clear on the next entry empties that same list.
    /// </summary>
    List<Vector3> m_path = new List<Vector3>();
    int pathIndex;

    protected override void EnterStateInherit(StrollPeopleData stateData)
    {
        // Each person creates its state objects once and enters them repeatedly, so the path and
        // index must be reset on every entry.
        m_path.Clear();
        pathIndex = 0;
    }

    protected override void UpdateInherit()
    {
        if (m_path.Count == 0)
        {
            // The flag is static and shared by all people; while it is set this person waits, and
            // it retries on a later frame.
            if (UIPeopleMgr.m_peopleGetPath)
            {
                return;
            }

            UIPeopleMgr.m_peopleGetPath = true;
            UIAStarResult aStarResult = TT2ControlCenter.Instance.m_mapData.m_aStarPeople.GetPath(
                m_stateData.m_workCell.m_pos.x,
                m_stateData.m_workCell.m_pos.z,
                m_stateData.m_homeCell.m_pos.x,
                m_stateData.m_homeCell.m_pos.z,
                m_stateData.MoveRange,
                m_stateData.m_homeCell.m_BUILDING_DATA.m_type
            );
            // A failed or empty result ends the walk at once, so the go-home condition can move on
            // without any movement. A good path falls through, and movement starts in the same
            // frame.
            if (aStarResult.m_result && aStarResult.path.Count > 0)
            {
                m_path = aStarResult.path;
            }
            else
            {
                m_stateData.m_stateType = EMiniPeopleStateType.GoHomeFinish;
            }
        }


        // Stops once finished. It also protects the indexing below: after a failed request the
        // list is empty, but the type is already GoHomeFinish.
        if (m_stateData.m_stateType != EMiniPeopleStateType.GoHome)
        {
            return;
        }
        // MoveTowards never overshoots the point, so each frame moves at most deltaTime times
        // MoveSpeed toward the current waypoint.
        m_stateData.m_uiMiniPeople.transform.localPosition = Vector3.MoveTowards(m_stateData.m_uiMiniPeople.transform.localPosition, m_path[pathIndex], Time.deltaTime * m_stateData.MoveSpeed);
        Vector3 targetPos = m_path[pathIndex];
        // Flattening the target to the person's own height keeps LookAt to a turn about the
        // vertical axis.
        targetPos.y = m_stateData.m_uiMiniPeople.transform.localPosition.y;
        m_stateData.m_uiMiniPeople.transform.LookAt(targetPos);


        // Fading applies only to paths of three or more points. For example, with 6 points the
        // material turns translucent at index 0 and at index 4, and back to normal at indices 2 to
        // 3. Alpha follows the curve while the index is 0 to 2 (distance to point 2) or 4 to 5
        // (distance to the last point).
        if (m_path.Count >= 3)
        {
            if (pathIndex == 0 || pathIndex == m_path.Count - 2)
            {
                if (m_stateData.m_uiMiniPeople.m_materialType != EPeopleMaterialType.Lucency)
                {
                    m_stateData.m_uiMiniPeople.ChangePeopleMaterial(EPeopleMaterialType.Lucency);
                }
            }

            if (pathIndex >= 2 && pathIndex <= m_path.Count - 3 && m_stateData.m_uiMiniPeople.m_materialType == EPeopleMaterialType.Lucency)
            {
                m_stateData.m_uiMiniPeople.ChangePeopleMaterial(EPeopleMaterialType.Normal);
            }

            if (pathIndex >= 0 && pathIndex <= 2 && m_stateData.m_uiMiniPeople.m_materialType == EPeopleMaterialType.Lucency)
            {
                // Distance is divided by the cell width and then doubled, so the value reaches 1
                // at half a cell width or more and 0.5 at a quarter. The enter-building curve maps
                // it to an alpha value.
                float value = Mathf.Clamp01(Vector3.Distance(m_stateData.m_uiMiniPeople.transform.localPosition, m_path[2]) / MapData.m_cellWidth * 2);
                m_stateData.m_uiMiniPeople.SetLucency(TT2ControlCenter.Instance.m_peopleMgr.m_enterBuildingCurve.Evaluate(value));
            }
            else if (pathIndex >= m_path.Count - 2 && pathIndex <= m_path.Count - 1 && m_stateData.m_uiMiniPeople.m_materialType == EPeopleMaterialType.Lucency)
            {
                float value = Mathf.Clamp01(Vector3.Distance(m_stateData.m_uiMiniPeople.transform.localPosition, m_path[m_path.Count - 1]) / MapData.m_cellWidth * 2);
                m_stateData.m_uiMiniPeople.SetLucency(TT2ControlCenter.Instance.m_peopleMgr.m_enterBuildingCurve.Evaluate(value));
            }
        }
        


        // The arrival tolerance here is 0.001, tighter than the run state's 0.1. Stepping past the
        // last index sets GoHomeFinish, and the guard above then stops any further indexing.
        if (Vector3.Distance(m_stateData.m_uiMiniPeople.transform.localPosition, m_path[pathIndex]) <= 0.001f)
        {
            pathIndex++;
            if (pathIndex >= m_path.Count)
            {
                m_stateData.m_stateType = EMiniPeopleStateType.GoHomeFinish;
            }
        }
    }

    protected override void ExitStateInherit()
    {

        // On exit the person is placed at the home building's stored position, whether it arrived,
        // found no path or left early.
        BuildingObj_Base homeBuilding = TT2ControlCenter.Instance.m_buildingMgr.GetBuildingObj(m_stateData.m_homeCell);
        m_stateData.m_uiMiniPeople.transform.localPosition = homeBuilding.m_buildingData.m_pos.m_localPosition;
    }
}
