/*
 * Builds one scroll item per entry of a data list and then centres the grid on the scroll view's
 * centre item. Each child is cloned from m_pointPrefab under m_grid, activated, and given the
 * whole list plus its own index. The item list is then handed to m_csv. The centre item is read
 * only after that call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DaldanexCirculatoryScrollView : VeldaDexBase
{
    public CirculatoryScrollView m_csv;
    public GameObject m_grid;
    public CirculatoryItem m_pointPrefab;

    public List<CirculatoryItem> m_circulatoryItems;

    public void CreateChildren<T>(IList data) where T: CirculatoryItem
    {
        m_circulatoryItems = new List<CirculatoryItem>();
        for (int i = 0; i < data.Count; i++)
        {
            GameObject itemObj = NGUITools.AddChild(m_grid, m_pointPrefab.gameObject);
            itemObj.gameObject.SetActive(true);
            CirculatoryItem item = itemObj.GetComponent<CirculatoryItem>();

            // 向剧情集Item填充数据
            item.SetData(data, i);
            m_circulatoryItems.Add(item);
        }
        // 已被填充的CScrollView 可根据已知数据量开始同步数据
        m_csv.SetInfo(m_circulatoryItems);

        // 使第一个Item居中
        var centerItem = m_csv.curCenterItem;
        Vector3 pos = m_grid.transform.localPosition;
        // This moves the grid left by the centre item's local x, so that item ends up at the
        // grid's origin. For example, an item at x = 200 in a grid at x = 0 moves the grid to x =
        // -200.
        m_grid.transform.localPosition = new Vector3(pos.x - centerItem.transform.localPosition.x, pos.y, pos.z);
    }
}
