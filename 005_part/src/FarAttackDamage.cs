/*
 * Delegate type receiving an int target id and a Vector3 target position.
 */
using UnityEngine;

public delegate void FarAttackDamage(int targetId, Vector3 targetPos);
