// Stand-in for the NGUI user-interface plug-in: widgets, buttons, sliders, toggles, inputs, panels,
// atlases, fonts and tweens, as the game's files call them. There is no drawing: each component
// keeps its values, and tweens move their value from `from` to `to` over `duration` in the frame
// loop.
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public virtual float alpha { get; set; } = 1f;
}

public class UIWidget : UIRect
{
    public Color color { get; set; } = Color.white;
    public override float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }
}

public class UILabel : UIWidget
{
    public string text { get; set; } = "";
}

public class UISprite : UIWidget { }

public class UITexture : UIWidget
{
    public Texture mainTexture { get; set; }
    public Material material { get; set; } = new Material();
}

public class UIPanel : UIRect
{
    /// <summary>
    /// Empty, unlike NGUI's UIPanel, which rebuilds its draw calls here.
    /// </summary>
    public void FillAllDrawCalls() { }
}

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }
    public Color defaultColor { get; set; } = Color.white;
    public State state { get; set; }
}

public class UIButton : UIButtonColor
{
    /// <summary>
    /// Ignores the collider that NGUI's UIButton reads and toggles here.
    /// </summary>
    public bool isEnabled
    {
        get { return enabled && state != State.Disabled; }
        set { state = value ? State.Normal : State.Disabled; }
    }
}

public class UIProgressBar : MonoBehaviour
{
    float _value = 1f;
    public float value { get { return _value; } set { _value = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar
{
    public float sliderValue { get { return value; } set { this.value = value; } }
}

public class UIToggle : MonoBehaviour
{
    public UIWidget activeSprite;
    public bool startsActive;
    bool _value;
    bool _set;

    public bool value
    {
        get { return _set ? _value : startsActive; }
        set { Set(value); }
    }

    /// <summary>
    /// Unlike NGUI's UIToggle, Set neither clears the other toggles of its group nor calls
    /// onChange.
    /// </summary>
    public void Set(bool state)
    {
        _set = true;
        _value = state;
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
    }
}

public class UIInput : MonoBehaviour
{
    public string value { get; set; } = "";
}

public class UIScrollView : MonoBehaviour
{
    /// <summary>
    /// Empty, unlike NGUI's UIScrollView, which moves the content back to its start.
    /// </summary>
    public void ResetPosition() { }
}

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial { get; set; }
    public UIAtlas replacement { get; set; }
}

public class UIFont : MonoBehaviour
{
    public Material material { get; set; }
    public UIFont replacement { get; set; }
}

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }

    public Method method = Method.Linear;
    public float duration = 1f;
    float _factor;
    float _direction = 1f;

    float tweenFactor { get { return _factor; } set { _factor = Mathf.Clamp01(value); Sample(_factor); } }

    /// <summary>
    /// Plays once and stops, unlike NGUI's tweens, which also offer delay and the Loop and PingPong
    /// styles.
    /// </summary>
    void Update()
    {
        _factor = duration > 0 ? Mathf.Clamp01(_factor + _direction * Time.deltaTime / duration) : (_direction > 0 ? 1 : 0);
        Sample(_factor);
        if ((_direction > 0 && _factor >= 1) || (_direction < 0 && _factor <= 0)) enabled = false;
    }

    void Sample(float factor)
    {
        float f = factor;
        if (method == Method.EaseIn) f = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - f));
        else if (method == Method.EaseOut) f = Mathf.Sin(0.5f * Mathf.PI * f);
        else if (method == Method.EaseInOut) f = f - Mathf.Sin(2f * Mathf.PI * f) / (2f * Mathf.PI);
        // BounceIn and BounceOut stay linear here; NGUI applies a bounce curve to them.
        OnUpdate(f);
    }

    protected abstract void OnUpdate(float factor);

    public void Play(bool forward)
    {
        _direction = forward ? 1f : -1f;
        enabled = true;
    }
    public void Play() { Play(true); }
    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }
    public void ResetToBeginning() { tweenFactor = _direction < 0 ? 1f : 0f; }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get { UIRect rect = GetComponent<UIRect>(); return rect != null ? rect.alpha : 1f; }
        set { UIRect rect = GetComponent<UIRect>(); if (rect != null) rect.alpha = value; }
    }

    protected override void OnUpdate(float factor) { value = from + (to - from) * factor; }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    protected override void OnUpdate(float factor) { transform.localPosition = from + (to - from) * factor; }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    protected override void OnUpdate(float factor) { transform.localScale = from + (to - from) * factor; }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;
    protected override void OnUpdate(float factor) { transform.localRotation = Quaternion.Euler(from + (to - from) * factor); }
}

/// <summary>The game only disables it: it moves nothing.</summary>
public class TweenTransform : UITweener
{
    protected override void OnUpdate(float factor) { }
}
