/*
 * A page with a fixed set of rows. FillPage fills the first rows from a list and hides the rest.
 * FillData adapts ScrollGridItem's list-of-pages call to FillPage.
 */
using System.Collections.Generic;

public class UILevelUsedTimePage : ScrollGridItem
{
    //提供外部访问
    public UILevelUsedTimeItem[] m_usedTimeItems;

    public override void FillData(System.Collections.IList datas, int index)
    {
        // Each entry in datas must be a List<CSLevelUseTimeItem>; anything else throws
        // InvalidCastException.
        var pageData = (List<csproto.CSLevelUseTimeItem>)datas[index];
        FillPage(pageData);
    }

    public void FillPage(List<csproto.CSLevelUseTimeItem> usedTimeItems)
    {
        for (int i = 0; i < m_usedTimeItems.Length; i++)
        {
            // With 5 rows and 2 items, rows 0 to 1 are filled and rows 2 to 4 hidden. Items beyond
            // the row count are ignored.
            if (usedTimeItems.Count > i)
            {
                m_usedTimeItems[i].FillData(usedTimeItems[i]);
            }
            else
            {
                m_usedTimeItems[i].gameObject.SetActive(false);
            }
        }
    }
}
