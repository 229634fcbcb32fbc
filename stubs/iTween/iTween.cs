// Replaces iTween, the tweening plug-in (not served here): a small working version written from what this
// game's scripts pass it. Each tween is a component on the object that it moves, turns or scales.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeInOutQuad, easeOutSine, easeInOutExpo, easeInBack, easeOutBack, easeInOutBack, easeOutBounce, easeOutElastic, easeInOutElastic }
    public enum LoopType { none, loop, pingPong }

    string method;
    Hashtable args;
    List<Vector3> nodes;
    float time, delay, elapsed;
    bool backwards;

    /// <summary>Keys are read case-blind.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        // With an odd number of arguments, the last key is dropped here; iTween logs an error and
        // returns null.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
    }

    public static void Pause(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) tween.enabled = false;
    }

    public static void Resume(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) tween.enabled = true;
    }

    static void Launch(GameObject target, string method, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.method = method;
        tween.args = args;
        tween.delay = tween.Number("delay", 0);
    }

    float Number(string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    Vector3 Value
    {
        get => method == "rotate" ? transform.localRotation.eulerAngles : method == "scale" ? transform.localScale : args["islocal"] is true ? transform.localPosition : transform.position;
        set
        {
            if (method == "rotate") transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
            else if (method == "scale") transform.localScale = value;
            else if (args["islocal"] is true) transform.localPosition = value;
            else transform.position = value;
        }
    }

    /// <summary>Start values are taken when the tween starts, after its delay.</summary>
    void Begin()
    {
        Vector3 start = Value;
        nodes = new List<Vector3> { start };
        if (args["path"] is Vector3[] path) nodes.AddRange(path);
        else nodes.Add(args["position"] is Vector3 end ? end : new Vector3(Number("x", start.x), Number("y", start.y), Number("z", start.z)));
        float length = 0;
        for (int i = 1; i < nodes.Count; i++)
        {
            Vector3 d = nodes[i] - nodes[i - 1];
            length += MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
        time = args.ContainsKey("speed") ? length / Number("speed", 1) : Number("time", 1);
    }

    void Update()
    {
        if ((delay -= Time.deltaTime) > 0) return;
        if (nodes == null) Begin();
        elapsed += Time.deltaTime;
        bool done = elapsed >= time;
        // If easetype is missing or is not an EaseType value, this falls back to linear; iTween
        // defaults to easeOutExpo and also accepts a name.
        float t = done ? 1 : Ease(args["easetype"] is EaseType e ? e : EaseType.linear, elapsed / time);
        Value = At(backwards ? 1 - t : t);
        if (!done) return;
        elapsed = 0;
        LoopType loop = args["looptype"] is LoopType l ? l : LoopType.none;
        backwards ^= loop == LoopType.pingPong;
        if (loop != LoopType.none) return;
        Destroy(this);
        string complete = args["oncomplete"] as string;
        if (!string.IsNullOrEmpty(complete)) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(complete, args["oncompleteparams"]);
    }

    /// <summary>The point at share p of the way, walked node by node.</summary>
    Vector3 At(float p)
    {
        int segments = nodes.Count - 1, i = Math.Clamp((int)MathF.Floor(p * segments), 0, segments - 1);
        // Each straight segment between nodes gets an equal share of the tween; iTween moves along
        // a curve through the path's nodes.
        return nodes[i] + (nodes[i + 1] - nodes[i]) * (p * segments - i);
    }

    static float Ease(EaseType ease, float t)
    {
        const float back = 1.70158f, inOutBack = back * 1.525f;
        switch (ease)
        {
            case EaseType.spring: return (MathF.Sin(t * MathF.PI * (0.2f + 2.5f * t * t * t)) * MathF.Pow(1 - t, 2.2f) + t) * (1 + 1.2f * (1 - t));
            case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
            case EaseType.easeOutSine: return MathF.Sin(t * MathF.PI / 2);
            case EaseType.easeInOutExpo: return t < 0.5f ? MathF.Pow(2, 20 * t - 10) / 2 : 1 - MathF.Pow(2, 10 - 20 * t) / 2;
            case EaseType.easeInBack: return t * t * ((back + 1) * t - back);
            case EaseType.easeOutBack: return 1 - Ease(EaseType.easeInBack, 1 - t);
            case EaseType.easeInOutBack:
                return t < 0.5f ? 2 * t * t * ((inOutBack + 1) * 2 * t - inOutBack) : 1 - 2 * (1 - t) * (1 - t) * ((inOutBack + 1) * 2 * (1 - t) - inOutBack);
            case EaseType.easeOutBounce:
                if (t < 1 / 2.75f) return 7.5625f * t * t;
                if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
                if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
                return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
            case EaseType.easeOutElastic: return MathF.Pow(2, -10 * t) * MathF.Sin((10 * t - 0.75f) * 2 * MathF.PI / 3) + 1;
            case EaseType.easeInOutElastic:
                float wave = MathF.Sin((20 * t - 11.125f) * 2 * MathF.PI / 4.5f);
                return t < 0.5f ? -MathF.Pow(2, 20 * t - 10) * wave / 2 : MathF.Pow(2, 10 - 20 * t) * wave / 2 + 1;
            default: return t;
        }
    }
}
