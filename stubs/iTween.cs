// Stand-in for the iTween tweening library (not iTween itself): MoveTo and PunchScale as src/ calls
// them, run over scaled time by a component on the moved object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

    public enum EaseType {
        spring
    }

    bool punch;
    bool local;
    bool moving;
    Hashtable args;
    Vector3 from;
    Vector3 to;
    float time;
    float delay;
    float elapsed;

    public static Hashtable Hash(params object[] args) {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    // Moves to x, y, z (those given) after delay, over time, ending exactly on the target.
    public static void MoveTo(GameObject target, Hashtable args) {
        Launch(target, args, false);
    }

    // Shakes localScale by x, y, z over time and brings it back where it was.
    public static void PunchScale(GameObject target, Hashtable args) {
        Launch(target, args, true);
    }

    // A new tween replaces the one of the same kind running on the object.
    static void Launch(GameObject target, Hashtable args, bool punch) {
        foreach (Component component in target.components.ToArray()) {
            iTween running = component as iTween;
            if (running != null && running.punch == punch) {
                running.Stop();
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.punch = punch;
        tween.args = args;
        tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.time = Value(args, "time", 1f);
        tween.delay = Value(args, "delay", 0f);
        if (punch) {
            tween.from = tween.transform.localScale;
            tween.to = new Vector3(Value(args, "x", 0f), Value(args, "y", 0f), Value(args, "z", 0f));
        }
    }

    static float Value(Hashtable args, string key, float otherwise) {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    void Update() {
        elapsed += Time.deltaTime;
        if (elapsed < delay) {
            return;
        }
        if (!punch && !moving) {
            moving = true;
            from = local ? transform.localPosition : transform.position;
            to = new Vector3(Value(args, "x", from.x), Value(args, "y", from.y), Value(args, "z", from.z));
        }
        float t = Math.Min(1f, (elapsed - delay) / time);
        if (punch) {
            // A damped wobble around the original scale.
            float wobble = MathF.Sin(t * MathF.PI * 4f) * (1f - t);
            transform.localScale = from + new Vector3(to.x * wobble, to.y * wobble, to.z * wobble);
        }
        else {
            // The spring ease overshoots the target and settles back onto it.
            float s = 1f - MathF.Pow(1f - t, 3f) * MathF.Cos(t * MathF.PI * 2.5f);
            Vector3 position = t >= 1f ? to : from + new Vector3((to.x - from.x) * s, (to.y - from.y) * s, (to.z - from.z) * s);
            if (local) {
                transform.localPosition = position;
            }
            else {
                transform.position = position;
            }
        }
        if (t >= 1f) {
            Stop();
        }
    }

    // A punch stopped early puts the scale back where it was.
    void Stop() {
        if (punch) {
            transform.localScale = from;
        }
        enabled = false;
        gameObject.components.Remove(this);
    }
}
