/*
 * Shows up to m_types.Length unlocked combinations that include the building series selected in
 * the diamond shop, plus a detail view for the one clicked. UIBuildingTypeCombination listens for
 * the series selection event, collects the matching unlocked PERMUTATION_DATA entries in table
 * order and fills one UIBuildingTypeConbinationType slot per entry. A slot click calls back
 * OnShowCombination, which shows the detail item together with m_combinationBtn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIBuildingTypeConbinationType : UIPrefab
{
    public Image m_icon;
    public Material m_grayMaterial;

    public System.Action<PERMUTATION_DATA> m_onSelect;

    private PERMUTATION_DATA m_permutationData;

    /// <summary>
    /// Starts locked. When the save data has no record for the entry, SetData keeps whatever state
    /// the slot last had.
    /// </summary>
    private bool m_isLocking = true;
    public bool IsLocking { get { return m_isLocking; } }

    protected override void SetData_Inherit(IList datas, int index)
    {
        SetData((PERMUTATION_DATA)datas[index]);
    }

    public void SetData(PERMUTATION_DATA data)
    {
        m_permutationData = data;
        if (m_permutationData != null)
        {
            TT2Helper.LoadSprite(m_icon, m_permutationData.ICON, m_permutationData.ATLAS);

            ObjCombinationData objData = Singleton<GameSaver>.Instance.Recoder.m_combination.GetData(m_permutationData.ID);

            if (objData != null)
            {
                m_isLocking = objData.m_lock;
            }

            // Locked slots are grayed and stop receiving raycasts, so they cannot be clicked.
            m_icon.material = m_isLocking ? m_grayMaterial : null;
            m_icon.raycastTarget = !m_isLocking;
        }
    }

    protected override void OnPointerClick_Inherit(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (m_onSelect != null)
            m_onSelect(m_permutationData);
    }

    /// <summary>
    /// Clears the entry and the callback, so a hidden slot holds no stale selection handler.
    /// </summary>
    public void Reset()
    {
        m_permutationData = null;
        m_onSelect = null;
    }
}

public class UIBuildingTypeCombination : MonoBehaviour
{
    public UICombinationItem m_conbinationItem;
    public UIBuildingTypeConbinationType[] m_types;

    public Button m_combinationBtn;

    public Image m_locking;

    void Awake()
    {
        // Registered in Awake and detached in OnDestroy, so the listener lasts as long as the
        // component.
        GameSystem.EventMgr.AddListener((int)GameEventType.SelectBuildingTypeInDiamondBuildingUI, OnSelectBuildingType);
    }

    void Start()
    {
        m_combinationBtn.onClick.AddListener(() =>
        {
            // The button hides only itself. The detail item stays visible until the next series
            // selection hides it.
            TT2Helper.SetGameObjectActive(m_combinationBtn.gameObject, false);
        });
    }

    void OnDestroy()
    {
        GameSystem.EventMgr.DetachListener((int)GameEventType.SelectBuildingTypeInDiamondBuildingUI, OnSelectBuildingType);
    }

    bool OnSelectBuildingType(IEvent evt)
    {
        int buildingTypeId = (int)evt.GetParam1();

        List<PERMUTATION_DATA> combiantionDatas = new List<PERMUTATION_DATA>();

        foreach (var combiantionData in DICT_PERMUTATION.Para.Values)
        {
            ObjCombinationData objData = Singleton<GameSaver>.Instance.Recoder.m_combination.GetData(combiantionData.ID);
            // Only combinations whose save record is unlocked are collected, so every slot filled
            // below shows in colour and takes clicks.
            if (objData != null && !objData.m_lock)
            {
                foreach (var seriesId in combiantionData.BUILDING_SERIES_ID)
                {
                    if (seriesId == buildingTypeId)
                    {
                        combiantionDatas.Add(combiantionData);
                    }
                }

            }
        }

        if (combiantionDatas.Count > 0)
        {
            TT2Helper.SetGameObjectActive(m_combinationBtn.gameObject, false);

            TT2Helper.SetGameObjectActive(m_locking.gameObject, false);
            m_combinationBtn.interactable = true;

            // When there are matches, the lock overlay follows the series' own unlock state. When
            // there are none, the overlay is always shown.
            TT2Helper.SetGameObjectActive(m_locking.gameObject, !TT2Helper.GetSeriesIdIsUnlock(buildingTypeId));

            // Slots beyond the number of matches are reset and hidden, and matches beyond
            // m_types.Length are not shown.
            for (int i = 0; i < m_types.Length; ++i)
            {
                if (combiantionDatas.Count > i)
                {
                    TT2Helper.SetGameObjectActive(m_types[i].gameObject, true);
                    m_types[i].SetData(combiantionDatas[i]);
                    m_types[i].m_onSelect = OnShowCombination;
                }
                else
                {
                    m_types[i].Reset();
                    TT2Helper.SetGameObjectActive(m_types[i].gameObject, false);
                }
            }
        }
        else
        {
            for (int i = 0; i < m_types.Length; ++i)
                TT2Helper.SetGameObjectActive(m_types[i].gameObject, false);

            TT2Helper.SetGameObjectActive(m_combinationBtn.gameObject, false);

            m_combinationBtn.interactable = false;

            TT2Helper.SetGameObjectActive(m_locking.gameObject, true);
        }

        TT2Helper.SetGameObjectActive(m_conbinationItem.gameObject, false);

        return false;
    }

    private void OnShowCombination(PERMUTATION_DATA combinationData)
    {
        TT2Helper.SetGameObjectActive(m_combinationBtn.gameObject, true);

        TT2Helper.SetGameObjectActive(m_conbinationItem.gameObject, true);

        ObjCombinationData objData = Singleton<GameSaver>.Instance.Recoder.m_combination.GetData(combinationData.ID);

        CombinationItemData itemData = new CombinationItemData(combinationData)
        {
            m_isLock = objData.m_lock,
        };

        // Slots are filled only with entries that have a save record, so objData is present when a
        // slot calls this.
        m_conbinationItem.SetData(itemData);
    }
}
