// Stand-in for the iTween asset-store script: ScaleTo, MoveTo and RotateTo move the given axes to their targets over time, after delay (linear easing); a tween that begins ends the begun ones of its kind on that object.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Each call adds one tween component whose Update waits out the delay, snapshots the start value
/// on its first active frame and removes itself once the target is reached. Easing, callback and
/// loop keys go unread, and a missing time finishes at once, unlike iTween's one-second default.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBounce, easeInExpo, easeOutExpo, easeInOutExpo }

    enum Kind { Scale, Move, Rotate }

    Kind kind;
    Hashtable args;
    float elapsed;
    Vector3 from;
    bool begun;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    float Number(string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f; }

    bool Local { get { return kind != Kind.Move || args.ContainsKey("islocal") && (bool)args["islocal"]; } }

    Vector3 Value
    {
        get { return kind == Kind.Scale ? transform.localScale : kind == Kind.Rotate ? transform.localEulerAngles : Local ? transform.localPosition : transform.position; }
        set
        {
            if (kind == Kind.Scale) transform.localScale = value;
            else if (kind == Kind.Rotate) transform.localEulerAngles = value;
            else if (Local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float delay = Number("delay"), time = Number("time");
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = Value;
            foreach (var c in gameObject.components.ToArray())
                if (c is iTween other && other != this && other.kind == kind && other.begun) Destroy(other);
        }
        float t = time <= 0 ? 1f : Mathf.Clamp01((elapsed - delay) / time);
        Vector3 to = new Vector3(args.ContainsKey("x") ? Number("x") : from.x, args.ContainsKey("y") ? Number("y") : from.y, args.ContainsKey("z") ? Number("z") : from.z);
        Value = t >= 1f ? to : Vector3.Lerp(from, to, t);
        if (t >= 1f) Destroy(this);
    }
}
