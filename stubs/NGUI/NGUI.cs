// Stand-in for the NGUI members the game calls, doing their work without a renderer: labels and
// sprites keep their text and sprite, sliders notify a receiver, tweens run in Update.
using AnimationOrTween;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
    public float fillAmount = 1.0f;
}

public class UIProgressBar : MonoBehaviour
{
    /// <summary>
    /// The bar whose change is being told, while it is told.
    /// </summary>
    public static UIProgressBar current;
    public GameObject eventReceiver;
    public string functionName;
    float barValue;

    /// <summary>
    /// A new value is sent to functionName on eventReceiver, with current set to this bar.
    /// </summary>
    public float value
    {
        get { return barValue; }
        set
        {
            float clamped = Mathf.Clamp01(value);
            if (clamped == barValue)
                return;
            barValue = clamped;
            if (eventReceiver == null)
                return;
            UIProgressBar previous = current;
            current = this;
            eventReceiver.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
            current = previous;
        }
    }
}

public class UISlider : UIProgressBar
{
}

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1.0f;
    protected float factor;
    int direction = 1;

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>();
        if (tween == null)
            tween = go.AddComponent<T>();
        tween.duration = duration;
        tween.factor = 0.0f;
        tween.Play(true);
        return tween;
    }

    public void ResetToBeginning()
    {
        factor = direction > 0 ? 0.0f : 1.0f;
        Sample(factor);
    }

    public void Play(bool forward)
    {
        direction = forward ? 1 : -1;
        enabled = true;
    }

    void Update()
    {
        factor = Mathf.Clamp01(factor + direction * Time.deltaTime / duration);
        Sample(factor);
        if (factor == (direction > 0 ? 1.0f : 0.0f))
            enabled = false;
    }

    protected abstract void Sample(float f);
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public static TweenScale Begin(GameObject go, float duration, Vector3 from, Vector3 to)
    {
        TweenScale tween = Begin<TweenScale>(go, duration);
        tween.from = from;
        tween.to = to;
        return tween;
    }

    protected override void Sample(float f)
    {
        transform.localScale = Vector3.Lerp(from, to, f);
    }
}

public class TweenColor : UITweener
{
    public Color from;
    public Color to;
    public Color value;

    public static TweenColor Begin(GameObject go, float duration, Color from, Color to)
    {
        TweenColor tween = Begin<TweenColor>(go, duration);
        tween.from = from;
        tween.to = to;
        return tween;
    }

    protected override void Sample(float f)
    {
        value = Color.Lerp(from, to, f);
    }
}

public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;
    public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;

    /// <summary>
    /// Plays the tweens of the target (this object by default) from their start; an inactive
    /// target is turned on first only with EnableThenPlay.
    /// </summary>
    public void Play(bool forward)
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        if (!go.activeInHierarchy)
        {
            if (ifDisabledOnPlay != EnableCondition.EnableThenPlay)
                return;
            go.SetActive(true);
        }
        foreach (UITweener tween in go.GetComponents<UITweener>())
        {
            tween.Play(forward);
            tween.ResetToBeginning();
        }
    }
}

/// <summary>
/// Moves the object's localPosition to the target, fast at first, over a few frames.
/// </summary>
public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10.0f;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel spring = go.GetComponent<SpringPanel>();
        if (spring == null)
            spring = go.AddComponent<SpringPanel>();
        spring.target = pos;
        spring.strength = strength;
        spring.enabled = true;
        return spring;
    }

    void Update()
    {
        transform.localPosition = Vector3.Lerp(transform.localPosition, target, 1.0f - (float)System.Math.Exp(-strength * Time.deltaTime));
        if (Vector3.Distance(transform.localPosition, target) < 0.01f)
        {
            transform.localPosition = target;
            enabled = false;
        }
    }
}

public class UICamera : MonoBehaviour
{
    /// <summary>
    /// No renderer: the main camera stands for the UI camera.
    /// </summary>
    public static Camera currentCamera
    {
        get { return Camera.main; }
    }
}

public static class NGUITools
{
    public static float soundVolume { get; set; }
}
