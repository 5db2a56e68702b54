/*
 * Adds a prefab-driven item to a tile: Init looks up the behaviour data keyed by the tile's
 * original status and instantiates its prefab as a child, which subclasses then use as m_tileItem.
 * PlayTileEffect sets the status to Rest and ResetTile restores the original.
 */
using UnityEngine;

public class SpecialTileBehavior : TileBehavior
{
    protected Transform m_tileItem;

    protected TILE_BEHAVIOR_PREFAB_DATA m_tileBehaviorData;
    public TILE_BEHAVIOR_PREFAB_DATA TileBehaviorData
    {
        get { return m_tileBehaviorData; }
    }

    public int TileBehaviorID
    {
        get { return m_tileBehaviorData.ID; }
    }

    public override void Init(TileData tileData)
    {
        base.Init(tileData);

        m_tileBehaviorData = DICT_TILE_BEHAVIOR_PREFAB.Para[m_originStatus];

        if (null != m_tileBehaviorData)
        {
            CreateSpecialTileItem(m_tileBehaviorData.PREFAB);
        }
    }

    public virtual void ResetTile()
    {
        m_tileData.Status = m_originStatus;
    }

    public virtual void PlayTileEffect()
    {
        m_tileData.Status = (int)global::TileStatus.Rest;
    }

    protected void CreateSpecialTileItem(string prefabPath)
    {
        // With an empty path no item is created and m_tileItem stays unset.
        if (string.IsNullOrEmpty(prefabPath))
        {
            return;
        }

        GameObject prefabRes = ResLoader.Load<GameObject>(prefabPath);
        m_tileItem = Instantiate(prefabRes).transform;
        m_tileItem.parent = transform;
        m_tileItem.localPosition = Vector3.zero;
        // The local transform is reset so the item sits at the tile's origin, unrotated and at
        // unit scale.
        m_tileItem.localRotation = Quaternion.identity;
        m_tileItem.localScale = Vector3.one;

        m_tileItem.gameObject.name = m_originStatus.ToString();//改名用于之后生成实际物体时作参考
    }
}
