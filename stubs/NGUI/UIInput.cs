// Stand-in for NGUI's value widgets: UIInput (a text field: value, character limit, onChange and
// onSubmit lists; a host types through UICamera.Type) and UIProgressBar / UISlider (a 0..1 value
// with its onChange list and foreground widget).
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum KeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    /// <summary>The input whose onChange or onSubmit list is running.</summary>
    public static UIInput current;

    /// <summary>The label that shows the text.</summary>
    [HideInInspector] public UILabel label;
    public KeyboardType keyboardType = KeyboardType.Default;
    /// <summary>Most characters kept; 0 for no limit.</summary>
    public int characterLimit;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] string mValue = "";

    /// <summary>The text typed; setting it cuts it to the limit and runs onChange when it changed.</summary>
    public string value
    {
        get { return mValue; }
        set
        {
            string v = value ?? "";
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            if (v == mValue) { UpdateLabel(); return; }
            mValue = v;
            UpdateLabel();
            ExecuteOnChange();
        }
    }

    /// <summary>Whether this input has the focus.</summary>
    public bool isSelected { get { return UICamera.selectedObject == gameObject; } }

    /// <summary>Shows the value on the label.</summary>
    public void UpdateLabel()
    {
        // An input with no label set shows its text on the label of its own object, if it has one.
        if (label == null && GetComponents<UILabel>().Length > 0) label = GetComponents<UILabel>()[0];
        if (label != null) label.text = mValue;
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
    /// <summary>The bar whose onChange list is running.</summary>
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    /// <summary>Below this value the foreground is hidden.</summary>
    public float showFGValue;

    [SerializeField] protected UIWidget mFG;
    [SerializeField] protected float mValue = 1f;

    public UIWidget foregroundWidget { get { return mFG; } set { mFG = value; } }

    /// <summary>The value from 0 to 1; setting it updates the foreground and runs onChange when it changed.</summary>
    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            ForceUpdate();
            if (current == null && onChange.Count > 0)
            {
                current = this;
                try { EventDelegate.Execute(onChange); }
                finally { current = null; }
            }
        }
    }

    /// <summary>Alpha of the bar's widgets: the foreground and the background widget on the bar itself.</summary>
    public float alpha
    {
        set
        {
            UIWidget bg = NGUITools.Find<UIWidget>(gameObject);
            if (mFG != null) mFG.alpha = value;
            if (bg != null) bg.alpha = value;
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
