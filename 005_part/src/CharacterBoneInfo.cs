/*
 * Looks up two named child transforms under the character's root once, at construction: a
 * bottom-centre point and the mouth point that ranged projectiles start from.
 */
using UnityEngine;

public class CharacterBoneInfo
{
    private Transform m_ownerTf;

    public Transform m_bottomCenter;
    public Transform m_mouthTf;

    public CharacterBoneInfo(Transform tf)
    {
        m_ownerTf = tf;

        InitTransform();
    }

    private void InitTransform()
    {
        // 角色底部中心
        m_bottomCenter = TransformHelper.FindChildWithName(m_ownerTf, "TF Toe2Nub");

        m_mouthTf = TransformHelper.FindChildWithName(m_ownerTf, "Node_Mouth");
    }
}
