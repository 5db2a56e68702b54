/*
 * Holds a tile's data and main material colour: Init records the starting status and original
 * colour, then whitens the tile, and SetTileColor changes the colour later.
 */
using UnityEngine;

public class TileBehavior : MonoBehaviour {

    public TileData m_tileData;

    protected int m_originStatus;

    public int TileStatus
    {
        get { return m_tileData.Status; }
    }
    protected Renderer m_mainRenderer;
    protected Material m_material;
    protected Color m_originColor;

    public virtual void Init(TileData tileData)
    {
        m_tileData = tileData;
        m_originStatus = m_tileData.Status;

        m_mainRenderer = gameObject.GetComponentInChildren<Renderer>();
        // Without a child renderer m_material stays null, so SetTileColor does nothing for this
        // tile.
        if (null == m_mainRenderer)
        {
            return;
        }

        m_material = m_mainRenderer.material;

        // If the shader has no _Color, m_originColor keeps its default value.
        if (m_material.HasProperty("_Color"))
        {
            m_originColor = m_material.color;
        }

        SetTileColor(Color.white);
    }

    protected void SetTileColor(Color color)
    {
        if (null == m_material)
        {
            return;
        }

        if (m_material.HasProperty("_Color"))
        {
            m_material.color = color;
            Debugger.Log("[ahin] tile ({0}-{1}-{2} color = {3}", m_tileData.Row, m_tileData.Column, m_tileData.Level, m_material.color);
        }
    }
}
