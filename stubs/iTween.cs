// Stand-in for the iTween plug-in: the tweens that the game's scripts start. A tween is a script on
// its object that moves, turns or scales it over simulated time, changing only the axes given, and
// sends onComplete when it ends.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBounce, easeInBounce, easeInOutBounce }

    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, Rotate, Scale }

    static readonly string[] axisNames = { "x", "y", "z" };

    Kind kind;
    bool local;
    readonly bool[] axes = new bool[3];
    Vector3 from, to;
    float time;
    EaseType ease;
    LoopType loop;
    string onComplete;
    GameObject onCompleteTarget;
    double elapsed;

    /// <summary>Keys are read without regard to case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Move, false);

    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotate, false);

    /// <summary>The amounts are whole turns.</summary>
    public static void RotateBy(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotate, true);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Scale, false);

    /// <summary>Removes the object's tweens without their onComplete.</summary>
    public static void Stop(GameObject target)
    {
        if (target != null)
            foreach (var tween in target.components.OfType<iTween>().ToList())
                Destroy(tween);
    }

    public static void Resume(GameObject target)
    {
        if (target != null)
            foreach (var tween in target.components.OfType<iTween>())
                tween.enabled = true;
    }

    /// <summary>A new tween replaces the one of the same kind on the object.</summary>
    static void Launch(GameObject target, Hashtable args, Kind kind, bool by)
    {
        foreach (var old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList())
            Destroy(old);
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.local = args["islocal"] is bool local && local;
        tween.from = tween.to = tween.Value;
        for (int i = 0; i < 3; i++)
            if (args.ContainsKey(axisNames[i]))
            {
                float value = Convert.ToSingle(args[axisNames[i]]);
                tween.to[i] = by ? tween.from[i] + value * 360 : value;
                tween.axes[i] = true;
            }
        var gap = tween.to - tween.from;
        float distance = (float)Math.Sqrt(gap.x * gap.x + gap.y * gap.y + gap.z * gap.z);
        // Keys not read here, such as iTween's delay, have no effect.
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"])
            : args.ContainsKey("speed") ? distance / Convert.ToSingle(args["speed"]) : 1f;
        // A tween without an easetype moves linearly here, while iTween's own default ease is
        // easeOutExpo.
        tween.ease = args["easetype"] is EaseType ease ? ease : EaseType.linear;
        tween.loop = args["looptype"] is LoopType loop ? loop : LoopType.none;
        tween.onComplete = args["oncomplete"] as string;
        tween.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
    }

    Vector3 Value
    {
        get => kind == Kind.Rotate ? transform.eulerAngles
            : kind == Kind.Scale ? transform.localScale
            : local ? transform.localPosition : transform.position;
        set
        {
            if (kind == Kind.Rotate) transform.eulerAngles = value;
            else if (kind == Kind.Scale) transform.localScale = value;
            else if (local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    void Update()
    {
        // Time advances by one fixed 1/60 s frame per Update, not by the real frame time iTween
        // uses.
        elapsed += Host.FrameTime;
        double t = time <= 0 ? 1 : elapsed / time;
        bool done = loop == LoopType.none && t >= 1 - 1e-6;
        if (loop == LoopType.loop)
            t %= 1;
        else if (loop == LoopType.pingPong)
            t = 1 - Math.Abs(t % 2 - 1);
        Set(done ? 1 : Ease((float)Math.Min(t, 1)));
        if (!done)
            return;
        Destroy(this);
        if (onComplete != null)
            onCompleteTarget.SendMessage(onComplete);
    }

    void Set(float share)
    {
        var value = Value;
        for (int i = 0; i < 3; i++)
            if (axes[i])
                value[i] = from[i] + (to[i] - from[i]) * share;
        Value = value;
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case EaseType.easeOutBounce: return OutBounce(t);
            case EaseType.easeInBounce: return 1 - OutBounce(1 - t);
            case EaseType.easeInOutBounce: return t < 0.5f ? (1 - OutBounce(1 - 2 * t)) / 2 : (1 + OutBounce(2 * t - 1)) / 2;
            default: return t;
        }
    }

    static float OutBounce(float t)
    {
        const float n = 7.5625f, d = 2.75f;
        if (t < 1 / d) return n * t * t;
        if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
        if (t < 2.5f / d) return n * (t -= 2.25f / d) * t + 0.9375f;
        return n * (t -= 2.625f / d) * t + 0.984375f;
    }
}
