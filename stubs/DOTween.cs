// Stand-in for DOTween (DG.Tweening), the tween library: the few tweens src/ starts. Each takes its
// value, from the next frame on, from where it is then to the end over duration seconds of
// Time.deltaTime; a hidden object's MonoBehaviour advances them each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

/// <summary>
/// Tweens a transform's scale, local rotation or x position, with optional back-and-forth loops and
/// a completion callback, all advanced each frame by one shared hidden runner object.
/// </summary>
public delegate void TweenCallback();

public enum LoopType
{
    Yoyo
}

public class Tweener
{
    private Func<Vector3> get;
    private Action<Vector3> set;
    private Vector3 start, end;
    private float duration, elapsed;
    private bool started;
    private AnimationCurve ease;
    private int loops = 1, played;
    private TweenCallback complete;

    internal Tweener(Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
    {
        this.get = get;
        this.set = set;
        this.end = end;
        this.duration = duration;
    }

    public Tweener SetEase(AnimationCurve curve)
    {
        ease = curve;
        return this;
    }

    // -1 loops for ever; each loop turns back the way it came (Yoyo).
    public Tweener SetLoops(int loops, LoopType loopType)
    {
        this.loops = loops;
        return this;
    }

    public Tweener OnComplete(TweenCallback action)
    {
        complete = action;
        return this;
    }

    // True once the tween has ended.
    internal bool Step(float deltaTime)
    {
        if (!started)
        {
            start = get();
            started = true;
        }
        elapsed += deltaTime;
        // Without SetEase the value moves linearly in this stub, unlike DOTween, whose default
        // ease is OutQuad.
        float p = duration > 0 ? Mathf.Clamp(elapsed / duration, 0, 1) : 1;
        set(start + (end - start) * (ease == null ? p : ease.Evaluate(p)));
        if (p < 1)
        {
            return false;
        }
        elapsed = 0;
        if (++played != loops)
        {
            (start, end) = (end, start);
            return false;
        }
        complete?.Invoke();
        return true;
    }
}

internal class TweenRunner : MonoBehaviour
{
    private static TweenRunner runner;
    private List<Tweener> tweens = new List<Tweener>();

    internal static Tweener Add(Tweener tween)
    {
        if (runner == null)
        {
            runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
        }
        runner.tweens.Add(tween);
        return tween;
    }

    private void Update()
    {
        foreach (Tweener tween in tweens.ToArray())
        {
            if (tween.Step(Time.deltaTime))
            {
                tweens.Remove(tween);
            }
        }
    }
}

public static class ShortcutExtensions
{
    public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
    {
        return TweenRunner.Add(new Tweener(() => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration));
    }

    public static Tweener DOMoveX(this Transform target, float endValue, float duration)
    {
        return TweenRunner.Add(new Tweener(() => target.position, v => target.position = new Vector3(v.x, target.position.y, target.position.z), new Vector3(endValue, 0, 0), duration));
    }

    public static Tweener DOScale(this Transform target, float endValue, float duration)
    {
        return TweenRunner.Add(new Tweener(() => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), duration));
    }
}
