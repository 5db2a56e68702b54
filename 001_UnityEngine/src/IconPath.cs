/*
 * Maps atlas enum values to sprite atlas asset paths through a static lookup table, logging an
 * error for unmapped values, while icon names come straight from the enum member's name.
 */
using UnityEngine;
using System.Collections.Generic;
public static class IconPath
{
    public static string GetAtlas(EAtlasType atlas)
    {
		string icon = string.Empty;
		// TryGetValue sets icon to null on a miss, so callers get null rather than the initial
		// empty string.
		if (m_atlasPath.TryGetValue(atlas, out icon))
		{
			return icon;
		}
		else
		{
			Debugger.LogError("[dev]fx path is null:{0}", atlas);
			return icon;
		}
    }

    public static string GetIcon(EIconType icon)
    {
        // Enum.ToString gives the member's name, or its number when no member matches.
        return icon.ToString();
    }
    static Dictionary<EAtlasType, string> m_atlasPath = new Dictionary<EAtlasType, string>()
    {
        { EAtlasType.Item, "Assets/AssetBundle/Prefab/SpriteAtlas/Items.spriteatlas" },
        { EAtlasType.Buff, "Assets/AssetBundle/Prefab/SpriteAtlas/Buff.spriteatlas" },
        { EAtlasType.UICommon, "Assets/AssetBundle/Prefab/SpriteAtlas/UICommon.spriteatlas" },
        { EAtlasType.Function, "Assets/AssetBundle/Prefab/SpriteAtlas/Function.spriteatlas" },
		{ EAtlasType.Bussinessman, "Assets/AssetBundle/Prefab/SpriteAtlas/Bussinessman.spriteatlas" },
		{ EAtlasType.City, "Assets/AssetBundle/Prefab/SpriteAtlas/City.spriteatlas" },
		{ EAtlasType.Productions, "Assets/AssetBundle/Prefab/SpriteAtlas/Productions.spriteatlas" },
    };
}
