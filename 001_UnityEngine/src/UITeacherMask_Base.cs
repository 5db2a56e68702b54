/*
 * Common base type for the teaching mask screens, adding nothing to UIPrefab.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UITeacherMask_Base : UIPrefab {
}
