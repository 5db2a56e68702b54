/*
 * Popout screen exposing the order area's transform, icon image and animation player to other
 * code.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 界面弹出
/// </summary>
public class UIPopout : UIPrefab {

    //订单
    public RectTransform orderTrans;
    public Image m_orderIcon;
    public CustomAnimationPlayer m_orderAnimCtrl;

    public void RemoveAllChild() {
    }
}
