/*
 * A palette button for one code action with a limited stock. Initilize shows the count and hooks
 * up a press tint. A drag, when stock remains and the drag-drop manager allows it, spawns a
 * UICountableDragItem beside the button and takes one from the count. It then updates each tracked
 * collect-type star condition and starts the item's drag. UpdateActionCount keeps the dark mask,
 * the collider and the bound CodeActionItem in step with the count.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
[RequireComponent(typeof(BoxCollider))]
public class UIDragDropButton : MonoBehaviour
{
    public UICountableDragItem m_dragableItem;

    private CodeActionItem m_codeActionItem;
    public CodeActionItem CodeActionItem
    {
        get { return m_codeActionItem; }
        set { m_codeActionItem = value; }
    }

    [SerializeField]
    private DaldanexLabel m_countLabel;
    [SerializeField]
    private GameObject m_darkMask;

    UISprite m_sprite;

    private int m_count;
    // 触碰目标引用
    private BattleController m_battleController;

    public void Initilize()
    {
        if (m_countLabel != null)
        {
            m_countLabel.Text = m_count.ToString();
            // Counts above 99 hide the label entirely.
            m_countLabel.gameObject.SetActive(m_count <= 99);
        }

        m_sprite = GetComponent<UISprite>();

        // Pressing tints the sprite grey and releasing restores white.
        UIEventListener.Get(gameObject).onPress = OnPress_TweenColor;
    }

    void OnPress_TweenColor(GameObject go, bool state)
    {
        if (state)
            m_sprite.color = new Color(0.8f, 0.8f, 0.8f);
        else
            m_sprite.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
    }

    void OnDragStart()
    {
        if (m_count > 0 && UnitySingleton<DragDropManager>.Instance.m_canDrag)
        {
            // 创建拖动物
            var dragableItem = NGUITools.AddChild(transform.parent.gameObject, m_dragableItem.gameObject) as GameObject;
            var uiItem = dragableItem.GetComponent<UICountableDragItem>();
            uiItem.m_relativeButton = this;
            Vector3 pos = transform.localPosition;
            pos.x = pos.x + uiItem.m_outLineBox.width / 3f;
            uiItem.transform.localPosition = pos;
            uiItem.transform.localRotation = transform.localRotation;
            uiItem.transform.localScale = transform.localScale;

            // The count drops before the label refresh, so the shown value already excludes the
            // dragged item.
            UpdateActionCount(-1);
            ChangeCountText();

            // Found once by a scene search and cached for later drags.
            if (m_battleController == null)
            {
                m_battleController = FindObjectOfType<BattleController>();
            }
            // Every collect-type success condition tracked by the battle controller is updated by
            // one; the last match is stored on the dragged item.
            foreach (SUCCESS_CONDITIONS_DATA starPara in DICT_SUCCESS_CONDITIONS.Para.Values)
            {
                if (starPara.TYPE == (int)SuccessConditionType.CollectBKND)
                {
                    GetCollectableData obj = null;
                    if (m_battleController.m_curGetStarDatas.TryGetValue(starPara.ID, out obj))
                    {
                        obj.UpdateCount(1, true, true);
                        uiItem.m_actionCountData = obj;
                    }
                }
            }
            uiItem.StartDrag();
        }
    }

    //动作数量明确为0时，Button灰色
    public void UpdateActionCount(int i)
    {
        // A negative i spends stock and a positive one returns it. At exactly 0 the mask shows and
        // the collider is turned off, so the button stops taking input.
        m_count += i;
        bool isZero = (m_count == 0);
        m_darkMask.SetActive(isZero);
        GetComponent<BoxCollider>().enabled = !isZero;
        m_codeActionItem.UpdateCount(m_count);
    }

    public void ChangeCountText()
    {
        //更新数量显示
        m_countLabel.Text = m_count.ToString();
       m_darkMask.SetActive(m_count == 0);
    }
    /// <summary>
    /// 拖拽结束
    /// </summary>
    public void OnDragEnd()
    {
        // Restores the normal white colour.
        OnPress_TweenColor(null, false);
    }
}
