/*
 * List item showing a building's icon, skill icon, name, level and card-upgrade progress.
 * SetData(int) only handles skill buildings: it takes the saved level record, if any, and passes
 * id, level and card count on. The three-argument SetData swaps the id for the id of that level
 * and fills texts and slider. Corout_PlayTween counts cards up one per 0.2 seconds from a previous
 * to a current level. At each level boundary it fires a level-up event and waits until that popout
 * has closed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Developer;

public class UIBuildingIconItem : UIPrefab
{
	public int m_buildingId;
	public Image m_buildingIcon;
	public Image m_skillIcon;
	public Text m_buildingNameTx;
	public Text m_buildingLv;
	public	Text		m_buildingCardProgress;
	public	Slider		m_buildingCardSlider;

	protected override void SetData_Inherit(IList datas, int index)
	{
		// datas holds boxed ints.
		this.SetData((int)datas[index]);
	}

	public void SetData(int buildingId)
	{
		m_buildingId = buildingId;
		EBuildingType buildingType = TT2Helper.GetBuildingType(this.m_buildingId);
		if (buildingType != EBuildingType.Skill)
		{
			return;
		}
		ObjBuildingLevelData data = Singleton<GameSaver>.Instance.Recoder.m_buildingLevel.GetLevelData(m_buildingId);

		foreach (var item in DICT_BUILDING_SKILL.Para)
		{
			// The saved record's id is preferred, so the display follows the building's current
			// level id.
			int buildId = data != null ? data.m_buildingId : m_buildingId;
			if (TT2Helper.GetSeriesId(item.Key) == TT2Helper.GetSeriesId(buildId))
			{
				this.SetData(buildId, TT2Helper.GetBuildingLevel(buildId), data != null ? data.m_curCardCount : 0);
				break;
			}
		}
	}

	public void SetData(int buildingId, int level,double curCardCount)
	{
		if (this.m_skillIcon)
		{
			BUILDING_SKILL_DATA buildingSkillData = null;
			SKILL_DATA skillData = null;
			if (DICT_BUILDING_SKILL.Para.TryGetValue(buildingId, out buildingSkillData) && DICT_SKILL.Para.TryGetValue(buildingSkillData.SKILL_ID, out skillData))
			{
				TT2Helper.LoadSprite(this.m_skillIcon, skillData.ICON, skillData.ATLAS);
			}
		}
		List<int> buildingIds = TT2Helper.GetBuildingIdsByBuildingId(buildingId);
		// Level is 1-based: level 1 takes buildingIds[0], and m_buildingId is replaced by the id
		// for that level.
		this.m_buildingId = buildingIds[level - 1];

		TT2Helper.PrefabIcon prefabIcon = TT2Helper.GetPrefabIcon(this.m_buildingId);
		TT2Helper.LoadSprite(this.m_buildingIcon, prefabIcon.m_iconName, prefabIcon.m_iconAtlas);
		TT2Helper.SetText(this.m_buildingNameTx, TT2Helper.GetPrefabName(this.m_buildingId));
		TT2Helper.SetText(this.m_buildingLv, "Lv.{0}", level);
		// At max level the progress reads "0/0" and the slider is full.
		if (level == TT2Helper.GetBuildingMaxLevel(m_buildingId))
		{
			TT2Helper.SetText(m_buildingCardProgress, "0/0");
			m_buildingCardSlider.value = 1.0f;
		}
		else
		{
			TT2Helper.SetText(m_buildingCardProgress, "{0}/{1}", curCardCount, TT2Helper.GetUpgradeCardCount(m_buildingId));
			// Clamp01 keeps the slider in 0 to 1, e.g. 7 of 10 cards gives 0.7.
			m_buildingCardSlider.value = Mathf.Clamp01((float)curCardCount / TT2Helper.GetUpgradeCardCount(m_buildingId));
		}	
	}

	public IEnumerator Corout_PlayTween(int preLevel,double preCardCount, int curLevel, double curCardCount)
	{
		this.SetData(m_buildingId, preLevel, preCardCount);
		double cardCountMax = 0;
		while (preLevel <= curLevel)
		{	
			cardCountMax = 0;
			// For levels below the target, the count runs to that level's upgrade count; at the
			// target level it stops at curCardCount.
			if (preLevel < curLevel)
			{
				cardCountMax = GetBuildingCardCountMax(preLevel, m_buildingId);
			}
			else if (preLevel == curLevel)
			{
				cardCountMax = curCardCount;
			}
			else
			{
				break;
			}
			Debugger.Log("preLevel:{0}/curLevel:{1}", preLevel, curLevel);
			for (;; )
			{
				yield return new WaitForSeconds(0.2f);
				preCardCount += 1;
				Debugger.Log("{0}/{1}", preCardCount, cardCountMax);
				// E.g. from 3 toward 5, the counts 4 and 5 are shown and 6 ends the level.
				if (preCardCount > cardCountMax)
				{
					if (preLevel == curLevel)
					{
						// int.MaxValue ends the outer while loop.
						preLevel = int.MaxValue;
						break;
					}
					else
					{
						// Restarts at 0 cards on the next level and reports the old and new level
						// ids.
						preCardCount = 0;
						int saveLevel = preLevel;
						preLevel += 1;
						this.SetData(m_buildingId, preLevel, preCardCount);

						List<int> buildingIds = TT2Helper.GetBuildingIdsByBuildingId(m_buildingId);
						int preBuildingId = buildingIds[saveLevel - 1];
						int curBuildingId = buildingIds[preLevel - 1];
						GameSystem.EventMgr.TriggerEvent(new BuildingLevelUp_HandlerEventArgs(preBuildingId, curBuildingId));
						// Holds the animation until the level-up popout has closed.
						yield return new WaitUntil(() =>
						 {
							 return !TT2ControlCenter.Instance.m_uiController.m_popoutMgr.PopoutIsShowing(EPopoutType.Briefcase_BuildingLevelUp);
						 });
						break;
					}
				}
				else
				{
					int cardCountMaxState = GetBuildingCardCountMax(preLevel, m_buildingId);
					TT2Helper.SetText(m_buildingCardProgress, "{0}/{1}", preCardCount, cardCountMaxState);
					m_buildingCardSlider.value = Mathf.Clamp01((float)preCardCount / cardCountMaxState);
				}
			}

		}
	}

	private int GetBuildingCardCountMax(int level, int buildingId)
	{
		List<int> buildingIds = TT2Helper.GetBuildingIdsByBuildingId(buildingId);
		return TT2Helper.GetUpgradeCardCount(buildingIds[level - 1]);
	}
}
