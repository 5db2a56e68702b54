/*
 * Tab button whose label shows its list entry's string form.
 */
using System.Collections;

public class UIRoleRankTab : DaldanexTabItem
{

    public DaldanexLabel m_tabName;

    public override void FillData(IList datas, int index)
    {

        m_tabName.Text = datas[index].ToString();
    }


}
