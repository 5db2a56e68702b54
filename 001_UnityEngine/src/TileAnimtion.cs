/*
 * Empty virtual hooks for rest, hit, die and reset; subclasses override them.
 */
using UnityEngine;

public class TileAnimtion : MonoBehaviour {

    public virtual void PlayRest()
    { }

    public virtual void PlayHit()
    { }

    public virtual void PlayDie()
    {}

    public virtual void ResetAnimation()
    {}
}
