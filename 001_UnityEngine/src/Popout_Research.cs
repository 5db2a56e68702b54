/*
 * Lists every research entry, sorted by series id, as grid items. When the show event names an
 * equipment, that entry is selected and the grid is tweened to bring its row into view once
 * showing has finished.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Popout_Research : PopoutBase {

  public ScrollRect m_scrollRect;
  public VerticalLayoutGroup m_layoutGroup;
  public TT2Grid m_grid;
  public List<UIResearchItem> m_items;
  public float m_selectItemDuration = 0.25f;

  protected override void OnShowed(IEvent evt) {
    base.OnShowed(evt);

    var arg = evt as ShowResearch_HandlerEventArgs;

    // The saved research list is sorted in place, so its stored order changes as well.
    Singleton<GameSaver>.Instance.Recoder.m_researchSys.m_researchDatas.Sort((x1, x2) => x1.m_seriesId.CompareTo(x2.m_seriesId));
    m_items = m_grid.CreateChildren<UIResearchItem>(Singleton<GameSaver>.Instance.Recoder.m_researchSys.m_researchDatas);

    //点击武器二级UI跳转到相应武器研发
    if (arg != null && arg.m_equipment != null) {
      float targetY = SelectItem(arg.m_equipment);
      // The tween is deferred to the show-finished callback, and targetY is captured when the
      // popout is shown.
      m_showFinishAc += () => {
        m_grid.transform.DOLocalMove(new Vector3(0, targetY), m_selectItemDuration);
      };
    }
  }

  /// <summary>
  /// Returns the first item whose equipment data exists and is usable. Returns null if there is
  /// none or the list is empty.
  /// </summary>
  public UIResearchItem GetItem() {
    if (m_items != null && m_items.Count > 0) {
      return m_items.Find(x => x != null && x.m_equipmentData != null && x.m_equipmentData.CanUse);
    }
    return null;
  }

  /// <summary>
  /// 使某一个武器列表按钮选中
  /// </summary>
  private float SelectItem(ObjBuildingEquipmentData equipmentData) {
    float itemRowHeight = m_grid.m_prefab.GetComponent<RectTransform>().sizeDelta.y;  //武器列表按钮高
    // Example: 10 rows of height 100 with spacing 10 gives 10*100 + 9*10 = 1090.
    float maxOffset = (m_items.Count * itemRowHeight + (m_items.Count - 1) * m_layoutGroup.spacing);
    float targetY = 0f;
    foreach (var item in m_items) {
      if (item.m_equipmentData.m_seriesId == equipmentData.m_seriesId) {
        item.Select(true);
        int index = item.transform.GetSiblingIndex();
        // Row 3 in that example gives 3*(100+10) = 330, which is below 1090 and so is not clamped.
        targetY = index * (itemRowHeight + m_layoutGroup.spacing);
        targetY = targetY > maxOffset ? maxOffset : targetY;
        break;
      }
    }
    // Stays 0 when no item matches the series, so the grid moves to the top.
    return targetY;
  }

}
