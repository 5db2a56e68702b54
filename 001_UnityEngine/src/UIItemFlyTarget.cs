/*
 * Marks a place in the UI that flying items head for, and reacts when one arrives. GetPosition
 * gives the target's world position. PlayAnim restarts the target's animation and plays a finish
 * effect chosen by target type.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIItemFlyTarget : MonoBehaviour
{
    public enum EUIItemFlyTargetType
    {
        None,
        Gold,
        Crystal,
        Bag,
        Briefc,
        Exp,
        People,
        Job,
    }

    public EUIItemFlyTargetType m_flyTargetType;
    public RectTransform m_targetTf;
    public Animation m_anim;

    /// <summary>
    /// Returns the world position of the target transform, or Vector3.zero when none is assigned.
    /// </summary>
    public Vector3 GetPosition()
    {
        if (m_targetTf != null)
        {
            return m_targetTf.position;
        }
        return Vector3.zero;
    }

    public void PlayAnim()
    {
        if (m_anim != null)
        {
            // Rewinding to 0 makes each arrival replay the clip from the beginning.
            m_anim[m_anim.clip.name].time = 0;
            m_anim.Play();
        }

        // Crystal gets the crystal effect and Gold and Exp get the gold one; every other type,
        // including None, People and Job, gets the other effect.
        var fxType = EFxType.Fx_Other_Finish;
        switch (m_flyTargetType)
        {
            case EUIItemFlyTargetType.Bag:
                fxType = EFxType.Fx_Other_Finish;
                break;
            case EUIItemFlyTargetType.Briefc:
                fxType = EFxType.Fx_Other_Finish;
                break;
            case EUIItemFlyTargetType.Crystal:
                fxType = EFxType.Fx_Crystal_Finish;
                break;
            case EUIItemFlyTargetType.Gold:
                fxType = EFxType.Fx_Gold_Finish;
                break;
            case EUIItemFlyTargetType.Exp:
                fxType = EFxType.Fx_Gold_Finish;
                break;
        }

        GameObject fxObject = UnitySingleton<ObjectManager>.Instance.InstantiateObject(fxType);
        ParticleSystem finishPs = fxObject.GetComponent<ParticleSystem>();
        if (finishPs != null)
        {
            // The effect is placed at the target's origin with unit scale and handed back to
            // ObjectManager after one particle duration.
            finishPs.transform.SetParent(m_targetTf);
            finishPs.transform.localPosition = Vector3.zero;
            finishPs.transform.localScale = Vector3.one;
            new CommonTimer(finishPs.main.duration, finish: () =>
            {
                UnitySingleton<ObjectManager>.Instance.ReleaseObject(finishPs.gameObject, 3, false, true);
            });
        }
    }
}
