/*
 * Fills a dropdown with every item in DICT_ITEMS by name and icon. Choosing an entry grants
 * 99999999 of each item whose NAME matches the chosen text, through GameSaver.AddItem.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGM_AddItem : MonoBehaviour
{
    public Dropdown m_itemDd;

    private void Start() {
        m_itemDd.options = new List<Dropdown.OptionData>();
        foreach (KeyValuePair<int, ITEMS_DATA> item in DICT_ITEMS.Para) {
            m_itemDd.options.Add(new Dropdown.OptionData(item.Value.NAME, TT2Helper.GetSprite(item.Value.ICON, item.Value.ATLAS)));
        }

        m_itemDd.onValueChanged.AddListener((x) => {
            foreach (KeyValuePair<int, ITEMS_DATA> kv in DICT_ITEMS.Para) {
                // Matching is by display name, so items that share a name are all granted.
                if (kv.Value.NAME.Equals(m_itemDd.options[x].text)) {
                    Singleton<GameSaver>.Instance.AddItem(kv.Key, 99999999, true);
                }
            }
        });
    }
}
