/*
 * Draws a guild flag by setting textures and colours on the material of a skinned mesh. On its
 * first call, Show fills four lists from guild base rows 23, 24, 25 and 46: fill colours, shapes,
 * badges and badge colours. Show then hands its indices to Change, which reads those lists. Change
 * must therefore not be called before Show has run once. Change loads a diffuse and a mask texture
 * named after the shape, and a badge texture. It also converts both hex colours to HSL before
 * passing them to the shader.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
//军团旗帜组件
public class GuildFlagComponent : MonoBehaviour
{
    public delegate void ReadIconCallBack(Texture2D tex);

    /// <summary>
    /// Set once the four lists are loaded, so later Show calls reuse them and do not read the
    /// database again.
    /// </summary>
    bool init = false;

    /// <summary>
    /// The four indices persist between calls, so an out-of-range request keeps the last valid
    /// choice.
    /// </summary>
    int colorSelect = 0;
    int shapeSelect = 0;
    int badgeSelect = 0;
    int badgeColorSelect = 0;

    List<string> mFlagShapes = new List<string>();
    List<string> mFlagBadge = new List<string>();
    List<string> mFlagColors = new List<string>();
    List<string> mFlagBadgeColors = new List<string>();

    public SkinnedMeshRenderer flagMeshRender;

    public Camera camera= null;

    public RenderTexture renderTexture = null;
    public GameObject flagMesh;

    public void Show(int color, int shape, int badge, int badgeColor)
    {
        // The lists are cleared before they are filled, so the split result is the only content of
        // each list.
        if (!init)
        {
            mFlagColors.Clear();
            SanGuo.DB.GuildBase baseValue = DBStore.instance.getGuildBase(23);
            CommonFunc.StringSplitListValue(baseValue.Value, mFlagColors);

            mFlagShapes.Clear();
            baseValue = DBStore.instance.getGuildBase(24);
            CommonFunc.StringSplitListValue(baseValue.Value, mFlagShapes);

            mFlagBadge.Clear();
            baseValue = DBStore.instance.getGuildBase(25);
            CommonFunc.StringSplitListValue(baseValue.Value, mFlagBadge);
            //badge color
            mFlagBadgeColors.Clear();
            baseValue = DBStore.instance.getGuildBase(46);
            CommonFunc.StringSplitListValue(baseValue.Value, mFlagBadgeColors);
            init = true;
        }
        Change(color, shape, badge, badgeColor);
    }

    public void Change(int color, int shape, int badge, int badgeColor)
    {
        // Only the upper bound is checked. An index equal to or above a list's count keeps the
        // earlier selection, for example colour 7 with five colours leaves colorSelect as it was.
        if (color < mFlagColors.Count)
        {
            colorSelect = color;
        }
        if (shape < mFlagShapes.Count)
        {
            shapeSelect = shape;
        }
        if (badge < mFlagBadge.Count)
        {
            badgeSelect = badge;
        }
        if (badgeColor < mFlagBadgeColors.Count)
        {
            badgeColorSelect = badgeColor;
        }

        flagMeshRender.gameObject.layer = LayerMask.NameToLayer("Player");
        Material mat = flagMeshRender.material;
        // A shape entry "X" loads "Textures/X_D" and "Textures/X_M". The badge entry is used as
        // the texture name without a suffix.
        string resPath_D = "Textures/" + mFlagShapes[shapeSelect] + "_D";
        string resPath_M = "Textures/" + mFlagShapes[shapeSelect] + "_M";
        string badgePath = "Textures/" + mFlagBadge[badgeSelect];
        // Each colour list entry is parsed as a 24-bit hex colour. The material receives the HSL
        // form, not the RGB form.
        Color colorMask = CommonFunc.RGB2HSL((Color32)NGUIText.ParseColor24(mFlagColors[colorSelect]));
        //badge color
        Color badgeColor_ = CommonFunc.RGB2HSL((Color32)NGUIText.ParseColor24(mFlagBadgeColors[badgeColorSelect]));
        Texture2D tex_D = Resources.Load(resPath_D, typeof(Texture2D)) as Texture2D;
        Texture2D tex_M = Resources.Load(resPath_M, typeof(Texture2D)) as Texture2D;
        Texture2D black = Resources.Load(badgePath, typeof(Texture2D)) as Texture2D;
        // Each texture is applied only if Resources.Load found it. A missing file leaves the
        // material's earlier texture in that slot.
        if (tex_D != null)
        {
            mat.mainTexture = tex_D;
            mat.SetTexture("_Diffuse", tex_D);
        }
        if (tex_M != null)
        {
            mat.mainTexture = tex_M;
            mat.SetTexture("_CoverTex", tex_M);
        }
        if (black != null)
        {
            // mainTexture is set in turn by the diffuse, the mask and the badge. The last one that
            // loaded is the one that stays.
            mat.mainTexture = black;
            mat.SetTexture("_BadgeTex", black);
        }
        mat.SetColor("_ChangeColor", colorMask);
        mat.SetColor("_ChangeBadgeColor", badgeColor_);
    }
}
