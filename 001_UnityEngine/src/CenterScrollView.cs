using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Center scroll view base on wanted level item's position.
/// Attach to a view root game object and pass child level items via .AddLevelItem() method.
/// You need to call this method again if you added/removed any level items as child.
/// </summary>
public class CenterScrollView : MonoBehaviour
{
    public UIScrollView m_scrollView;
    private float m_scrollViewLength;
    private Dictionary<int, UILevelItem> m_levelItems = new Dictionary<int, UILevelItem>();
	
    public void AddLevelItem(int levelID, UILevelItem levelItem)
    {
        if(!m_levelItems.ContainsKey(levelID))
        {
            m_levelItems.Add(levelID, levelItem);
        }
    }

    /// <summary>
    /// Moves the scroll content so the chosen level sits in view, clamped at both ends of the map.
    /// </summary>
    public void CenterScrollViewOnSelectedLevel(int levelID)
    {
        // Width is re-read on each call because the bounds change as items are added.
        m_scrollViewLength = m_scrollView.bounds.size.x;
        UILevelItem targetLevelItem = null;
        if(m_levelItems.TryGetValue(levelID, out targetLevelItem))
        {
            Vector3 newPosition = default(Vector3);

            // Items within 60 units of the left edge snap to the start, and those past half the
            // width minus 100 pin to the far end; between those, the content is shifted by minus
            // the item's x. For example, an item at x=400 in a 2000-wide view gives a position of
            // -400.
            if (targetLevelItem.transform.localPosition.x > 60 && targetLevelItem.transform.localPosition.x < m_scrollViewLength / 2 - 100)
            {
                newPosition = new Vector3(-targetLevelItem.transform.localPosition.x, 0, 0);
            }
            else if(targetLevelItem.transform.localPosition.x <= 60)
            {
                newPosition = Vector3.zero;
            }
            else
            {
                newPosition = new Vector3(-m_scrollViewLength / 2, 0, 0);
            }
            
            m_scrollView.transform.localPosition = newPosition;
        }
    }
}
