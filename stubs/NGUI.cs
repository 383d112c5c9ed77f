// Stand-in for NGUI's widgets and tweens (global namespace, as NGUI's own types are): only the members
// that this project's scripts call. A tween moves its value over its duration, frame by frame, and runs
// onFinished in the frame it ends, never at once.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName;
    public int width;
}

public class EventDelegate
{
    public delegate void Callback();
    Callback callback;
    public EventDelegate(Callback call) { callback = call; }
    public void Execute() { callback(); }
}

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn }

    public Method method;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float factor;
    bool forward = true;

    public void PlayForward() { forward = true; enabled = true; }
    public void PlayReverse() { forward = false; enabled = true; }
    public void ResetToBeginning()
    {
        factor = forward ? 0f : 1f;
        Sample();
    }

    protected void Update()
    {
        factor = Mathf.Clamp01(factor + (forward ? Time.deltaTime : -Time.deltaTime) / duration);
        Sample();
        if (factor == (forward ? 1f : 0f))
        {
            enabled = false;
            foreach (EventDelegate d in onFinished.ToArray()) d.Execute();
        }
    }

    void Sample() { OnUpdate(method == Method.EaseIn ? factor * factor : factor); }

    protected abstract void OnUpdate(float f);

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tw = go.GetComponent<T>() ?? go.AddComponent<T>();
        tw.duration = duration;
        tw.factor = 0f;
        tw.forward = true;
        tw.enabled = true;
        return tw;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tw = Begin<TweenPosition>(go, duration);
        tw.from = go.transform.localPosition;
        tw.to = pos;
        return tw;
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f) { transform.localEulerAngles = Vector3.Lerp(from, to, f); }
    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation tw = Begin<TweenRotation>(go, duration);
        tw.from = go.transform.localEulerAngles;
        tw.to = rot.eulerAngles;
        return tw;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tw = Begin<TweenScale>(go, duration);
        tw.from = go.transform.localScale;
        tw.to = scale;
        return tw;
    }
}

/// <summary>Tweens the colour of the widget on its object; an object without one has nothing to tween.</summary>
public class TweenColor : UITweener
{
    public Color from, to;
    protected override void OnUpdate(float f)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.color = Color.Lerp(from, to, f);
    }
    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor tw = Begin<TweenColor>(go, duration);
        UIWidget w = go.GetComponent<UIWidget>();
        tw.from = w != null ? w.color : color;
        tw.to = color;
        return tw;
    }
}

public class TweenAlpha : UITweener
{
    public float from, to;
    protected override void OnUpdate(float f) { GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, f); }
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tw = Begin<TweenAlpha>(go, duration);
        tw.from = go.GetComponent<UIWidget>().alpha;
        tw.to = alpha;
        return tw;
    }
}

/// <summary>Moves, turns and scales its object from one transform's place to another's.</summary>
public class TweenTransform : UITweener
{
    public Transform from, to;
    protected override void OnUpdate(float f)
    {
        transform.localPosition = Vector3.Lerp(from.localPosition, to.localPosition, f);
        transform.localEulerAngles = Vector3.Lerp(from.localEulerAngles, to.localEulerAngles, f);
        transform.localScale = Vector3.Lerp(from.localScale, to.localScale, f);
    }
    public static TweenTransform Begin(GameObject go, float duration, Transform to)
    {
        TweenTransform tw = Begin<TweenTransform>(go, duration);
        tw.from = new GameObject("from").transform;
        tw.from.localPosition = go.transform.localPosition;
        tw.from.localEulerAngles = go.transform.localEulerAngles;
        tw.from.localScale = go.transform.localScale;
        tw.to = to;
        return tw;
    }
}
