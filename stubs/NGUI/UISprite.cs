// Stand-in for NGUI's sprite side: UIBasicSprite, UISprite, UISpriteData, UIAtlas, UIFont and
// UITexture. Sprites keep their atlas and sprite name; no art is in this repo, so a sprite with no
// atlas has a blank placeholder atlas, every atlas holds a blank sprite of every name asked, and a
// font is only a name with its replacement.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum Flip { Nothing, Horizontally, Vertically, Both }

    [SerializeField] protected Type mType = Type.Simple;
    [SerializeField] protected Flip mFlip = Flip.Nothing;
    [SerializeField] protected float mFillAmount = 1f;

    public Type type { get { return mType; } set { mType = value; } }
    public Flip flip { get { return mFlip; } set { mFlip = value; } }
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
    [HideInInspector] [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName = "";
    /// <summary>A rectangle (center, size) left out of the sprite, a see-through hole over what lies behind.</summary>
    public Vector2 mClipCenterPos;
    public Vector2 mClipCenterSize;

    /// <summary>The atlas; a sprite that has none (its prefab is not here) has the blank placeholder atlas.</summary>
    public UIAtlas atlas
    {
        get { return mAtlas != null ? mAtlas : UIAtlas.placeholder; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value ?? ""; }
    }

    /// <summary>The atlas entry of the current sprite name, or null when the atlas has no such sprite.</summary>
    public UISpriteData GetAtlasSprite()
    {
        return string.IsNullOrEmpty(mSpriteName) ? null : atlas.GetSprite(mSpriteName);
    }

    /// <summary>Sizes the widget to its sprite, as NGUI does for a simple or filled sprite.</summary>
    public override void MakePixelPerfect()
    {
        UISpriteData sp = GetAtlasSprite();
        if (sp != null && (mType == Type.Simple || mType == Type.Filled) && sp.width > 0 && sp.height > 0)
        {
            width = sp.width;
            height = sp.height;
        }
        base.MakePixelPerfect();
    }
}

/// <summary>One sprite of an atlas: its name and size.</summary>
[System.Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int width, height;
}

public class UIAtlas : MonoBehaviour
{
    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();
    [HideInInspector] [SerializeField] Material material;

    static UIAtlas sPlaceholder;

    /// <summary>The blank atlas that stands for an atlas that is not in this repo.</summary>
    public static UIAtlas placeholder
    {
        get
        {
            if (sPlaceholder == null)
            {
                GameObject go = new GameObject("UIAtlas (placeholder)");
                go.SetActive(false);
                DontDestroyOnLoad(go);
                sPlaceholder = go.AddComponent<UIAtlas>();
            }
            return sPlaceholder;
        }
    }

    /// <summary>The material the sprites draw with: a blank texture here.</summary>
    public Material spriteMaterial
    {
        get
        {
            if (material == null) material = new Material(Shader.Find("Unlit/Transparent Colored")) { mainTexture = new Texture2D(1, 1) };
            return material;
        }
    }

    /// <summary>The sprite of that name. No atlas art is in this repo, so every atlas is blank and
    /// answers a blank sprite for a name it does not hold yet.</summary>
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData sd in mSprites)
            if (sd.name == name) return sd;
        UISpriteData blank = new UISpriteData { name = name };
        mSprites.Add(blank);
        return blank;
    }

    /// <summary>Names of the sprites it holds, sorted.</summary>
    public List<string> GetListOfSprites()
    {
        List<string> list = new List<string>();
        foreach (UISpriteData sd in mSprites) list.Add(sd.name);
        list.Sort(System.StringComparer.Ordinal);
        return list;
    }
}

/// <summary>A bitmap font asset; labels only name it. A font may point to a replacement, as NGUI's reference fonts do.</summary>
public class UIFont : MonoBehaviour
{
    [HideInInspector] [SerializeField] UIFont mReplacement;

    /// <summary>The font that this one forwards to; a font never forwards to itself.</summary>
    public UIFont replacement
    {
        get { return mReplacement; }
        set
        {
            UIFont rep = value;
            if (rep != null && rep.replacement == this) rep.replacement = null;
            mReplacement = rep != this ? rep : null;
        }
    }
}

public class UITexture : UIBasicSprite
{
    [HideInInspector] [SerializeField] Texture mTexture;

    public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

    public override void MakePixelPerfect()
    {
        if (mTexture != null && (mType == Type.Simple || mType == Type.Filled))
        {
            width = mTexture.width;
            height = mTexture.height;
        }
        base.MakePixelPerfect();
    }
}
