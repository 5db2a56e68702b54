/*
 * Builds the combination list with one CombinationItemData per permutation table entry, taking its
 * lock flag from the saved combination data. It then creates the item views and shows
 * unlocked/total as text and as the slider ratio. GetFirstItem returns the first non-null created
 * item, or null before any were built.
 */
using System.Collections.Generic;
using UnityEngine.UI;

public class Popout_Combination : PopoutBase
{
    public Slider m_slider;
    public Text m_combinationCount;

    public TT2Grid m_grid;
    private List<UICombinationItem> m_items;

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);

        List<CombinationItemData> datas = new List<CombinationItemData>();
        foreach (var item in DICT_PERMUTATION.Para)
        {
            ObjCombinationData data = Singleton<GameSaver>.Instance.Recoder.m_combination.GetData(item.Key);
            datas.Add(new CombinationItemData(item.Value) { m_isLock = data.m_lock });
        }
        m_items = m_grid.CreateChildren<UICombinationItem>(datas);
        int total = datas.Count;
        int finish = datas.FindAll(x => !x.m_isLock).Count;
        TT2Helper.SetText(m_combinationCount, "{0}/{1}", finish, total);
        // Float casts avoid integer division; e.g. 3 of 8 unlocked gives 0.375 instead of 0.
        m_slider.value = (float)finish / (float)total;
    }

    public UICombinationItem GetFirstItem()
    {
        if (m_items != null && m_items.Count > 0)
        {
            return m_items.Find(x => x != null);
        }
        return null;
    }
}
