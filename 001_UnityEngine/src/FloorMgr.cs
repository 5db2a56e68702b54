/*
 * Builds one floor tile for each building in the map data when the object initialises, parenting
 * each tile under m_parent and tracking it in m_floorBases. Each building is handled in two steps:
 * CreateFloorBase spawns the tile for its cell, then CreateFloorObj finds that tile by cell
 * position and hands it the building's data.
 */
using System.Collections.Generic;
using UnityEngine;

public class FloorMgr : UIBase, IInitSelf
{
	private EFxType m_floorBasePrefab = EFxType.base_floor;

	public Transform m_parent;

	public List<FloorObj> m_floorBases = new List<FloorObj>();

	public void InitSelf()
	{
		foreach (BuildingData_Base buildingData_Base in TT2ControlCenter.Instance.m_mapData.m_buildingDatas)
		{
			this.CreateFloorBase(buildingData_Base.m_pos);
			this.CreateFloorObj(buildingData_Base);
		}
	}

	public void CreateFloorBase(CellPosition pos)
	{
		FloorData floorData = new FloorData(pos);
		// If a tile already sits at this cell, it is removed from the list, reset and released to
		// the object manager first, so the list keeps one tile per cell.
		FloorObj floorObj = this.m_floorBases.Find((FloorObj x) => TT2Helper.EqualsPos(x.m_data.m_pos, pos));
		if (floorObj != null)
		{
			this.m_floorBases.Remove(floorObj);
			floorObj.Reset();
			UnitySingleton<ObjectManager>.Instance.ReleaseObject(floorObj.gameObject, 3, false, true);
			floorObj = null;
		}
		GameObject gameObject = UnitySingleton<ObjectManager>.Instance.InstantiateObject(this.m_floorBasePrefab, false);
		gameObject.name = string.Format("Floor ({0},{1})", pos.x, pos.z);
		if (gameObject)
		{
			gameObject.transform.SetParent(this.m_parent);
			gameObject.transform.localPosition = pos.m_localPosition;
			floorObj = gameObject.GetComponent<FloorObj>();
			if (floorObj)
			{
				this.m_floorBases.Add(floorObj);
				floorObj.Init(floorData);
			}
		}
	}

	public void CreateFloorObj(BuildingData_Base buildingData)
	{
		// This only works after CreateFloorBase has run for the same cell; if no tile matches, the
		// building data is dropped.
		FloorObj floorObj = this.GetFloorObj(buildingData.m_pos);
		if (floorObj == null)
		{
			return;
		}
		floorObj.SetFloor(buildingData);
	}

	public FloorObj GetFloorObj(CellPosition pos)
	{
		return this.m_floorBases.Find((FloorObj x) => TT2Helper.EqualsPos(x.m_data.m_pos, pos));
	}
}
