// Stand-in for NGUI's clickable parts: UIEventListener (delegates per event, reached by the
// messages UICamera sends), UIButtonColor and UIButton (state, sprites, the onClick list),
// UIToggle (value, groups, onChange), and the press effects UIButtonScale and UIButtonOffset,
// which tween in the engine's virtual time. UISoundVolume plays nothing.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only submit, click, press and drag reach a delegate here. NGUI's listener also has delegates for
/// hover, select, drop, key and other events, and those events reach no delegate in this stub.
/// </summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onSubmit;
    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;

    void OnSubmit() { if (onSubmit != null) onSubmit(gameObject); }
    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    /// <summary>The listener of an object, added when it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

/// <summary>Tints the target widget by state: normal, hover, pressed, disabled.</summary>
public class UIButtonColor : UIWidgetContainer
{
    public enum State { Normal, Hover, Pressed, Disabled }

    [HideInInspector] public GameObject tweenTarget;
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.grey;

    [System.NonSerialized] protected Color mStartingColor;
    [System.NonSerialized] protected State mState = State.Normal;
    [System.NonSerialized] protected bool mInitDone;
    [System.NonSerialized] protected UIWidget mWidget;

    public State state
    {
        get { return mState; }
        set { SetState(value, false); }
    }

    public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }

    protected virtual void Awake() { if (!mInitDone) OnInit(); }

    protected virtual void OnInit()
    {
        mInitDone = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        mWidget = NGUITools.Find<UIWidget>(tweenTarget);
        mStartingColor = mWidget != null ? mWidget.color : Color.white;
    }

    protected virtual void OnEnable()
    {
        if (!mInitDone) OnInit();
        if (isEnabled) SetState(UICamera.IsHighlighted(gameObject) ? State.Hover : State.Normal, true);
    }

    protected virtual void OnDisable()
    {
        if (mInitDone && tweenTarget != null) SetState(State.Normal, true);
    }

    protected virtual void OnHover(bool isOver)
    {
        if (isEnabled && tweenTarget != null) SetState(isOver ? State.Hover : State.Normal, false);
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (!isEnabled || tweenTarget == null) return;
        if (isPressed) SetState(State.Pressed, false);
        else SetState(UICamera.IsHighlighted(gameObject) ? State.Hover : State.Normal, false);
    }

    /// <summary>
    /// The instant flag is ignored here, so every state sets its colour at once. NGUI instead
    /// tweens the colour over the button's duration unless the change is instant.
    /// </summary>
    public virtual void SetState(State state, bool instant)
    {
        if (!mInitDone) OnInit();
        mState = state;
        switch (state)
        {
            case State.Hover: SetColor(hover); break;
            case State.Pressed: SetColor(pressed); break;
            case State.Disabled: SetColor(disabledColor); break;
            default: SetColor(mStartingColor); break;
        }
    }

    void SetColor(Color c)
    {
        if (mWidget != null) mWidget.color = c;
    }
}

public class UIButton : UIButtonColor
{
    /// <summary>The button whose onClick list is running.</summary>
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    [SerializeField] string mNormalSprite;
    [System.NonSerialized] UISprite mSprite;

    /// <summary>Enabled and its collider (if any) enabled; setting it turns the collider on or off.</summary>
    public override bool isEnabled
    {
        get { return enabled && NGUITools.IsColliderEnabled(gameObject); }
        set
        {
            if (isEnabled == value) return;
            Collider col = GetComponent<Collider>();
            Collider2D col2 = col == null ? NGUITools.Find<Collider2D>(gameObject) : null;
            if (col != null) col.enabled = value;
            else if (col2 != null) col2.enabled = value;
            else enabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    /// <summary>The sprite shown in the normal state; setting it shows it at once when the button is normal.</summary>
    public string normalSprite
    {
        get { if (!mInitDone) OnInit(); return mNormalSprite; }
        set
        {
            if (!mInitDone) OnInit();
            mNormalSprite = value;
            if (mState == State.Normal) SetSprite(value);
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        mSprite = mWidget as UISprite;
        if (mSprite != null && string.IsNullOrEmpty(mNormalSprite)) mNormalSprite = mSprite.spriteName;
    }

    protected override void OnEnable()
    {
        if (!mInitDone) OnInit();
        if (isEnabled) base.OnEnable();
        else SetState(State.Disabled, true);
    }

    public override void SetState(State state, bool instant)
    {
        base.SetState(state, instant);
        // Every state shows the normal sprite here. NGUI's UIButton instead switches to its hover,
        // pressed or disabled sprite when one is set.
        SetSprite(mNormalSprite);
    }

    void SetSprite(string sp)
    {
        if (mSprite != null && !string.IsNullOrEmpty(sp)) mSprite.spriteName = sp;
    }

    protected virtual void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            try { EventDelegate.Execute(onClick); }
            finally { current = null; }
        }
    }
}

public class UIToggle : UIWidgetContainer
{
    public static List<UIToggle> list = new List<UIToggle>();

    /// <summary>The toggle whose onChange list is running.</summary>
    public static UIToggle current;

    /// <summary>Toggles with the same non-zero group are radio buttons: turning one on turns the others off.</summary>
    public int group;
    [HideInInspector] public UIWidget activeSprite;
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [System.NonSerialized] bool mIsActive = true;
    [System.NonSerialized] bool mStarted;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (group == 0 || value) Set(value);
        }
    }

    public bool isColliderEnabled
    {
        // Only a 3D collider is looked at here, while NGUI's toggle also checks a 2D collider.
        get
        {
            Collider c = GetComponent<Collider>();
            return c == null || c.enabled;
        }
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void Start()
    {
        if (mStarted) return;
        mIsActive = !startsActive;
        mStarted = true;
        Set(startsActive);
    }

    void OnClick()
    {
        if (enabled && isColliderEnabled) value = !value;
    }

    void Set(bool state)
    {
        if (!mStarted)
        {
            mIsActive = state;
            startsActive = state;
            if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
            return;
        }
        if (mIsActive == state) return;
        if (group != 0 && state)
        {
            foreach (UIToggle other in list.ToArray())
                if (other != this && other.group == group) other.Set(false);
        }
        mIsActive = state;
        // The sprite's alpha changes at once here. NGUI instead fades it with a short alpha tween
        // when the toggle is active and the change is not instant.
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
        if (current == null)
        {
            UIToggle prev = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = prev; }
        }
    }
}

/// <summary>Scales the target when the object is hovered or pressed.</summary>
public class UIButtonScale : MonoBehaviour
{
    [HideInInspector] public Transform tweenTarget;
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    public float duration = 0.2f;

    [System.NonSerialized] Vector3 mScale;
    [System.NonSerialized] bool mStarted;

    void Start()
    {
        if (mStarted) return;
        mStarted = true;
        if (tweenTarget == null) tweenTarget = transform;
        mScale = tweenTarget.localScale;
    }

    void OnDisable()
    {
        if (mStarted && tweenTarget != null)
        {
            TweenScale tc = NGUITools.Find<TweenScale>(tweenTarget.gameObject);
            if (tc != null) { tc.value = mScale; tc.enabled = false; }
        }
    }

    void OnPress(bool isPressed)
    {
        if (!enabled) return;
        if (!mStarted) Start();
        TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed)
            : (UICamera.IsHighlighted(gameObject) ? Vector3.Scale(mScale, hover) : mScale)).method = UITweener.Method.EaseInOut;
    }

    void OnHover(bool isOver)
    {
        if (!enabled) return;
        if (!mStarted) Start();
        TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
    }
}

/// <summary>Moves the target when the object is hovered or pressed.</summary>
public class UIButtonOffset : MonoBehaviour
{
    [HideInInspector] public Transform tweenTarget;
    public Vector3 hover = Vector3.zero;
    public Vector3 pressed = new Vector3(2f, -2f);
    public float duration = 0.2f;

    [System.NonSerialized] Vector3 mPos;
    [System.NonSerialized] bool mStarted;

    void Start()
    {
        if (mStarted) return;
        mStarted = true;
        if (tweenTarget == null) tweenTarget = transform;
        mPos = tweenTarget.localPosition;
    }

    void OnPress(bool isPressed)
    {
        if (!enabled) return;
        if (!mStarted) Start();
        TweenPosition.Begin(tweenTarget.gameObject, duration, isPressed ? mPos + pressed
            : (UICamera.IsHighlighted(gameObject) ? mPos + hover : mPos)).method = UITweener.Method.EaseInOut;
    }

    void OnHover(bool isOver)
    {
        if (!enabled) return;
        if (!mStarted) Start();
        TweenPosition.Begin(tweenTarget.gameObject, duration, isOver ? mPos + hover : mPos).method = UITweener.Method.EaseInOut;
    }
}

/// <summary>The click sound of a button and its volume; no sound is played here.</summary>
public class UISoundVolume : MonoBehaviour
{
    public float volume = 1f;
}
