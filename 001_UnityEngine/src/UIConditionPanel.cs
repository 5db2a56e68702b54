/*
 * Creates one texture button for each condition on the map that has a tile-behaviour entry, using
 * that entry's icon. Shows or hides the selection panel by playing its tween forward or in
 * reverse.
 */
using UnityEngine;

public class UIConditionPanel : MonoBehaviour
{

    [SerializeField]
    private UITweener m_conditionSelectionPanelTweener;
    [SerializeField]
    private GameObject m_conditionButtonGrid;
    [SerializeField]
    private GameObject m_conditionButtonPrefab;

    public void Creator(BattleMapController mapController)
    {
        foreach (int cond in mapController.ConditionsOnMap)
        {
            int tempCond = cond;
            TILE_BEHAVIOR_PREFAB_DATA preBehavior;
            // Condition ids with no table entry get no button.
            if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(tempCond, out preBehavior))
            {
                string conditionTexture = preBehavior.ICON;
                CreateConditionButton(conditionTexture,tempCond.ToString());
            }
        }
    }

    private void CreateConditionButton(string textureName,string condition)
    {
        UITexture texture = Instantiate(m_conditionButtonPrefab).GetComponent<UITexture>();
        // The object name carries the condition id as text.
        texture.gameObject.name = condition;
        texture.mainTexture = Resources.Load<Texture>(textureName);
        // Clicking passes this button's texture to the drag-drop manager as the selected value.
        EventDelegate onClickEvent = new EventDelegate(() =>
        {
            UnitySingleton<DragDropManager>.Instance.SetSelectionButtonValue(texture);
        });
        texture.GetComponent<UIButton>().onClick.Add(onClickEvent);
        texture.transform.parent = m_conditionButtonGrid.transform;
        texture.transform.localScale = Vector3.one;
    }

    public void ShowPanel()
    {
        m_conditionSelectionPanelTweener.PlayForward();
    }

    public void HidePanel()
    {
        m_conditionSelectionPanelTweener.PlayReverse();
    }
}
