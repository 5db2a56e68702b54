/*
 * Shows a building's icon and slides the item sideways by m_length local units over m_duration
 * seconds with a DOTween move; GoRight and GoLeft just call the matching Init method.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIInfoBaseItem : UIPrefab
{
    public Image m_icon;
    public float m_duration;
    public float m_length;

    public void SetData(int buildingId)
    {
        TT2Helper.LoadSprite(m_icon, TT2Helper.GetPrefabIcon(buildingId));
    }

    public void InitGoRight()
    {
        // The target is taken from the current position, so a call during a running move offsets
        // from wherever the item is at that moment.
        Vector3 targetPos = this.transform.localPosition;
        targetPos.x += m_length;
        this.transform.DOLocalMove(targetPos, m_duration);
    }

    public void InitGoLeft()
    {
        Vector3 targetPos = this.transform.localPosition;
        targetPos.x -= m_length;
        this.transform.DOLocalMove(targetPos, m_duration);
    }

    public void GoRight()
    {   
        InitGoRight();   
    }

    public void GoLeft()
    {
        InitGoLeft();
    }
}
