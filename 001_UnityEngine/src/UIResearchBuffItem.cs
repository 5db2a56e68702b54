/*
 * A grid cell for one research buff row. It fills the description text and the next-level change
 * text from a UIResearchBuffItemData.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class UIResearchBuffItem : UIPrefab
{
    public Text m_descTx;
    public Text m_nextLevelTx;

    protected override void SetData_Inherit(IList datas, int index)
    {
        UIResearchBuffItemData data = datas[index] as UIResearchBuffItemData;
        TT2Helper.SetText(m_descTx,data.m_desc);
        TT2Helper.SetText(m_nextLevelTx, data.m_nextLevel);
    }
    
}
