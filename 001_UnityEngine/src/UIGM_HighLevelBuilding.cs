/*
 * Lists every building id from TT2Helper.BuildingSeriesIds in a dropdown, each with its prefab
 * icon. Picking one stores that id in the static m_nextBuildingId, and the clear button resets it
 * to 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGM_HighLevelBuilding : MonoBehaviour
{
    public static int m_nextBuildingId;
    public Dropdown m_itemDd;
    public Button m_clearUp;

    private void Start() {
        m_clearUp.onClick.AddListener(() => {
            m_nextBuildingId = 0;
        });

        m_itemDd.options = new List<Dropdown.OptionData>();
        foreach (var kv in TT2Helper.BuildingSeriesIds) {
            foreach (int id in kv.Value) {
                TT2Helper.PrefabIcon icon = TT2Helper.GetPrefabIcon(id);
                Sprite sprite = TT2Helper.GetSprite(icon.m_iconName, icon.m_iconAtlas);
                m_itemDd.options.Add(new Dropdown.OptionData(id.ToString(), sprite));
            }
        }

        m_itemDd.onValueChanged.AddListener((x) => {
            // The id is parsed back from the option text, which was written with id.ToString().
            m_nextBuildingId = System.Convert.ToInt32(m_itemDd.options[x].text);
        });
    }
}
