/*
 * Moves a person from its home cell to its work cell along an A* path, then sets RunFinish. Entry
 * rebuilds the model, and pathing is requested under the same shared static flag as the go-home
 * state. Each frame it steps toward the current waypoint, keeps the run animation applied, and
 * fades the translucent material near both ends. Unlike the go-home state it has no exit step, so
 * the person stays where the path ended.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiniPeopleStateRun : MiniPeopleStateBase {
    protected override EMiniPeopleStateType StateType
    {
        get
        {
            return EMiniPeopleStateType.Run;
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


    List<Vector3> m_path = new List<Vector3> ();
    int pathIndex;

    protected override void EnterStateInherit(StrollPeopleData stateData)
    {
        // The base has already written Run as the type, so InitModel loads the home cell's people
        // prefab. The new model has its own animator controller, so the animation the base set on
        // the old model is applied again.
        m_stateData.m_uiMiniPeople.InitModel();
        m_stateData.m_uiMiniPeople.SetAnimState(AnimatorState, AnimationSpeed);
        // State objects are reused on every entry, so the path and index are reset here.
        m_path.Clear();
        pathIndex = 0;
    }

    protected override void UpdateInherit()
    {
        if (m_path.Count == 0)
        {
            // The flag is static and shared by all people; while it is set this person waits for a
            // later frame.
            if (UIPeopleMgr.m_peopleGetPath)
            {
                return;
            }

            UIPeopleMgr.m_peopleGetPath = true;
            UIAStarResult aStarResult = TT2ControlCenter.Instance.m_mapData.m_aStarPeople.GetPath(
                m_stateData.m_homeCell.m_pos.x,
                m_stateData.m_homeCell.m_pos.z,
                m_stateData.m_workCell.m_pos.x,
                m_stateData.m_workCell.m_pos.z,
                m_stateData.MoveRange,
                m_stateData.m_workCell.m_BUILDING_DATA.m_type
            );

            // A successful result is taken as is. If its path is empty, the list stays empty and
            // the next free frame requests again.
            if (aStarResult.m_result)
            {
                m_path = aStarResult.path;
            }
            else
            {
                m_stateData.m_stateType = EMiniPeopleStateType.RunFinish;
            }
            // Returning here means movement starts on the frame after a successful request.
            return;
        }

        // Stops all movement and indexing once the run has finished or failed.
        if (m_stateData.m_stateType != EMiniPeopleStateType.Run)
        {
            return;
        }
        m_stateData.m_uiMiniPeople.transform.localPosition = Vector3.MoveTowards(m_stateData.m_uiMiniPeople.transform.localPosition, m_path[pathIndex], Time.deltaTime * m_stateData.MoveSpeed);
        Vector3 targetPos = m_path[pathIndex];
        targetPos.y = m_stateData.m_uiMiniPeople.transform.localPosition.y;
        m_stateData.m_uiMiniPeople.transform.LookAt(targetPos);
        // Re-applies the run animation each frame when the animator's state has drifted from it.
        UpdateAnim();

        // Same fade scheme as going home. For example, with 5 points the material is translucent
        // at index 0 and at index 3, and normal only at index 2.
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
                // Distance is divided by the cell width and then doubled, so a quarter-cell
                // distance gives 0.5 and anything from half a cell gives 1 before the curve is
                // applied.
                float value = Mathf.Clamp01(Vector3.Distance(m_stateData.m_uiMiniPeople.transform.localPosition, m_path[2]) / MapData.m_cellWidth * 2);
                m_stateData.m_uiMiniPeople.SetLucency(TT2ControlCenter.Instance.m_peopleMgr.m_enterBuildingCurve.Evaluate(value));
            }
            else if (pathIndex >= m_path.Count - 2 && pathIndex <= m_path.Count - 1 && m_stateData.m_uiMiniPeople.m_materialType == EPeopleMaterialType.Lucency)
            {
                float value = Mathf.Clamp01(Vector3.Distance(m_stateData.m_uiMiniPeople.transform.localPosition, m_path[m_path.Count- 1]) / MapData.m_cellWidth * 2);
                m_stateData.m_uiMiniPeople.SetLucency(TT2ControlCenter.Instance.m_peopleMgr.m_enterBuildingCurve.Evaluate(value));
            }
        }


        // The arrival tolerance is 0.1; stepping past the last waypoint sets RunFinish.
        if (Vector3.Distance(m_stateData.m_uiMiniPeople.transform.localPosition, m_path[pathIndex]) <= 0.1f)
        {
            pathIndex ++;
            if (pathIndex >= m_path.Count)
            {
                m_stateData.m_stateType = EMiniPeopleStateType.RunFinish;
            }
        }
    }
}
