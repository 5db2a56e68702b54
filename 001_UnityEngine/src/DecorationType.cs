/*
 * Groups the decorations of one body part under this transform and lists them. The list is created
 * in Awake, so it exists only after Awake has run.
 */
using System.Collections.Generic;
using UnityEngine;

public class DecorationType : MonoBehaviour
{
    public List<Decoration> DecorationItems { get; private set; }

    public void Awake() 
    {
        DecorationItems = new List<Decoration>();
    }
    
    public void AddItem(Decoration decorationItem, GameObject prefab) 
    {
        decorationItem.transform.parent = transform;
        decorationItem.transform.localEulerAngles = prefab.transform.localEulerAngles;
        decorationItem.transform.localScale = prefab.transform.localScale;
        decorationItem.transform.localPosition = prefab.transform.localPosition;

        DecorationItems.Add(decorationItem);
    }
}
