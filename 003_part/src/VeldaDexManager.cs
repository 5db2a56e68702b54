/*
 * Singleton that dispatches on a DaldanexBaseUIType in CreateVeldaDexBase, with a case for each
 * named enum value and a logged default for any other value.
 */
using UnityEngine;
using System.Collections.Generic;

public class VeldaDexManager : Singleton<VeldaDexManager>
{
    /// <summary>
    /// Keyed by DaldanexBaseUIType, so it can hold at most one VeldaDexBase per type.
    /// </summary>
    private Dictionary<DaldanexBaseUIType, VeldaDexBase> m_baseUIs = new Dictionary<DaldanexBaseUIType, VeldaDexBase>();

    public void CreateVeldaDexBase(DaldanexBaseUIType type)
    {
        // There is one case for each of the eleven enum members, so only an integer cast outside
        // the enum, such as (DaldanexBaseUIType)42, reaches default.
        switch (type)
        {
            case DaldanexBaseUIType.DaldanexBG:
                {
                    break;
                }
            case DaldanexBaseUIType.DaldanexButton:
                {
                    break;

                }
            case DaldanexBaseUIType.DaldanexLabel:
                {
                    break;
                }
            case DaldanexBaseUIType.DaldanexMask:
                {
                    break;
                }
            case DaldanexBaseUIType.DaldanexScrollGrid:
                {
                    break;
                }
            case DaldanexBaseUIType.DaldanexScrollTable:
                {
                    break;
                }
            case DaldanexBaseUIType.DaldanexSlider:
                {
                    break;
                }
            case DaldanexBaseUIType.DaldanexSnapSprite:
                {
                    break;
                }
            case DaldanexBaseUIType.DaldanexTab:
                {
                    break;
                }
            case DaldanexBaseUIType.DaldanexUVSprite:
                {
                    break;
                }
            case DaldanexBaseUIType.DaldanexSimpleGrid:
                {
                    break;
                }
            default:
                {
                    Debugger.Log("[VeldaDex] CreateVeldaDexBase Type {0} invalid!", type);
                    break;
                }

        }
    }
}
