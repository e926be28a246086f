// Stand-in for NGUI's UILabel and NGUIText: a text widget that keeps its text and style. Its
// printed size is worked out from the text (characters a line times the font size, lines times the
// line height), as no font is rendered here.
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }

    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] FontStyle mFontStyle = FontStyle.Normal;
    [SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
    [SerializeField] Effect mEffectStyle = Effect.None;
    [SerializeField] Color mEffectColor = Color.black;
    [SerializeField] Vector2 mEffectDistance = Vector2.one;
    [SerializeField] int mSpacingY;
    [SerializeField] bool mApplyGradient;
    [SerializeField] Color mGradientTop = Color.white;
    [SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { mFontSize = Mathf.Clamp(value, 0, 256); }
    }

    public FontStyle fontStyle { get { return mFontStyle; } set { mFontStyle = value; } }
    public NGUIText.Alignment alignment { get { return mAlignment; } set { mAlignment = value; } }
    public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; } }
    public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }
    public Vector2 effectDistance { get { return mEffectDistance; } set { mEffectDistance = value; } }
    public int spacingY { get { return mSpacingY; } set { mSpacingY = value; } }
    public bool applyGradient { get { return mApplyGradient; } set { mApplyGradient = value; } }
    public Color gradientTop { get { return mGradientTop; } set { mGradientTop = value; } }
    public Color gradientBottom { get { return mGradientBottom; } set { mGradientBottom = value; } }

    // The text as shown: NGUI color and style codes ([ff0000], [-], [b], [url=..]) taken out.
    string processedText
    {
        get { return NGUIText.StripSymbols(mText); }
    }

    /// <summary>Size of the printed text: the longest line times the font size, the lines times the line height.</summary>
    public Vector2 printedSize
    {
        get
        {
            string shown = processedText;
            if (shown.Length == 0) return Vector2.zero;
            string[] lines = shown.Split('\n');
            int longest = 0;
            foreach (string line in lines) longest = Mathf.Max(longest, line.Length);
            return new Vector2(longest * mFontSize, lines.Length * mFontSize + (lines.Length - 1) * mSpacingY);
        }
    }

    /// <summary>The [url=...] link under a point (world space) of this label: with no glyph layout here, the label's first link, or null.</summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        Match m = Regex.Match(mText ?? "", @"\[url=([^\]]*)\]");
        return m.Success ? m.Groups[1].Value : null;
    }
}

/// <summary>Stand-in for NGUI's text helper: alignment and the color/symbol codes of label text.</summary>
public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }

    static readonly Regex symbols = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisuBISU]|/?sub|/?sup|/?url(?:=[^\]]*)?|c|/c)\]");

    /// <summary>The text with NGUI's markup codes removed.</summary>
    public static string StripSymbols(string text)
    {
        return text == null ? null : symbols.Replace(text, "");
    }

    /// <summary>A color from six hex digits at an offset ("ff8800" gives orange).</summary>
    public static Color ParseColor24(string text, int offset = 0)
    {
        int r = (HexToDecimal(text[offset]) << 4) | HexToDecimal(text[offset + 1]);
        int g = (HexToDecimal(text[offset + 2]) << 4) | HexToDecimal(text[offset + 3]);
        int b = (HexToDecimal(text[offset + 4]) << 4) | HexToDecimal(text[offset + 5]);
        const float f = 1f / 255f;
        return new Color(f * r, f * g, f * b);
    }

    public static int HexToDecimal(char ch)
    {
        if (ch >= '0' && ch <= '9') return ch - '0';
        if (ch >= 'a' && ch <= 'f') return ch - 'a' + 10;
        if (ch >= 'A' && ch <= 'F') return ch - 'A' + 10;
        return 0xF;
    }
}
