using UnityEngine;

/// <summary>
/// The animation player set on a popout in the inspector (UIPopout.m_orderAnimCtrl); no member is called.
/// </summary>
public class CustomAnimationPlayer : MonoBehaviour
{
}
