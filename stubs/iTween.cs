// Stand-in for the iTween tweening package: each call adds a tween component to the object that
// moves, turns, scales, shakes or punches it over game time, then sends onComplete.
// Written from its callers in src/; not the package's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>The first member is what an inspector field left unset holds.</summary>
    public enum EaseType { easeInQuad, linear, easeOutBack, easeInOutBack }
    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, Rotate, Scale, Shake, Punch }

    static readonly string[] Axes = { "x", "y", "z" };
    Kind kind;
    Dictionary<string, object> args;
    double addedAt;
    float delay, duration;
    bool begun, finished;
    Vector3 from, to;

    public static Hashtable Hash(params object[] pairs)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Add(target, Kind.Move, args); }
    public static void RotateTo(GameObject target, Hashtable args) { Add(target, Kind.Rotate, args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Add(target, Kind.Scale, args); }
    public static void ShakePosition(GameObject target, Hashtable args) { Add(target, Kind.Shake, args); }
    public static void PunchScale(GameObject target, Hashtable args) { Add(target, Kind.Punch, args); }

    /// <summary>Ends every tween on the object where it stands.</summary>
    public static void Stop(GameObject target)
    {
        foreach (Component c in target.components.ToArray())
            if (c is iTween tween)
            {
                tween.finished = true;
                Destroy(tween);
            }
    }

    /// <summary>A new tween replaces the running one of its kind on the object, whose onComplete
    /// then never comes; one with the same arguments as the running one is dropped instead.</summary>
    static void Add(GameObject target, Kind kind, Hashtable table)
    {
        foreach (iTween running in target.GetComponents<iTween>())
            if (!running.finished && running.kind == kind)
            {
                if (running.args.Count == table.Count && table.Keys.Cast<string>().All(k => running.args.TryGetValue(k, out object v) && Equals(v, table[k]))) return;
                running.finished = true;
                Destroy(running);
            }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach (DictionaryEntry entry in table) tween.args[(string)entry.Key] = entry.Value;
        tween.delay = tween.Number("delay", 0);
        tween.addedAt = Engine.Now;
    }

    float Number(string key, float otherwise) { return args.TryGetValue(key, out object v) ? Convert.ToSingle(v) : otherwise; }

    T Option<T>(string key, T otherwise) { return args.TryGetValue(key, out object v) ? (T)v : otherwise; }

    Vector3 Current
    {
        get { return kind == Kind.Move || kind == Kind.Shake ? transform.position : kind == Kind.Rotate ? transform.eulerAngles : transform.localScale; }
        set
        {
            if (kind == Kind.Move || kind == Kind.Shake) transform.position = value;
            else if (kind == Kind.Rotate) transform.rotation = Quaternion.Euler(value.x, value.y, value.z);
            else transform.localScale = value;
        }
    }

    void Begin()
    {
        from = Current;
        float[] given = { from.x, from.y, from.z };
        float[] amount = new float[3];
        float[] start = (float[])given.Clone();
        for (int i = 0; i < 3; i++)
        {
            if (args.ContainsKey(Axes[i])) given[i] = amount[i] = Number(Axes[i], 0);
            // A turn goes the short way: a target more than half a turn off is brought one turn nearer.
            if (kind == Kind.Rotate && Math.Abs(given[i] - start[i]) > 180) given[i] -= 360 * Math.Sign(given[i] - start[i]);
        }
        // Moves, turns and scales go to the values given; a shake or a punch swings by them.
        to = kind == Kind.Shake || kind == Kind.Punch ? new Vector3(amount[0], amount[1], amount[2]) : new Vector3(given[0], given[1], given[2]);
        // "speed", when given, sets the duration whatever "time" says; speed 0 never arrives.
        float speed = Number("speed", 0);
        duration = !args.ContainsKey("speed") ? Number("time", 1) : speed > 0 ? Vector3.Distance(from, to) / speed : float.PositiveInfinity;
        begun = true;
    }

    void Update()
    {
        // Timed from the call in game time, as a coroutine waiting as long would be.
        float elapsed = (float)(Engine.Now - addedAt) + Engine.Epsilon;
        if (finished || elapsed < delay) return;
        if (!begun) Begin();
        float t = duration <= 0 ? 1 : (elapsed - delay) / duration;
        LoopType loop = Option("loopType", LoopType.none);
        if (loop == LoopType.loop) t = Mathf.Repeat(t, 1);
        else if (loop == LoopType.pingPong) t = 1 - Math.Abs(Mathf.Repeat(t, 2) - 1);
        else if (t >= 1)
        {
            Apply(1);
            finished = true;
            Destroy(this);
            if (args.TryGetValue("onComplete", out object method))
                Option("onCompleteTarget", gameObject).SendMessage((string)method);
            return;
        }
        Apply(t);
    }

    void Apply(float t)
    {
        if (kind == Kind.Shake)
        {
            float fade = 1 - t;
            Current = from + new Vector3(to.x * UnityEngine.Random.Range(-1f, 1f), to.y * UnityEngine.Random.Range(-1f, 1f), to.z * UnityEngine.Random.Range(-1f, 1f)) * fade;
        }
        else if (kind == Kind.Punch)
            Current = from + to * MathF.Sin(MathF.PI * t);
        else
            Current = from + (to - from) * Ease(args.TryGetValue("easeType", out object ease) ? ease : null, t);
    }

    /// <summary>Shapes the progress; with no easeType given, easeOutExpo.</summary>
    static float Ease(object ease, float t)
    {
        const float back = 1.70158f;
        switch (ease)
        {
            case EaseType.linear:
                return t;
            case EaseType.easeInQuad:
                return t * t;
            case EaseType.easeOutBack:
                t -= 1;
                return t * t * ((back + 1) * t + back) + 1;
            case EaseType.easeInOutBack:
                float s = back * 1.525f;
                t *= 2;
                if (t < 1) return 0.5f * (t * t * ((s + 1) * t - s));
                t -= 2;
                return 0.5f * (t * t * ((s + 1) * t + s) + 2);
            default:
                return t >= 1 ? 1 : 1 - MathF.Pow(2, -10 * t);
        }
    }
}
