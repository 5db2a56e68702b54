/*
 * Shows an area's unlock people count. SetData keeps the area and passes its UNLOCK_PEOPLE_COUNT
 * to SetCount, which can also be called directly to store and print any count.
 */
using UnityEngine;
using UnityEngine.UI;
using static GameSystem;

public class UIUnlockAreaTips : MonoBehaviour
{
    public Text m_countTx;
    public Button m_button;
    MAP_AREA_DATA m_mapAreaData;
    public int m_count;

    private void Start()
    {
    }

    public void SetData(MAP_AREA_DATA mapAreaData)
    {
        m_mapAreaData = mapAreaData;
        // Expects a non-null area, since its count is read at once.
        SetCount(m_mapAreaData.UNLOCK_PEOPLE_COUNT);
    }

    public void SetCount(int count)
    {
        m_count = count;
        TT2Helper.SetText(m_countTx, m_count);
    }
}
