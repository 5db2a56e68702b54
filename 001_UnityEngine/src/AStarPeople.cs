/*
 * Builds a fine walking grid from the map's building cells and runs a four-direction A* search
 * over it. Init splits each cell into m_perGridsCount by m_perGridsCount sub-cells. It marks the
 * border and a short inner passage as walkable and the rest as obstacles, then links every node to
 * its left, right, top and bottom neighbour. GetPath resets all nodes, picks start and end, and
 * repeatedly expands the head of a sorted open list. GenerateResult then follows parent links back
 * into world positions. Search state lives on the shared nodes, so every GetPath call relies on
 * the reset it does first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AStarGrid : IComparable
{
	/// <summary>
	/// Added to every stored coordinate by the constructor and to the targets in GetPath, and
	/// subtracted again in GetPos, so all comparisons and lookups use shifted coordinates.
	/// </summary>
	public static int	offset = 10000;
	public	int			x;
	public	int			z;
	/// <summary>
	/// Sum of g and h; the only value CompareTo orders the open list by.
	/// </summary>
	public	int			f;
	//! 从起点走到当前格子的花费.
	public	int			g;
	//! 从当前格子走到目的地的花费(Huristic).
	public	int			h;
	//! 移动的范围.
	public	int			range;
	/// <summary>
	/// Kept apart from type so Reset can undo the Start and End marks GetPath puts on nodes.
	/// </summary>
	public	EAStarGridType m_initType;
	public	EAStarGridType type;
	public	AStarGrid	parent;
	/// <summary>
	/// Neighbour links are filled once in Init and stay null where no node exists at that
	/// coordinate.
	/// </summary>
	public	AStarGrid	m_left;
	public	AStarGrid	m_right;
	public	AStarGrid	m_top;
	public	AStarGrid	m_bottom;
	//! 是否是关闭列表（加入关闭列表代表不再会考虑该节点）.
	public	bool		isClose;

	public AStarGrid(int x, int z, EAStarGridType initType)
	{
		this.x = offset + x;
		this.z = offset + z;
		this.type = this.m_initType = initType;
	}

	public Vector3 GetPos()
	{
		int gridX = this.x - AStarGrid.offset;
		int gridZ = this.z - AStarGrid.offset;
		// Removes the offset and scales the sub-cell index by m_cellWidth divided by the sub-cells
		// per cell, with y fixed at 0.
		return new Vector3((float)(gridX * MapData.m_cellWidth / TT2ControlCenter.Instance.m_mapData.m_aStarPeople.m_perGridsCount), 0f, (float)(gridZ * MapData.m_cellWidth / TT2ControlCenter.Instance.m_mapData.m_aStarPeople.m_perGridsCount));
	}

	public void Reset()
	{
		// Clears the per-search costs and links and restores the original type, so nothing from a
		// previous GetPath call carries over.
		this.f = (this.g = (this.h = (this.range = 0)));
		this.type = this.m_initType;
		this.parent = null;
		this.isClose = false;
	}

	/// <summary>
	/// Orders by f only; equal f returns 0, and since List.Sort is not stable, ties may come out in
	/// any order.
	/// </summary>
	public int CompareTo(object obj)
	{
		AStarGrid other = (AStarGrid)obj;
		if (this.f < other.f)
		{
			return -1;
		}
		if (this.f > other.f)
		{
			return 1;
		}
		return 0;
	}
}

public class UIAStarResult
{
	/// <summary>
	/// Stays false with an empty path when GetPath finds no start, no end or no route.
	/// </summary>
	public bool m_result;
	public List<UnityEngine.Vector3> path = new List<Vector3>();
}

public class AStarGridWeight<T> where T : class 
{
	public delegate bool ComparedTo(T data, int id);

	public AStarGridWeight<T> m_parent;

	public T m_data;

	public int m_weight;

	public AStarGridWeight(AStarGridWeight<T> parent,T data)
	{
		this.m_parent = parent;
		if (this.m_parent != null)
		{
			// A root has weight 0 and each child is one more than its parent, so the weight is the
			// depth in the chain.
			this.m_weight = parent.m_weight + 1;
		}
		this.m_data = data;
	}

	public bool Contains(int seriesId, AStarGridWeight<T>.ComparedTo func)
	{
		// Walks up the parent chain and is true if any link holds data whose exact runtime type is
		// T and that func accepts for seriesId; subclasses of T never match.
		return (this.m_data != null && this.m_data.GetType() == typeof(T) && func(this.m_data, seriesId)) || (this.m_parent != null && this.m_parent.Contains(seriesId, func));
	}

	/// <summary>
	/// Same walk as Contains, but counts every matching link instead of stopping at the first.
	/// </summary>
	public int FindCount(int seriesId, AStarGridWeight<T>.ComparedTo func)
	{
		int count = 0;
		if (this.m_data != null && this.m_data.GetType() == typeof(T) && func(this.m_data, seriesId))
		{
			count++;
		}
		if (this.m_parent != null)
		{
			count += this.m_parent.FindCount(seriesId, func);
		}
		return count;
	}
}

public class AStarPeople
{
	/// <summary>
	/// Searched linearly by GetGrid, so every lookup costs the full list in the worst case.
	/// </summary>
	public	List<AStarGrid>	grids = new List<AStarGrid>();
	private	List<AStarGrid>	m_openList = new List<AStarGrid>();
	public	int				m_perGridsCount = 5;

	public AStarPeople(MapData map)
	{
		this.Init(map);
	}

	private void Init(MapData mapData)
	{
		this.grids.Clear();
		foreach (var item in mapData.m_buildingDatas)
		{
			for (int i = 0; i < this.m_perGridsCount; i++)
			{
				for (int j = 0; j < this.m_perGridsCount; j++)
				{
					// With 5 sub-cells, the walkable ones are the border plus (2,1) and (2,2). The
					// centre (2,2) that GetPath targets is therefore reached through (2,1) from
					// border cell (2,0), and the other seven inner cells are obstacles.
					if (i == 0 || j == 0 || i == this.m_perGridsCount - 1 || j == this.m_perGridsCount - 1 || i > 1 && i < this.m_perGridsCount - 2 && j == 1 || i > 1 && i < this.m_perGridsCount - 2 && j == 2)
					{
						AStarGrid normalGrid = new AStarGrid(item.m_pos.x * this.m_perGridsCount + i, item.m_pos.z * this.m_perGridsCount + j, EAStarGridType.Normal);
						this.grids.Add(normalGrid);
					}
					else
					{
						AStarGrid obstacleGrid = new AStarGrid(item.m_pos.x * this.m_perGridsCount + i, item.m_pos.z * this.m_perGridsCount + j, EAStarGridType.Obstacle);
						this.grids.Add(obstacleGrid);
					}
				}
			}
		}
		// Linking waits until every node exists; each GetGrid call scans the whole list.
		foreach (var grid in this.grids)
		{
			grid.m_left = this.GetGrid(grid.x - 1, grid.z);
			grid.m_right = this.GetGrid(grid.x + 1, grid.z);
			grid.m_top = this.GetGrid(grid.x, grid.z + 1);
			grid.m_bottom = this.GetGrid(grid.x, grid.z - 1);
		}
		Debugger.Log("AStarPeople.Init(),GridCount:{0}", this.grids.Count);
	}

	public UIAStarResult GetPath(int startX, int startY, int endX, int endY, int range, EBuildingType type)
	{
		// Maps a map cell to the centre sub-cell, e.g. cell 3 with 5 sub-cells gives 3*5 + 2 +
		// 10000 = 10017.
		startX = startX * this.m_perGridsCount + this.m_perGridsCount / 2 + AStarGrid.offset;
		startY = startY * this.m_perGridsCount + this.m_perGridsCount / 2 + AStarGrid.offset;
		endX = endX * this.m_perGridsCount + this.m_perGridsCount / 2 + AStarGrid.offset;
		endY = endY * this.m_perGridsCount + this.m_perGridsCount / 2 + AStarGrid.offset;
		range *= this.m_perGridsCount;
		this.m_openList.Clear();
		UIAStarResult result = new UIAStarResult();
		AStarGrid startGrid = null;
		AStarGrid endGrid = null;
		// Random.Range with integer bounds excludes the upper bound, so each axis shifts by -2 to
		// 2.
		int randomEndX = endX + UnityEngine.Random.Range(-2, 3);
		int randomEndY = endY + UnityEngine.Random.Range(-2, 3);
		foreach (var item in this.grids)
		{
			item.Reset();
			// A single pass resets every node and finds the first start and end in list order.
			// Because of the else-if, the node matched as start is never tested as end, so equal
			// start and end coordinates give no end and an empty result.
			if (startGrid == null && item.x == startX && item.z == startY)
			{
				startGrid = item;
			}
			else if (endGrid == null)
			{
				// && binds tighter than ||. For Wasteland, either the randomized or the exact end
				// coordinate matches; for other types only the exact one does.
				if (type == EBuildingType.Wasteland && item.x == randomEndX && item.z == randomEndY || item.x == endX && item.z == endY)
				{
					endGrid = item;
				}
			}
		}
		if (startGrid == null || endGrid == null)
		{
			return result;
		}
		startGrid.type = EAStarGridType.Start;
		endGrid.type = EAStarGridType.End;
		this.m_openList.Add(startGrid);
		AStarGrid currentGrid = this.m_openList[0];
		while (currentGrid.type != EAStarGridType.End)
		{
			// The open list is kept sorted by f, so its head is the lowest-cost node.
			currentGrid = this.m_openList[0];
			if (currentGrid.type == EAStarGridType.End)
			{
				result = this.GenerateResult(currentGrid);
				break;
			}
			for (int i = 0; i <= 3; i++)
			{
				EAStarDirection dir = (EAStarDirection)i;
				AStarGrid grid = this.GetGrid(currentGrid, dir);
				if (grid != null && grid.type != EAStarGridType.Obstacle && !grid.isClose)
				{
					int offsetX = 0;
					int offsetZ = 0;
					switch (dir)
					{
					case EAStarDirection.Left:
						offsetX = -1;
						offsetZ = 0;
						break;
					case EAStarDirection.Right:
						offsetX = 1;
						offsetZ = 0;
						break;
					case EAStarDirection.Top:
						offsetX = 0;
						offsetZ = 1;
						break;
					case EAStarDirection.Bottom:
						offsetX = 0;
						offsetZ = -1;
						break;
					}
					// h is measured from the coordinate one further step in the same direction,
					// not from the neighbour itself.
					int x = grid.x + offsetX;
					int z = grid.z + offsetZ;
					// Every step adds the truncated square root of 10, which is 3. A Manhattan
					// step in h counts 10.
					int newG = currentGrid.g + (int)UnityEngine.Mathf.Sqrt((float)((Mathf.Abs(offsetX) + Mathf.Abs(offsetZ)) * 10));
					// A g of 0 marks a node not yet reached; an update also requires the node's
					// range to be at most the scaled range.
					if (grid.g == 0 || grid.g > newG)
					{
						if (grid.range <= range)
						{
							grid.g = newG;
							grid.parent = currentGrid;
						}
					}
					// h and f are recomputed on every visit, even when g was not updated.
					grid.h = this.Manhattan(x, z, endX, endY);
					grid.f = grid.g + grid.h;
					// Contains is a linear scan, and sorting happens only after a new node is
					// added.
					if (!this.m_openList.Contains(grid))
					{
						this.m_openList.Add(grid);
						//! 默认升序排序.
						this.m_openList.Sort();
					}
				}
			}
			// Once closed, a node is never reopened. An empty open list ends the search with the
			// default, failed result.
			currentGrid.isClose = true;
			this.m_openList.Remove(currentGrid);
			if (this.m_openList.Count == 0)
			{
				Debugger.LogError("[path]UIAStar get path fail");
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Walks parent links from the end node back to the start, whose parent Reset left null, then
	/// reverses so the path runs from start to end.
	/// </summary>
	private UIAStarResult GenerateResult(AStarGrid currentGrid)
	{
		UIAStarResult result = new UIAStarResult();
		while (currentGrid != null)
		{
			result.path.Add(currentGrid.GetPos());
			currentGrid = currentGrid.parent;
		}
		result.m_result = true;
		result.path.Reverse();
		return result;
	}

	private int Manhattan(int x, int y, int endX, int endY)
	{
		// Each unit of distance counts 10, e.g. from (0,0) to (3,2) gives 50.
		return (Mathf.Abs(endX - x) + Mathf.Abs(endY - y)) * 10;
	}

	private AStarGrid GetGrid(int x, int y)
	{
		foreach (var item in this.grids)
		{
			if (item.x == x && item.z == y)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// Reads the cached links set in Init instead of searching, and returns null for a null grid.
	/// </summary>
	private AStarGrid GetGrid(AStarGrid grid, EAStarDirection dir)
	{
		if (grid != null)
		{
			switch (dir)
			{
			case EAStarDirection.Left:
				return grid.m_left;
			case EAStarDirection.Right:
				return grid.m_right;
			case EAStarDirection.Top:
				return grid.m_top;
			case EAStarDirection.Bottom:
				return grid.m_bottom;
			}
		}
		return null;
	}
}
