/*
 * Tints a MeshRenderer on Awake through a MaterialPropertyBlock, leaving the shared material
 * untouched. The colour is the hex string selected by m_color's integer value.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeMaterialColor : MonoBehaviour
{
    /// <summary>
    /// Indexed by (int)m_color, so entries must line up with EColor by position.
    /// </summary>
    public static List<string> m_colorStr = new List<string>
    {
        "#FFFFFF",
        "#C8B9B8"
    };

    public EColor m_color = EColor.white;

    private Color m_targetColor;

    private MeshRenderer m_renderer;

    private bool m_isBlockInit = false;

    private MaterialPropertyBlock m_block;

    private MaterialPropertyBlock Block
    {
        get
        {
            if (!this.m_isBlockInit)
            {
                this.m_isBlockInit = true;
                this.m_block = new MaterialPropertyBlock();
            }
            return this.m_block;
        }
    }

    private void Awake()
    {
        this.m_renderer = base.GetComponent<MeshRenderer>();
        if (this.m_renderer != null)
        {
            if (ColorUtility.TryParseHtmlString(ChangeMaterialColor.m_colorStr[(int)this.m_color], out this.m_targetColor))
            {
                ChangeMaterialColor.ChangeMatColor(this.m_renderer, this.m_targetColor);
            }
        }
    }

    /// <summary>
    /// Reads the renderer's current block and writes _Color only when it differs. An unchanged
    /// colour skips SetPropertyBlock, and other values in the block are kept.
    /// </summary>
    public static void ChangeMatColor(MeshRenderer render, Color c)
    {
        if (render != null)
        {
            MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
            render.GetPropertyBlock(materialPropertyBlock);
            Color color = materialPropertyBlock.GetColor("_Color");
            if (color != c)
            {
                materialPropertyBlock.SetColor("_Color", c);
                render.SetPropertyBlock(materialPropertyBlock);
            }
        }
    }
}
