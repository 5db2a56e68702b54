/*
 * Puts the given map area's name from DICT_MAP_AREA on its label; an unknown area ID leaves the
 * text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockAreaObj : MonoBehaviour 
{

    public Text m_tx;
    public Animation m_anim;

    public void SetData(int areaId)
    {
        MAP_AREA_DATA m;
        if (DICT_MAP_AREA.Para.TryGetValue(areaId, out m))
        {
            TT2Helper.SetText(m_tx, "解锁新土地:{0}", m.NAME);
        }
    }
}
