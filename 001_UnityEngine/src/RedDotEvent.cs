/*
 * Names the red-dot categories and pairs one of them with a show flag in a small data holder.
 */
using UnityEngine;

public enum RedDotEvent
{
    AutoAssemble,
    MysteriousFree
}

public class RedDot
{
    public bool show;
    public RedDotEvent type;

    public RedDot(bool inShow, RedDotEvent inType)
    {
        this.show = inShow;
        this.type = inType;
    }
}
