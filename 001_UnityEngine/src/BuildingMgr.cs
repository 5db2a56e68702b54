/*
 * Keeps the scene objects for map buildings in step with building data. InitSelf builds one object
 * per map data entry. CreateBuildingObj replaces whatever object sits at a cell with a new object
 * of the matching kind and drops it in with a tween. FillCell starts a coroutine that plays the
 * placement or combination sequence for a click result: it recreates objects, spawns pooled
 * particle effects and raises level-up events before calling the finish callback. Every lookup
 * goes through GetBuildingObj, a linear search of m_buildingObjs by cell x and z, so that list
 * must hold at most one object per cell.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class BuildingMgr : UIBase, IInitSelf
{
    /// <summary>
    /// CreateBuildingObj appends every object it makes here, after removing any earlier object at
    /// the same cell, so each cell has one entry; all lookups search this list.
    /// </summary>
    public List<BuildingObj_Base> m_buildingObjs = new List<BuildingObj_Base>();
    public bool m_useGizmos;
    public Transform m_mapParent;
    /// <summary>
    /// Curve for the drop-in tween that CreateBuildingObj plays from m_initY back to the model's
    /// rest position.
    /// </summary>
    public AnimationCurve m_curve;
    public AnimationCurve m_startMoveCurve;
    public Vector3 m_moveOffset;

    /// <summary>
    /// Local Y a newly created non-wasteland model starts at; with -5 the model begins at (0, -5,
    /// 0) and tweens up to zero.
    /// </summary>
    public float m_initY = -5f;

    public AnimationClip m_combinationAnim;
    /// <summary>
    /// Seconds waited after each course's merge animation and again after its result effect, so
    /// with 0.5 one course takes about 1 second.
    /// </summary>
    public float m_combinationInterval = 0.5f;
    /// <summary>
    /// Wait in seconds before the combination level-up popout event is raised at the end of
    /// FillBuildingRes.
    /// </summary>
    public float m_delayShowCombinationPopout = 1f;

    public AnimationCurve m_upliftCurve;
    public Vector3 m_upliftPosition = new Vector3(0, 5f, 0);
    /// <summary>
    /// Pause in seconds after each group of cells that BlockUplift lifts together.
    /// </summary>
    public float m_upliftIntervalTime = 0.02f;

    public Material m_skillBuildingNormal;
    public Material m_skillBuildingLock;

    //用于动画循环使用
    public Vector3 m_initPos;

    #region 施工更新
    /// <summary>
    /// Icons over the changed cells are removed before the coroutine starts, so they do not stay
    /// over cells whose objects are about to be rebuilt.
    /// </summary>
    public void FillCell(ClickRes res, Action finishFunc=null)
    {
        foreach (BuildingData_Base buildingData in res.m_changeList)
        {
            TT2ControlCenter.Instance.m_follow3DUI.DestroyIcon(buildingData.m_pos);
        }

        StartCoroutine(FillBuildingRes(res, finishFunc));
    }
    /// <summary>
    /// Runs over several frames: either the combination courses one by one, or a single rebuild of
    /// the changed cells; it then raises level-up events, reports the building series and calls
    /// finishFunc.
    /// </summary>
    IEnumerator FillBuildingRes(ClickRes res, Action finishFunc = null)
    {
        if (!res.m_res)
        {
            // A false m_res ends the sequence here without running any of it.
            yield break;
        }

        // A non-empty combination root list selects the merge path; otherwise the placement path
        // below rebuilds every cell in m_changeList.
        if (res.m_combinationRoot.Count > 0)
        {
            // The first course's own building is rebuilt up front, so the clicked cell shows it
            // while the merge animations play.
            CreateBuildingObjAndFloor(res.m_combinationRoot[0].m_building.m_self);

            //创建合成动画
            EFxType fxType = EFxType.Fx_Place;
            // Compound maps to the synthesis effect and Place to the placement effect; any other
            // type keeps the Fx_Place default.
            switch (res.m_placeBuildingType)
            {
                case EPlaceBuildingType.Compound:
                    fxType = EFxType.Fx_Synthesis;
                    break;
                case EPlaceBuildingType.Place:
                    fxType = EFxType.Fx_Place;
                    break;
            }
            GameObject fxGo = UnitySingleton<ObjectManager>.Instance.InstantiateObject(fxType);
            if (fxGo)
            {
                var ps = fxGo.GetComponent<ParticleSystem>();
                if (ps != null)
                {
                    ps.Play();
                    BuildingObj_Base building = GetBuildingObj(res.m_clickPos);
                    // The effect sits at the clicked cell's object and goes back to the pool after
                    // one main duration through CommonTimer.
                    ps.transform.localPosition = building.m_buildingData.m_pos.m_localPosition;
                    float fxTime = ps.main.duration;
                    new CommonTimer(fxTime, finish: delegate
                    {
                        UnitySingleton<ObjectManager>.Instance.ReleaseObject(ps.gameObject);
                    });
                }
            }

            foreach (CombinationCourse course in res.m_combinationRoot)
            {
                UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.BuildingCombinating);

                CellPosition lastPos=null;
                // A course whose building has a parent ends the whole loop, so the courses after
                // it in the list do not play either.
                if (course.m_building.m_parent != null)
                {
                    break;
                }

                lastPos = course.m_building.m_self.m_pos;
                // The children are the buildings being merged into this course's building; each
                // one gets the merge clip and a small effect.
                var allChildren = course.m_building.GetAllChildren();

                var combineAnimGoList = new List<GameObject>();
                var animList = new List<Animation>();

                //将当前的建筑播放旋转放大缩小动画
                foreach (var child in allChildren)
                {
                    var building = GetBuildingObj(child.m_self.m_pos);

                    if (building != null)
                    {
                        // A fresh Animation component is added to the child model to play the
                        // shared clip; it is destroyed after the interval wait below.
                        var anim = building.m_buildingObj.AddComponent<Animation>();
                        if (anim)
                        {
                            anim.AddClip(m_combinationAnim, m_combinationAnim.name);
                            anim.clip = m_combinationAnim;
                            anim.Play();
                            animList.Add(anim);
                        }

                        GameObject smallFxGo = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_SelectBuilding_Synthetic);
                        if (smallFxGo != null)
                        {
                            var ps= smallFxGo.GetComponent<ParticleSystem>();
                            // Each small effect is collected so it can be returned to the pool
                            // once the wait ends.
                            combineAnimGoList.Add(ps.gameObject);
                            ps.transform.localPosition = child.m_self.m_pos.m_localPosition;
                            smallFxGo = null;
                        }

                        Debugger.Log("[kai]创建合并的小特效,{0}",child.m_self.m_pos);
                    }
                }
                // The merge target at lastPos also plays the clip, and its Animation component is
                // cleaned up with the children's.
                BuildingObj_Base biggerBuilding = GetBuildingObj(lastPos);
                if (biggerBuilding != null)
                {
                    var anim = biggerBuilding.m_buildingObj.AddComponent<Animation>();
                    if (anim != null)
                    {
                        anim.AddClip(m_combinationAnim, m_combinationAnim.name);
                        anim.clip = m_combinationAnim;
                        anim.Play();
                        animList.Add(anim);
                    }
                }

                //创建更大的1x1建筑物的合成特效
                var fxGo2 = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_SelectBuilding_Synthetic);
                if (fxGo2 != null)
                {
                    var ps = fxGo2.GetComponent<ParticleSystem>();
                    combineAnimGoList.Add(fxGo2);
                    ps.transform.position = lastPos.m_localPosition;
                    fxGo2 = null;
                }

                // The wait lets the clip and the small effects play before they are removed.
                yield return new WaitForSeconds(m_combinationInterval);
                foreach (var go in combineAnimGoList)
                {
                    if (go)
                    {
                        UnitySingleton<ObjectManager>.Instance.ReleaseObject(go.gameObject);
                    }
                }
                foreach (var anim in animList)
                {
                    if (anim)
                        GameObject.Destroy(anim);
                }

                // Each child cell is rebuilt from the current map data; CreateBuildingObj replaces
                // the old object there along with its floor.
                foreach (var child in allChildren)
                {
                    var childData = TT2ControlCenter.Instance.m_mapData.GetBuildingData(child.m_self.m_pos);
                    CreateBuildingObjAndFloor(childData);
                }

                //初始化等级的建筑物
                CreateBuildingObjAndFloor(course.m_building.m_selfNextLevel);
                // Raises a fly-item event from the upgraded building's position, carrying the
                // course's m_exp converted to double.
                GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(course.m_building.m_selfNextLevel.m_pos.m_localPosition, course.m_building.m_selfNextLevel, new ItemData(220002, (double)course.m_exp), EAddItemType.building));

                fxType = EFxType.Fx_Place;
                // Same type-to-effect mapping as above, but Compound also plays the level-up
                // sound.
                switch (res.m_placeBuildingType)
                {
                    case EPlaceBuildingType.Compound:
                        fxType = EFxType.Fx_Synthesis;
                        UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Building_LevelUp);
                        break;
                    case EPlaceBuildingType.Place:
                        fxType = EFxType.Fx_Place;
                        break;
                }
                fxGo = UnitySingleton<ObjectManager>.Instance.InstantiateObject(fxType);
                if (fxGo != null)
                {
                    var ps = fxGo.GetComponent<ParticleSystem>();
                    if (ps != null)
                    {
                        BuildingObj_Base building = GetBuildingObj(res.m_clickPos);
                        ps.transform.localPosition = building.m_buildingData.m_pos.m_localPosition;
                        ps.Play();
                        float fxTime = ps.main.duration;
                        new CommonTimer(fxTime, finish: delegate
                        {
                            if (ps != null)
                            {
                                UnitySingleton<ObjectManager>.Instance.ReleaseObject(ps.gameObject);
                                ps = null;
                            }
                        });
                    }
                    fxGo = null;
                }

                // The second wait separates one course's result effect from the next course's
                // merge animation.
                yield return new WaitForSeconds(m_combinationInterval);
            }
        }
        else
        {
            //单个建筑物（围绕)
            foreach (BuildingData_Base buildingData in res.m_changeList)
            {
                // Each changed cell is rebuilt together with its floor.
                CreateBuildingObjAndFloor(buildingData);
            }
            
            EFxType fxType = EFxType.Fx_Place;
            switch (res.m_placeBuildingType)
            {
                case EPlaceBuildingType.Compound:
                    fxType = EFxType.Fx_Synthesis;
                    break;
                case EPlaceBuildingType.Place:
                    fxType = EFxType.Fx_Place;

                    EBuildingType buildingType = TT2Helper.GetBuildingType(res.m_initBuildingId);
                    // The placement sound plays only for house, factory or skill buildings; other
                    // types place silently.
                    if (buildingType == EBuildingType.House || buildingType == EBuildingType.Factory || buildingType == EBuildingType.Skill)
                    {
                        UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Building_Place);
                    }
                    break;
            }
            GameObject fxGo = UnitySingleton<ObjectManager>.Instance.InstantiateObject(fxType);
            var ps = fxGo.GetComponent<ParticleSystem>();
            if (ps != null)
            {
                BuildingObj_Base building = GetBuildingObj(res.m_clickPos);
                ps.transform.localPosition = building.m_buildingData.m_pos.m_localPosition;
                ps.Play();
                float fxTime = ps.main.duration;
                // The placement effect is returned to the pool after its main duration.
                new CommonTimer(fxTime, finish: delegate
                {
                    UnitySingleton<ObjectManager>.Instance.ReleaseObject(fxGo);
                });
            }
        }

        // The combination popout waits m_delayShowCombinationPopout seconds, which pushes back
        // everything after it, including finishFunc.
        if (res.addNewBuildingRes.m_buildingLevelUpPf)
        {
            yield return new WaitForSeconds(m_delayShowCombinationPopout);
            GameSystem.EventMgr.TriggerEvent(new CombinateLevelUp_HandlerEventArgs(res.m_lastBuildingId, res.m_upgradeInfo));
        }

        // The player level-up runs only when all three links are present and the experience result
        // reports an upgrade.
        if (res.m_addItemRes != null && res.m_addItemRes.m_addExpRes != null && res.m_addItemRes.m_addExpRes.m_upgrade)
        {
            UnitySingleton<GameDataManager>.Instance.OnPlayerLevelUp();
            GameSystem.EventMgr.TriggerEvent(new UIUpgradeLevel_HandlerEventArgs(res.m_addItemRes.m_addExpRes.m_preLevel, res.m_addItemRes.m_newBuildings));
        }

        // The series of the clicked building's prefab is passed on for condition tracking based on
        // building counts.
        int seriesId= TT2Helper.GetSeriesId(res.m_clickBuilding.m_BUILDING_DATA.m_prefabId);
        UnitySingleton<TeacherConditionMrg>.Instance.OnBuildingCountUpdate(seriesId);

        // finishFunc runs last, after every wait. It never runs when m_res is false, because the
        // coroutine ends early.
        if (finishFunc != null)
        {
            finishFunc();
        }
    }

    /// <summary>
    /// 施工结束后刷新被遮挡地皮
    /// </summary>
    /// <param name="newBuilding"></param>
    public void DigFinishRefreshAroundBuilding(BuildingData_Base newBuilding)
    {
        // Each of the four neighbours is refreshed; null neighbours are skipped inside
        // RefreshWasteBuilding.
        RefreshWasteBuilding(newBuilding.m_leftBuilding);
        RefreshWasteBuilding(newBuilding.m_rightBuilding);
        RefreshWasteBuilding(newBuilding.m_topBuilding);
        RefreshWasteBuilding(newBuilding.m_bottomBuilding);
    }

    void RefreshWasteBuilding(BuildingData_Base building)
    {
        if (building == null)
            return;

        if (building != null)
        {
            var buildingObj = GetBuildingObj(building);
            // Only neighbours that are wasteland and already have an object update their model and
            // floor; other building types are left unchanged.
            if (buildingObj != null && building.m_BUILDING_DATA.m_type == EBuildingType.Wasteland)
            {
                BuildingObj_Wasteland wasteBuilding = buildingObj as BuildingObj_Wasteland;
                wasteBuilding.OnAroundBuildingChange();
                TT2ControlCenter.Instance.m_floorMgr.CreateFloorObj(building);
            }
        }
    }

    /// <summary>
    /// 技能建筑修复完成
    /// </summary>
    /// <param name="building"></param>
    public void SkillBuildingRepairFinish(BuildingData_Base building)
    {
        // Does nothing unless the cell's object is a skill building, in which case it switches
        // that building's material.
        var buildingObj = GetBuildingObj(building);
        if (buildingObj!=null)
        {
            BuildingObj_Skill skillBuilding = buildingObj as BuildingObj_Skill;
            if (skillBuilding != null)
            {
                skillBuilding.UpdateMaterial();
            }
        }
    }
    #endregion

    #region 管理建筑
    public void InitSelf()
    {
        // The map parent's position is captured before any building objects are created under it.
        m_initPos = m_mapParent.localPosition;

        // Builds building objects only; floors are not created here, unlike
        // CreateBuildingObjAndFloor.
        foreach (var building in TT2ControlCenter.Instance.m_mapData.m_buildingDatas)
        {
            CreateBuildingObj(building);
        }
    }

    public void CreateBuildingObjAndFloor(BuildingData_Base buildingData)
    {
        CreateBuildingObj(buildingData);
        //地皮一起动画创建
        TT2ControlCenter.Instance.m_floorMgr.CreateFloorObj(buildingData);
    }

    public void CreateBuildingObj(BuildingData_Base buildingData)
    {
        if (buildingData == null)
            return;

        // An existing object at the same cell is removed from the list, returned to the pool, has
        // its root destroyed and is notified, so each cell keeps one entry.
        var buildingObj = GetBuildingObj(buildingData.m_pos);
        if (buildingObj != null)
        {
            m_buildingObjs.Remove(buildingObj);

            UnitySingleton<ObjectManager>.Instance.ReleaseObject(buildingObj.m_buildingObj);
            GameObject.Destroy(buildingObj.m_buildingRootTf.gameObject);
            buildingObj.OnDestroy();
            buildingObj = null;
        }
        buildingObj = null;

        // Picks the object class from the configured building type; an obstacle also notifies the
        // condition manager that one is shown.
        switch (buildingData.m_BUILDING_DATA.m_type)
        {
            case EBuildingType.House:
                buildingObj = new BuildingObj_House();
                break;
            case EBuildingType.Wasteland:
                buildingObj = new BuildingObj_Wasteland();
                break;
            case EBuildingType.Factory:
                buildingObj = new BuildingObj_Factory();
                break;
            case EBuildingType.Space:
                buildingObj = new BuildingObj_Space();
                break;
            case EBuildingType.Obstacle:
                buildingObj = new BuildingObj_Obstacle();
                UnitySingleton<TeacherConditionMrg>.Instance.OnObstacleShow();
                break;
            case EBuildingType.Skill:
                buildingObj = new BuildingObj_Skill();
                break;
        }

        buildingObj.Init(buildingData, m_mapParent);

        //执行下掉动画
        if (buildingData.m_BUILDING_DATA.m_type != EBuildingType.Wasteland)
        {
            if (buildingObj.m_buildingObj)
            {
                buildingObj.m_buildingObj.transform.localPosition = new Vector3(0, m_initY);
                UnitySingleton<DoTweenSelf>.Instance.DoLocalMove(buildingObj.m_buildingObj.transform, Vector3.zero, m_curve);
            }
        }

        m_buildingObjs.Add(buildingObj);

        //刷新建筑头顶
        if(buildingData.m_BUILDING_DATA.m_hasHeadIcon)
            GameSystem.EventMgr.TriggerEvent(new UpdateBuildingHeadIcon_HandlerEventArgs(buildingData));
        // The follow-UI reference is checked first, because this method also runs from InitSelf.
        if (TT2ControlCenter.Instance.m_follow3DUI)
        {
            TT2ControlCenter.Instance.m_follow3DUI.UpdateCombinationCount(buildingObj);
        }
    }

    public BuildingObj_Base GetBuildingObj(BuildingData_Base cell)
    {
        if (cell == null)
            return null;

        return GetBuildingObj(cell.m_pos);
    }
    public BuildingObj_Base GetBuildingObj(CellPosition pos)
    {
        if (pos == null)
            return null;
        return GetBuildingObj(pos.x, pos.z);
    }
    /// <summary>
    /// Linear search of m_buildingObjs that returns the first object at (x, z), or null when no
    /// object is at that cell.
    /// </summary>
    public BuildingObj_Base GetBuildingObj(int x, int z)
    {
        return m_buildingObjs.Find(i => TT2Helper.EqualsPos(i.m_buildingData.m_pos, x, z));
    }

    /// <summary>
    /// 解锁地图区域
    /// </summary>
    /// <param name="areaId"></param>
    public void UnlockMapArea(int areaId, int nextAreaId)
    {
        // Collects the objects in the unlocked area; wasteland models are updated before the lift
        // starts.
        List<BuildingObj_Base> buildings = new List<BuildingObj_Base>();
        foreach (var buildingObj in m_buildingObjs)
        {
            if (buildingObj.m_buildingData.m_pos.areaId == areaId)
            {
                buildings.Add(buildingObj);

                if (buildingObj.m_buildingData.m_BUILDING_DATA.m_type == EBuildingType.Wasteland)
                {
                    ((BuildingObj_Wasteland)buildingObj).UpdateModel();
                }
            }
        }

        if (buildings.Count > 0)
        {
            StartCoroutine(BlockUplift(buildings));
        }
    }

    IEnumerator BlockUplift(List<BuildingObj_Base> buildings)
    {
        // Visits |x| from 100 down to 0 and, for each, |z| from 0 up to 100, lifting every object
        // on that pair together and then waiting. For example, cells (3,1), (-3,1) and (2,0) lift
        // as (3,1) with (-3,1), then (2,0); only coordinates from 0 to 100 are visited.
        for (int pos_x = 100; pos_x >= 0; pos_x--)
        {
            var findX= buildings.FindAll(x => Mathf.Abs(x.m_buildingData.m_pos.x) == pos_x);
            if (findX.Count > 0)
            {
                for (int pos_z = 0; pos_z <= 100; pos_z++)
                {
                    var findZ= findX.FindAll(x => Mathf.Abs(x.m_buildingData.m_pos.z) == pos_z);
                    if (findZ.Count > 0)
                    {
                        foreach (var building in findZ)
                        {
                            building.PlayTween_Uplift();
                            var floor= TT2ControlCenter.Instance.m_floorMgr.GetFloorObj(building.m_buildingData.m_pos);
                            if (floor != null)
                            {
                                // The floor is reset to the building's data before its own lift,
                                // so it rises in its new state.
                                floor.SetFloor(building.m_buildingData);
                                floor.PlayTween_Uplift();
                            }

                            TT2ControlCenter.Instance.m_follow3DUI.UpdateIcon(building.m_buildingData);
                        }
                        yield return new WaitForSeconds(m_upliftIntervalTime);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns a new list of this area's objects; changing the list does not change m_buildingObjs.
    /// </summary>
    public List<BuildingObj_Base> GetBuildingObjsByAreaId(int areaId)
    {
        List<BuildingObj_Base> buildings = new List<BuildingObj_Base>();
        foreach (var buildingObj in m_buildingObjs)
        {
            if (buildingObj.m_buildingData.m_pos.areaId == areaId)
            {
                buildings.Add(buildingObj);
            }
        }
        return buildings;
    }

    private void OnDrawGizmos()
    {
        
    }
    public void UpdateBuildingObj(CellPosition pos)
    {
        var building = GetBuildingObj(pos);
        if (building != null)
            building.Update();
    }
    #endregion

    #region 建筑操作

    /// <summary>
    /// The previous selection is ended first, so at most one object is selected at a time.
    /// </summary>
    public void SelectBuilding(BuildingData_Base building)
    {
        CancelSelectBuilding();

        m_selectBuilding = GetBuildingObj(building);
        if (m_selectBuilding != null)
        {
            m_selectBuilding.StartSelectBuilding();
        }
    }

    /// <summary>
    /// Same result as SelectBuilding, which already cancels the earlier selection.
    /// </summary>
    public void ReSelectBuilding(BuildingData_Base building)
    {
        CancelSelectBuilding();

        SelectBuilding(building);
    }

    public void CancelSelectBuilding()
    {
        if (m_selectBuilding != null)
        {
            m_selectBuilding.EndSelectBuilding();
            m_selectBuilding = null;
        }
    }

    #region 建筑物移动
    BuildingObj_Base m_selectBuilding;
    BuildingObj_Base m_curMove;

    public void StartMoveBuilding(BuildingData_Base building)
    {
        // m_curMove stays set until EndMoveBuilding; it becomes null when the cell has no object.
        m_curMove = GetBuildingObj(building);
        if (m_curMove != null)
        {
            m_curMove.StartMove();
        }
    }

    public void EndMoveBuilding()
    {
        if (m_curMove != null)
        {
            m_curMove.EndMove();
            m_curMove = null;
        }
    }
    #endregion

    #region 技能建筑
    public void StartSkill(BuildingData_Skill skill)
    {
        // Starts the effect only while the state is SkillOpening; FinishSkill below requires any
        // other state.
        if (skill != null && skill.m_stateMgr.State == ESkillBuildingState.SkillOpening)
        {
            var buildingObj = GetBuildingObj(skill.m_pos);
            BuildingObj_Skill skillObj = buildingObj as BuildingObj_Skill;
            if (skillObj != null)
            {
                skillObj.StartSkill();
            }
        }
    }
    public void FinishSkill(BuildingData_Skill skill)
    {
        if (skill != null && skill.m_stateMgr.State != ESkillBuildingState.SkillOpening)
        {
            var buildingObj = GetBuildingObj(skill.m_pos);
            BuildingObj_Skill skillObj = buildingObj as BuildingObj_Skill;
            if (skillObj != null)
            {
                skillObj.FinishSkill();
            }
        }
    }
    #endregion
    #endregion
}
