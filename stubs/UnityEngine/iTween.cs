// Replacement for the iTween plug-in: MoveTo (world position) and ScaleTo (local scale) tween a
// target from its current value to the given one over the given seconds of scaled time and land
// exactly on it. A call with the target already running keeps that tween; another target
// replaces it from the current value.
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool scale, done;
    Vector3 from, to;
    float duration, elapsed;

    public static void MoveTo(GameObject target, Vector3 position, float time) => Tween(target, false, position, time);
    public static void ScaleTo(GameObject target, Vector3 scale, float time) => Tween(target, true, scale, time);

    static void Tween(GameObject target, bool scale, Vector3 to, float time)
    {
        iTween running = null;
        foreach (var c in target.components)
            if (c is iTween tween && tween.scale == scale && !tween.done) running = tween;
        if (running != null && running.to == to) return;
        if (running == null) running = target.AddComponent<iTween>();
        running.scale = scale;
        running.from = running.Value;
        running.to = to;
        running.duration = time;
        running.elapsed = 0;
    }

    Vector3 Value
    {
        get => scale ? transform.localScale : transform.position;
        set { if (scale) transform.localScale = value; else transform.position = value; }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= duration)
        {
            Value = to;
            done = true;
            Destroy(this);
        }
        else Value = Vector3.Lerp(from, to, elapsed / duration);
    }
}
