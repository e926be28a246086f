// Stand-in for NGUI's UICamera: the event side of the UI. With no screen or raycast here, a host
// names the object that is touched: Click, Drag, DragTo and Type send the events that NGUI's
// camera sends for a touch on that object (OnPress, OnSelect, OnClick, OnDragStart, OnDrag,
// OnDragEnd, OnDrop, OnSubmit) as messages to the object's behaviours, so UIEventListener
// delegates, the EventDelegate lists of UIButton / UIToggle / UIInput and the game's own OnClick
// methods all run. ScreenText prints the active UI: each object with its label text, sprite name
// and input value.
using System.Text;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum ControlScheme { Mouse, Touch, Controller }

    /// <summary>State of one touch (or the mouse) while its events are sent.</summary>
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public GameObject last;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
        public bool dragStarted;
    }

    /// <summary>The touch whose events are being sent, or null between events.</summary>
    public static MouseOrTouch currentTouch;

    /// <summary>Id of the touch being sent: 0 is the first finger, -1 the left mouse button.</summary>
    public static int currentTouchID = -100;

    public static ControlScheme currentScheme = ControlScheme.Touch;

    /// <summary>The object under the touch while it is down (or the mouse, hovering).</summary>
    public static GameObject hoveredObject;

    public static RaycastHit lastHit;

    static GameObject mSelected;

    /// <summary>The object that has the focus (a selected input); setting it sends OnSelect to the old and the new one.</summary>
    public static GameObject selectedObject
    {
        get { return mSelected; }
        set
        {
            if (mSelected == value) return;
            GameObject old = mSelected;
            mSelected = null;
            if (old != null) Notify(old, "OnSelect", false);
            mSelected = value;
            if (value != null) Notify(value, "OnSelect", true);
        }
    }

    /// <summary>Whether the object shows as hovered: only a mouse hovers; a finger that is lifted highlights nothing.</summary>
    public static bool IsHighlighted(GameObject go)
    {
        if (go == null) return false;
        if (currentScheme == ControlScheme.Mouse) return hoveredObject == go;
        if (currentScheme == ControlScheme.Controller) return mSelected == go;
        return false;
    }

    /// <summary>Sends an event to an active object's behaviours.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    // ---- the host's input ----

    /// <summary>Whether a touch reaches the object: it is active and its collider, if it has one, is on.</summary>
    public static bool IsTouchable(GameObject go)
    {
        return go != null && go.activeInHierarchy && NGUITools.IsColliderEnabled(go);
    }

    /// <summary>Taps the object with one finger: OnPress(true), OnSelect, OnPress(false), OnClick. False when it cannot be touched.
    /// A scene object (under no UI root or widget) is tapped through the engine's input instead: the
    /// game's own ray from its camera finds it (EngineHost.Tap).</summary>
    public static bool Click(GameObject go)
    {
        // A button of a missing prefab that its window's collider scan could not see: the click
        // reaches the handler that the scan hooked, as the prefab's button would have held it.
        GameObject owner = EngineHost.ScannedButtonOwner(go);
        if (owner != null && go.activeInHierarchy && go.GetComponents<UIEventListener>().Length == 0)
        {
            UIEventListener[] hooked = owner.GetComponents<UIEventListener>();
            if (hooked.Length > 0 && hooked[0].onClick != null)
            {
                hooked[0].onClick(go);
                return true;
            }
        }
        if (go != null && go.activeInHierarchy && !IsUI(go))
        {
            EngineHost.Tap(go);
            return true;
        }
        if (!IsTouchable(go)) return false;
        Press(go);
        if (currentTouch.pressed != null) Release(false, null);
        return true;
    }

    // Whether the object is part of the UI: it or a parent holds a UI root or a widget or panel.
    static bool IsUI(GameObject go)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
            if (t.gameObject.GetComponents<UIRoot>().Length > 0 || t.gameObject.GetComponents<UIRect>().Length > 0) return true;
        return false;
    }

    /// <summary>Drags from the object by a screen delta in pixels (a scroll view follows) and lifts the finger.</summary>
    public static bool Drag(GameObject go, Vector2 delta)
    {
        if (!IsTouchable(go)) return false;
        Press(go);
        Move(delta, go);
        Release(true, go);
        return true;
    }

    /// <summary>Drags the object onto another one and drops it there (OnDragEnd, OnPress(false), OnDrop on the target).</summary>
    public static bool DragTo(GameObject go, GameObject target)
    {
        if (!IsTouchable(go)) return false;
        Press(go);
        Move(ScreenDelta(go, target), target);
        Release(true, target);
        return true;
    }

    /// <summary>Taps an input field, types the text into it and submits it (Enter). False when the object has no input field.</summary>
    public static bool Type(GameObject go, string text)
    {
        if (!IsTouchable(go)) return false;
        UIInput input = go.GetComponent<UIInput>();
        if (input == null) return false;
        Click(go);
        selectedObject = go;
        input.value = text;
        input.Submit();
        Notify(go, "OnSubmit", null);
        selectedObject = null;
        return true;
    }

    static void Press(GameObject go)
    {
        currentScheme = ControlScheme.Touch;
        currentTouchID = 0;
        currentTouch = new MouseOrTouch { last = go, current = go, pressed = go, dragged = go };
        hoveredObject = go;
        Notify(go, "OnPress", true);
        if (currentTouch.pressed != null && mSelected != go) selectedObject = go;
    }

    static void Move(Vector2 delta, GameObject over)
    {
        MouseOrTouch touch = currentTouch;
        touch.pos += delta;
        touch.delta = delta;
        touch.totalDelta += delta;
        if (!touch.dragStarted)
        {
            touch.dragStarted = true;
            Notify(touch.dragged, "OnDragStart", null);
            currentTouch = touch;
        }
        Notify(touch.dragged, "OnDrag", delta);
        currentTouch = touch;
        if (over != touch.current)
        {
            if (touch.current != null) Notify(touch.current, "OnDragOut", touch.dragged);
            touch.last = touch.current;
            touch.current = over;
            hoveredObject = over;
            if (over != null) Notify(over, "OnDragOver", touch.dragged);
        }
    }

    static void Release(bool dragged, GameObject over)
    {
        MouseOrTouch touch = currentTouch;
        if (dragged && touch.dragStarted)
        {
            if (touch.current != null) Notify(touch.current, "OnDragOut", touch.dragged);
            Notify(touch.dragged, "OnDragEnd", null);
        }
        currentTouch = touch;
        if (!dragged) hoveredObject = null;
        Notify(touch.pressed, "OnPress", false);
        currentTouch = touch;
        if (!dragged) Notify(touch.pressed, "OnClick", null);
        else if (over != null && over != touch.dragged) Notify(over, "OnDrop", touch.dragged);
        hoveredObject = null;
        currentTouch = null;
        currentTouchID = -100;
    }

    // The screen distance in pixels between two UI objects.
    static Vector2 ScreenDelta(GameObject from, GameObject to)
    {
        if (to == null) return Vector2.zero;
        UIRoot root = NGUITools.FindInParents<UIRoot>(from);
        Transform space = root != null ? root.transform : null;
        Vector3 a = space != null ? space.InverseTransformPoint(from.transform.position) : from.transform.position;
        Vector3 b = space != null ? space.InverseTransformPoint(to.transform.position) : to.transform.position;
        float adjust = root != null ? root.pixelSizeAdjustment : 1f;
        return new Vector2(b.x - a.x, b.y - a.y) / adjust;
    }

    // ---- the host's view of the screen ----

    /// <summary>
    /// The active UI as text, one object a line, indented by depth: its name, then [label "text"],
    /// [sprite name], [texture name], [input "value"], [toggle on/off], [slider value] and
    /// [disabled] for a button that is off. Every active root holding a widget or panel is shown.
    /// </summary>
    public static string ScreenText()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject root in EngineHost.Roots)
        {
            if (!root.activeInHierarchy || root.GetComponentsInChildren<UIRect>().Length == 0) continue;
            Describe(root.transform, 0, sb);
        }
        return sb.ToString();
    }

    static void Describe(Transform t, int depth, StringBuilder sb)
    {
        GameObject go = t.gameObject;
        if (!go.activeSelf) return;
        sb.Append(' ', depth * 2).Append(go.name);
        foreach (Component c in go.GetComponents<Component>())
        {
            Behaviour b = c as Behaviour;
            if (b != null && !b.enabled) continue;
            if (c is UILabel) sb.Append(" [label \"").Append(((UILabel)c).text.Replace("\n", "\\n")).Append("\"]");
            else if (c is UISprite) sb.Append(" [sprite ").Append(((UISprite)c).spriteName).Append(']');
            else if (c is UITexture && ((UITexture)c).mainTexture != null) sb.Append(" [texture ").Append(((UITexture)c).mainTexture.name).Append(']');
            else if (c is UIInput) sb.Append(" [input \"").Append(((UIInput)c).value).Append("\"]");
            else if (c is UIToggle) sb.Append(((UIToggle)c).value ? " [toggle on]" : " [toggle off]");
            else if (c is UIProgressBar) sb.Append(" [slider ").Append(((UIProgressBar)c).value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)).Append(']');
            else if (c is UIButton && !((UIButton)c).isEnabled) sb.Append(" [disabled]");
        }
        sb.Append('\n');
        for (int i = 0; i < t.childCount; i++) Describe(t.GetChild(i), depth + 1, sb);
    }
}
