// Stand-in for NGUI's widgets: UIWidget (a coloured rectangle of a size at a depth), UIWidgetContainer, and the
// sprite kinds UIBasicSprite, UISprite (a sprite of a UIAtlas), UITexture, with UIAtlas and UISpriteData. Nothing is
// drawn: there is no GPU here, so widgets keep their values and have no draw call.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : UIRect
{
    [HideInInspector][SerializeField] protected Color mColor = Color.white;
    [HideInInspector][SerializeField] protected int mWidth = 100;
    [HideInInspector][SerializeField] protected int mHeight = 100;
    [HideInInspector][SerializeField] protected int mDepth = 0;
    protected Material mMat;

    public Color color { get { return mColor; } set { mColor = value; } }
    public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public virtual int width { get { return mWidth; } set { mWidth = Mathf.Max(2, value); } }
    public virtual int height { get { return mHeight; } set { mHeight = Mathf.Max(2, value); } }
    public virtual Material material { get { return mMat; } set { mMat = value; } }
    public UIDrawCall drawCall { get { return null; } }

    public override Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    protected override void SetRect(float left, float bottom, float right, float top)
    {
        width = Mathf.FloorToInt(right - left + 0.5f);
        height = Mathf.FloorToInt(top - bottom + 0.5f);
        transform.localPosition = new Vector3((left + right) * 0.5f, (bottom + top) * 0.5f, transform.localPosition.z);
    }

    /// <summary>Sizes the widget to its content's pixel size (a sprite's size in its atlas, a texture's size).</summary>
    public virtual void MakePixelPerfect() { }
}

public class UIWidgetContainer : MonoBehaviour
{
}

public abstract class UIBasicSprite : UIWidget
{
    protected float mFillAmount = 1f;

    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
    UIAtlas mAtlas;
    string mSpriteName;

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

    /// <summary>The sprite of that name in the atlas; null without an atlas or such a sprite.</summary>
    public UISpriteData GetAtlasSprite()
    {
        return mAtlas != null && mSpriteName != null ? mAtlas.GetSprite(mSpriteName) : null;
    }

    public override void MakePixelPerfect()
    {
        UISpriteData sp = GetAtlasSprite();
        if (sp == null) return;
        width = sp.width;
        height = sp.height;
    }
}

public class UITexture : UIBasicSprite
{
    Texture mTexture;
    Shader mShader;

    public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
    public Shader shader { get { return mShader; } set { mShader = value; } }

    public override void MakePixelPerfect()
    {
        if (mTexture == null) return;
        width = mTexture.width;
        height = mTexture.height;
    }
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string name)
    {
        return spriteList.Find(s => s.name == name);
    }
}

public class UISpriteData
{
    public string name = "Sprite";
    public int width = 0;
    public int height = 0;
}
