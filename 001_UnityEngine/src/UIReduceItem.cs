/*
 * Shows an item loss at a 3D cell position or at a 2D UI position. It fills the item display, then
 * destroys itself once its animation clip has had time to play.
 */
using UnityEngine;

/// <summary>
/// 减少道具
/// </summary>
public class UIReduceItem : UIFollow3DBase
{
    public UIItem m_reduceItem;
    public Animation m_anim;

    /// <summary>
    /// 设置数据的时候在左下角生成失去道具的动画
    /// </summary>
    public void SetData(CellPosition pos,ItemData item)
    {
        Set3DPosition(pos.m_localPosition);//位置
        SetData(item); //生成数据
    }

    public void Set2DData(RectTransform rectTransform, ItemData item)
    {
        //2d数据
        transform.position = rectTransform.position;
        SetData(item); //生成数据
    }

    void SetData(ItemData item)
    {
        if (m_reduceItem != null)
        {
            m_reduceItem.SetData(item);
        }
        if(m_anim != null)
        {
            //删除
            float time = m_anim[m_anim.clip.name].length;
            // The timer waits the full length of the animation clip, then destroys this
            // GameObject.
            new CommonTimer(time, null, false, () =>
            {
                GameObject.Destroy(this.gameObject);
            });
        }
    }
}
