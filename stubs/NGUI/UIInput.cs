// Stand-in for NGUI's value widgets: UIInput (a text field: value, character limit, onChange and
// onSubmit lists; a host types through UICamera.Type) and UIProgressBar / UISlider (a 0..1 value
// with its onChange list and foreground widget).
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum KeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
    public enum InputType { Standard, AutoCorrect, Password }
    public enum Validation { None, Integer, Float, Alphanumeric, Username, Name }

    /// <summary>The input whose onChange or onSubmit list is running.</summary>
    public static UIInput current;

    /// <summary>The label that shows the text (the default text while empty).</summary>
    public UILabel label;
    public KeyboardType keyboardType = KeyboardType.Default;
    public InputType inputType = InputType.Standard;
    public Validation validation = Validation.None;
    /// <summary>Most characters kept; 0 for no limit.</summary>
    public int characterLimit;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] string mValue = "";
    [SerializeField] string mDefaultText = "";

    public string defaultText
    {
        get { return mDefaultText; }
        set { mDefaultText = value ?? ""; UpdateLabel(); }
    }

    /// <summary>The text typed; setting it cuts it to the limit and runs onChange when it changed.</summary>
    public string value
    {
        get { return mValue; }
        set
        {
            string v = Validate(value ?? "");
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            if (v == mValue) { UpdateLabel(); return; }
            mValue = v;
            UpdateLabel();
            ExecuteOnChange();
        }
    }

    public string text { get { return value; } set { this.value = value; } }

    /// <summary>Whether this input has the focus.</summary>
    public bool isSelected
    {
        get { return UICamera.selectedObject == gameObject; }
        set
        {
            if (!value) { if (isSelected) UICamera.selectedObject = null; }
            else UICamera.selectedObject = gameObject;
        }
    }

    string Validate(string text)
    {
        if (validation == Validation.None) return text;
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (char ch in text)
        {
            bool ok;
            switch (validation)
            {
                case Validation.Integer: ok = char.IsDigit(ch) || (ch == '-' && sb.Length == 0); break;
                case Validation.Float: ok = char.IsDigit(ch) || (ch == '-' && sb.Length == 0) || (ch == '.' && sb.ToString().IndexOf('.') < 0); break;
                case Validation.Alphanumeric: ok = char.IsLetterOrDigit(ch) && ch < 128; break;
                case Validation.Username: ok = (char.IsLetterOrDigit(ch) && ch < 128) || ch == '_'; break;
                default: ok = char.IsLetter(ch) || ch == ' ' || ch == '\''; break;
            }
            if (ok) sb.Append(validation == Validation.Username ? char.ToLowerInvariant(ch) : ch);
        }
        return sb.ToString();
    }

    /// <summary>Shows the value on the label, or the default text while the value is empty.</summary>
    public void UpdateLabel()
    {
        if (label == null) return;
        string shown = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
        if (inputType == InputType.Password && !string.IsNullOrEmpty(mValue)) shown = new string('*', mValue.Length);
        label.text = shown;
    }

    /// <summary>Runs the onSubmit list with this input as current (what Enter does).</summary>
    public void Submit()
    {
        if (!gameObject.activeInHierarchy) return;
        UIInput prev = current;
        current = this;
        try { EventDelegate.Execute(onSubmit); }
        finally { current = prev; }
    }

    void ExecuteOnChange()
    {
        if (current != null || onChange.Count == 0) return;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = null; }
    }
}

public class UIProgressBar : UIWidgetContainer
{
    public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

    /// <summary>The bar whose onChange list is running.</summary>
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    [HideInInspector] public Transform thumb;
    /// <summary>Values it snaps to (0 or 1 for any value).</summary>
    public int numberOfSteps;
    /// <summary>Below this value the foreground is hidden.</summary>
    public float showFGValue;

    [SerializeField] protected UIWidget mFG;
    [HideInInspector] [SerializeField] protected UIWidget mBG;
    [SerializeField] protected float mValue = 1f;
    [SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;

    public UIWidget foregroundWidget { get { return mFG; } set { mFG = value; } }
    public UIWidget backgroundWidget { get { return mBG; } set { mBG = value; } }
    public FillDirection fillDirection { get { return mFill; } set { mFill = value; } }

    /// <summary>The value from 0 to 1; setting it updates the foreground and runs onChange when it changed.</summary>
    public float value
    {
        get
        {
            if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
            return mValue;
        }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            float before = this.value;
            mValue = v;
            ForceUpdate();
            if (before != this.value && current == null && onChange.Count > 0)
            {
                current = this;
                try { EventDelegate.Execute(onChange); }
                finally { current = null; }
            }
        }
    }

    /// <summary>Alpha of the bar's widgets.</summary>
    public float alpha
    {
        get
        {
            if (mFG != null) return mFG.alpha;
            if (mBG != null) return mBG.alpha;
            return 1f;
        }
        set
        {
            if (mFG != null) mFG.alpha = value;
            if (mBG != null) mBG.alpha = value;
        }
    }

    void Start() { ForceUpdate(); }

    /// <summary>Shows the value on the foreground: a filled sprite's fill amount.</summary>
    public void ForceUpdate()
    {
        if (mFG == null) return;
        UIBasicSprite sprite = mFG as UIBasicSprite;
        if (sprite != null && sprite.type == UIBasicSprite.Type.Filled) sprite.fillAmount = value;
        mFG.enabled = value >= showFGValue;
    }
}

public class UISlider : UIProgressBar { }
