/*
 * Places the current stage's map prefab under one of several scene parents. InitSelf empties every
 * parent first. CreateStage then clears the previously used parent, looks up the saved stage ID in
 * DICT_STAGE, and instantiates its MAP at the local origin of the parent picked by PARENT.
 */
using UnityEngine;
public class StageMgr: MonoBehaviour,IInitSelf {
	[SerializeField]
	private Transform[] m_stageParents;
	private Transform m_stageParent;
	private Transform m_stage;
	public void InitSelf () {
		for (int i = 0; i < m_stageParents.Length; i++) {
			TT2Helper.DestroyChildren(m_stageParents[i]);
		}
		CreateStage();
	}
	
	public void CreateStage () {
		int stageId = Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.m_stageID;
		if (m_stageParent != null) {
			TT2Helper.DestroyChildren(m_stageParent);
			m_stageParent = null;
		}
		m_stage = null;
		STAGE_DATA stageData = null;
		if (DICT_STAGE.Para.TryGetValue(stageId, out stageData)) {
			// PARENT must be a valid index into m_stageParents. An unknown stage ID leaves m_stage
			// null and nothing shown.
			m_stageParent = m_stageParents[stageData.PARENT];
			if (m_stageParent != null) {
				m_stage = UnitySingleton<ObjectManager>.Instance.InstantiateObject(stageData.MAP, true).transform;
				m_stage.SetParent(m_stageParent);
				m_stage.localPosition = Vector3.zero;
			}
		}
	}
}
