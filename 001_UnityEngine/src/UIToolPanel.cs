/*
 * Creates one texture button for each tool key on the map that has a tile-behaviour entry, and
 * parents it to the tool grid. Once all buttons are added, the grid is asked to reposition. Show
 * and hide play the selection tween forward or in reverse.
 */
using UnityEngine;

public class UIToolPanel : MonoBehaviour
{
    [SerializeField]
    private UITweener m_toolSelectionPanelTweener;
    [SerializeField]
    private UIGrid m_toolButtonGrid;
    [SerializeField]
    private GameObject m_toolButtonPrefab;

    public void Creator(BattleMapController mapController)
    {
        foreach (var entry in mapController.ToolsOnMap)
        {
            var tool = entry.Key;
            CreateToolButton(tool);
        }
        // Set after the loop so the grid lays out all the new buttons together.
        m_toolButtonGrid.repositionNow = true;
    }

    private void CreateToolButton(int tool)
    {
        TILE_BEHAVIOR_PREFAB_DATA preBehavior;
        // Tool ids with no table entry get no button.
        if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(tool, out preBehavior))
        {
            string conditionTexture = preBehavior.ICON;
            UITexture texture = Instantiate(m_toolButtonPrefab).GetComponent<UITexture>();
            texture.gameObject.name = tool.ToString();
            texture.mainTexture = Resources.Load<Texture>(conditionTexture);
            // Clicking passes this texture to the drag-drop manager as the selected value; the
            // object name holds the tool id.
            EventDelegate onClickEvent = new EventDelegate(() =>
            {
                UnitySingleton<DragDropManager>.Instance.SetSelectionButtonValue(texture);
            });
            texture.GetComponent<UIButton>().onClick.Add(onClickEvent);

            texture.transform.parent = m_toolButtonGrid.transform;
            texture.transform.localScale = Vector3.one;
        }
    }

    public void ShowPanel()
    {
        m_toolSelectionPanelTweener.PlayForward();
    }

    public void HidePanel()
    {
        m_toolSelectionPanelTweener.PlayReverse();
    }
}
