// Stand-in for NGUI (the Tasharen UI kit; global namespace): widgets keep what they show, buttons,
// listeners and toggles answer the OnClick message that a tap delivers (UICamera.Tap), tweens run on
// game time. Written from the calls the game's scripts make.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BetterList<T>
{
    public T[] buffer = new T[8];
    public int size;
    public void Add(T item)
    {
        if (size == buffer.Length) Array.Resize(ref buffer, buffer.Length * 2);
        buffer[size++] = item;
    }
    public T this[int i] { get => buffer[i]; set => buffer[i] = value; }
    public void Clear() => size = 0;
    /// <summary>
    /// Release leaves an empty buffer of 8 slots, whereas NGUI's Release sets the buffer to null.
    /// </summary>
    public void Release() { size = 0; buffer = new T[8]; }
    public T[] ToArray() { var a = new T[size]; Array.Copy(buffer, a, size); return a; }
}

public class EventDelegate : ICloneableForCopy
{
    public delegate void Callback();
    Callback callback;
    public MonoBehaviour target { get; private set; }
    public string methodName { get; private set; }
    public static EventDelegate current;

    public EventDelegate() { }
    public EventDelegate(Callback call) => callback = call;
    /// <summary>The form a scene wires a public handler with.</summary>
    public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

    public bool isValid => callback != null || target != null;
    public bool Execute()
    {
        if (callback != null) { callback(); return true; }
        if (target && target.enabled) { Engine.CallMethod(target, methodName); return true; }
        return false;
    }
    public object CloneFor(Func<object, object> remap) =>
        new EventDelegate { callback = callback, target = target == null ? null : (MonoBehaviour)remap(target), methodName = methodName };

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (var d in list.ToArray())
        {
            var prev = current; current = d;
            try { d.Execute(); } finally { current = prev; }
        }
    }
    public static EventDelegate Add(List<EventDelegate> list, Callback call) { var d = new EventDelegate(call); list.Add(d); return d; }
    public static void Add(List<EventDelegate> list, EventDelegate d) => list.Add(d);
    public static void Set(List<EventDelegate> list, Callback call) { list.Clear(); Add(list, call); }
    public static void Set(List<EventDelegate> list, EventDelegate d) { list.Clear(); list.Add(d); }
    public static bool Remove(List<EventDelegate> list, Callback call) => list.RemoveAll(d => d.callback == call) > 0;
}

/// <summary>NGUI's event camera: a tap sends OnClick to every component of the tapped object.</summary>
public class UICamera : MonoBehaviour
{
    public static GameObject currentTouch;
    static bool Reachable(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        var col = go.GetComponent<Collider>();
        return col == null || col.enabled;
    }
    public static bool Tap(GameObject go) => Send(go, "OnClick");
    public static bool DoubleTap(GameObject go) => Send(go, "OnDoubleClick");
    static bool Send(GameObject go, string message)
    {
        if (!Reachable(go)) return false;
        currentTouch = go;
        go.SendMessage(message, null, SendMessageOptions.DontRequireReceiver);
        currentTouch = null;
        return true;
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick, onDoubleClick;
    void OnClick() { onClick?.Invoke(gameObject); }
    void OnDoubleClick() { onDoubleClick?.Invoke(gameObject); }
    public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
}

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
    public virtual float finalAlpha => alpha;
    public UIRoot root => GetComponentInParent<UIRoot>();
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    public delegate void OnPostFillCallback(UIWidget widget, int bufferOffset, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols);
    public OnPostFillCallback onPostFill;
    public Color color = Color.white;
    public int width = 100, height = 100;
    public Pivot pivot = Pivot.Center;
    public override float alpha { get => color.a; set => color.a = value; }
    public override float finalAlpha { get { var p = transform.parent != null ? transform.parent.GetComponentInParent<UIPanel>() : null; return color.a * (p != null ? p.alpha : 1); } }
    public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols) { }
}

public class UIFont : MonoBehaviour { public bool premultipliedAlphaShader, packedFontShader; }

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }
    public string text = "";
    public int fontSize = 16;
    public UIFont bitmapFont;
    public Font trueTypeFont;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Vector2 effectDistance = Vector2.one;
    /// <summary>
    /// Here this always returns the raw text. In NGUI it is the text after the label has processed
    /// and wrapped it to its settings.
    /// </summary>
    public string processedText => text;
    protected void UpdateNGUIText() { NGUIText.bitmapFont = bitmapFont; NGUIText.dynamicFont = trueTypeFont; NGUIText.fontSize = fontSize; }
    /// <summary>Moves the printed quads by the pivot; the stand-in's text starts at the origin, so no move.</summary>
    protected Vector2 ApplyOffset(BetterList<Vector3> verts, int start) => Vector2.zero;
    public void ApplyShadow(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols, int start, int end, float x, float y)
    {
        for (int i = start; i < end; i++)
        {
            verts.Add(verts.buffer[i]); uvs.Add(uvs.buffer[i]); cols.Add(cols.buffer[i]);
            var v = verts.buffer[i]; v.x += x; v.y += y; verts.buffer[i] = v;
            var c = effectColor; c.a *= finalAlpha; cols.buffer[i] = c;
        }
    }
}

public class UISprite : UIWidget { public string spriteName = ""; }
public class UITexture : UIWidget { public Texture mainTexture; }
public class UIRoot : MonoBehaviour { }

public class UIPanel : UIRect
{
    float a = 1;
    public override float alpha { get => a; set => a = Mathf.Clamp01(value); }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public static UIButton current;
    bool on = true;
    /// <summary>A disabled button ignores taps and turns its collider off, as NGUI's does.</summary>
    public bool isEnabled
    {
        get { var c = GetComponent<Collider>(); return enabled && on && (c == null || c.enabled); }
        set { on = value; var c = GetComponent<Collider>(); if (c != null) c.enabled = value; }
    }
    void OnClick()
    {
        if (!isEnabled) return;
        current = this;
        EventDelegate.Execute(onClick);
        current = null;
    }
}

public abstract class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float v = 1;
    public float value
    {
        get => v;
        set { var n = Mathf.Clamp01(value); if (n == v) return; v = n; ForceUpdate(); }
    }
    public virtual void ForceUpdate()
    {
        var prev = current; current = this;
        EventDelegate.Execute(onChange);
        current = prev;
    }
}

public class UISlider : UIProgressBar { }
public class UIScrollBar : UIProgressBar { }

public class UIInput : MonoBehaviour
{
    public static UIInput current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public UILabel label;
    string v = "";
    public string value
    {
        get => v;
        set
        {
            if (v == value) return;
            v = value ?? "";
            if (label != null) label.text = v;
            var prev = current; current = this;
            EventDelegate.Execute(onChange);
            current = prev;
        }
    }
    public string text { get => value; set => this.value = value; }
}

public class UIToggle : MonoBehaviour
{
    public static UIToggle current;
    static readonly List<UIToggle> all = new List<UIToggle>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public int group;
    bool on;
    void Awake() { if (!all.Contains(this)) all.Add(this); }
    void OnDestroy() => all.Remove(this);
    public bool value { get => on; set => Set(value); }
    public void Set(bool state) => Set(state, true);
    public void Set(bool state, bool notify)
    {
        if (!all.Contains(this)) all.Add(this);
        if (!state && group != 0 && on && all.Count(t => t && t.group == group && t.on) <= 1 && current == this) return;
        if (on == state) return;
        if (state && group != 0)
            foreach (var t in all.ToArray()) if (t != this && t && t.group == group && t.on) t.Set(false);
        on = state;
        if (!notify) return;
        var prev = current; current = this;
        EventDelegate.Execute(onChange);
        current = prev;
    }
    void OnClick()
    {
        if (!enabled) return;
        var prev = current; current = this;
        if (!(on && group != 0)) Set(!on);
        current = prev;
    }
}

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200, cellHeight = 200;
    public bool hideInactive = true, repositionNow;
    public List<Transform> GetChildList()
    {
        var l = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++) { var c = transform.GetChild(i); if (!hideInactive || c.gameObject.activeSelf) l.Add(c); }
        return l;
    }
    /// <summary>Lays the children out in cells, row by row (or column by column).</summary>
    public void Reposition()
    {
        var list = GetChildList();
        // Every child goes in one line: at cellWidth * i to the right (Horizontal) or cellHeight *
        // i down (Vertical). With the default 200, the third child sits at x 400. NGUI's grid can
        // also wrap after a set count per line and sort its children, which this one does not.
        for (int i = 0; i < list.Count; i++)
        {
            var z = list[i].localPosition.z;
            list[i].localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * i, 0, z) : new Vector3(0, -cellHeight * i, z);
        }
        repositionNow = false;
    }
    void Update() { if (repositionNow) Reposition(); }
}

public class UIScrollView : MonoBehaviour
{
    public UIPanel panel => GetComponent<UIPanel>();
    public Vector3 startPosition;
    bool stored;
    void Awake() { startPosition = transform.localPosition; stored = true; }
    /// <summary>Leaves the content where it is: nothing here lays it out by scroll bars.</summary>
    public void UpdatePosition() { }
    public void ResetPosition() { if (stored) transform.localPosition = startPosition; }
}

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
    public Style style = Style.Once;
    public Method method = Method.Linear;
    public float duration = 1, delay;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float factor, startAt;
    int direction = 1;
    protected abstract void OnUpdate(float f, bool finished);
    /// <summary>
    /// The factor goes to OnUpdate unchanged, so method has no effect here. NGUI's Sample first
    /// shapes the factor by the chosen easing.
    /// </summary>
    public void Sample(float f, bool finished = false) => OnUpdate(f, finished);
    public void ResetToBeginning() { factor = direction > 0 ? 0 : 1; startAt = Time.time + delay; Sample(factor); }
    public void PlayForward() => Play(true);
    public void Play(bool forward) { direction = forward ? 1 : -1; startAt = Time.time + delay; enabled = true; }
    void Update()
    {
        if (Time.time < startAt) return;
        factor += direction * Time.deltaTime / Math.Max(duration, 1e-4f);
        bool done = false;
        if (style == Style.Loop) { if (factor > 1) factor -= 1; if (factor < 0) factor += 1; }
        else if (style == Style.PingPong) { if (factor > 1) { factor = 2 - factor; direction = -1; } else if (factor < 0) { factor = -factor; direction = 1; } }
        else if (factor >= 1 || factor <= 0) { factor = Mathf.Clamp01(factor); done = true; }
        Sample(factor, done);
        if (done) { enabled = false; EventDelegate.Execute(onFinished); }
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1, to = 1;
    public float value
    {
        get { var r = GetComponent<UIRect>(); if (r != null) return r.alpha; var m = GetComponent<Renderer>(); return m != null ? m.material.color.a : 1; }
        set { var r = GetComponent<UIRect>(); if (r != null) { r.alpha = value; return; } var m = GetComponent<Renderer>(); if (m != null) { var c = m.material.color; c.a = value; m.material.color = c; } }
    }
    protected override void OnUpdate(float f, bool finished) => value = from + (to - from) * f;
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    public Vector3 value { get => transform.localScale; set => transform.localScale = value; }
    protected override void OnUpdate(float f, bool finished) => value = from + (to - from) * f;
}

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = prefab == null ? new GameObject() : (GameObject)UnityEngine.Object.Instantiate(prefab);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = Vector3.zero; go.transform.localRotation = Quaternion.identity; go.transform.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }
    public static GameObject AddChild(GameObject parent) => AddChild(parent, null);
    public static Color ApplyPMA(Color c) { if (c.a != 1f) { c.r *= c.a; c.g *= c.a; c.b *= c.a; } return c; }
    public static Color GammaToLinearSpace(Color c) => c;
    public static void SetActive(GameObject go, bool state) { if (go != null) go.SetActive(state); }
}

/// <summary>A plain stand-in for NGUI's text printer: one quad of vertices per printed character.</summary>
public static class NGUIText
{
    public static UIFont bitmapFont;
    public static Font dynamicFont;
    public static Color tint = Color.white;
    public static int fontSize = 16;
    public static void Print(string text, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
    {
        // Neither font is read. Each character gets a square of fontSize with full-texture UVs and
        // the tint, and '\n' moves down by fontSize. At 16, "ab" gives quads spanning x 0 to 16
        // and 16 to 32, whereas NGUI sizes and maps each glyph from the font.
        float x = 0, y = 0, w = fontSize;
        foreach (var ch in text ?? "")
        {
            if (ch == '\n') { x = 0; y -= w; continue; }
            verts.Add(new Vector3(x, y - w)); verts.Add(new Vector3(x, y)); verts.Add(new Vector3(x + w, y)); verts.Add(new Vector3(x + w, y - w));
            uvs.Add(new Vector2(0, 0)); uvs.Add(new Vector2(0, 1)); uvs.Add(new Vector2(1, 1)); uvs.Add(new Vector2(1, 0));
            for (int i = 0; i < 4; i++) cols.Add(tint);
            x += w;
        }
    }
}
