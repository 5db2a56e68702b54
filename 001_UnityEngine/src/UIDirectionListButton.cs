/*
 * On click, passes this button's direction sprite object to DragDropManager through
 * SetSelectionButtonValue.
 */
using UnityEngine;

public class UIDirectionListButton : MonoBehaviour 
{
    public UISprite m_directionSprite;
    void Awake()
    {
        UIEventListener.Get(this.gameObject).onClick = OnClick_SelectDirection;
    }

    void OnClick_SelectDirection(GameObject go = null)
    {
        UnitySingleton<DragDropManager>.Instance.SetSelectionButtonValue(m_directionSprite.gameObject);
    }
}
