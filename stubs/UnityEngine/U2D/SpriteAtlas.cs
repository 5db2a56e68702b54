// Stand-in for Unity's SpriteAtlas (UnityEngine.U2D): a named set of sprites, found by sprite name.
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        readonly List<Sprite> m_sprites = new List<Sprite>();
        public int spriteCount { get { return m_sprites.Count; } }
        public bool isVariant { get { return false; } }
        public string tag { get { return name; } }
        /// <summary>A copy of the sprite of that name, as Unity returns; null if the atlas has none.</summary>
        public Sprite GetSprite(string name)
        {
            Sprite s = m_sprites.Find(x => x.name == name);
            return s == null ? null : Object.Instantiate(s);
        }
        public int GetSprites(Sprite[] sprites)
        {
            int n = System.Math.Min(sprites.Length, m_sprites.Count);
            for (int i = 0; i < n; i++) sprites[i] = Object.Instantiate(m_sprites[i]);
            return n;
        }
        public bool CanBindTo(Sprite sprite) { return m_sprites.Contains(sprite); }
    }
}
