using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An image of the kit: the UGUI Image on its object, which callers load sprites into.
/// </summary>
[RequireComponent(typeof(Image))]
public class DaldanexImage : MonoBehaviour
{
    public Image m_image;

    void Awake()
    {
        if (m_image == null)
        {
            m_image = GetComponent<Image>();
        }
    }
}
