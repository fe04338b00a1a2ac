// Stand-in of the iTween animation library (not the library): PunchScale and ScaleTo alone,
// written from the game's calls. Both change localScale frame by frame in scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInBack
    }

    private bool punch;
    private Vector3 amount;
    private Vector3 from;
    private float duration;
    private float delay;
    private float elapsed;
    private bool begun;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>Swings the scale by x, y and z and settles back to it over "time" seconds.</summary>
    public static void PunchScale(GameObject target, Hashtable args)
    {
        Add(target, args, true);
    }

    /// <summary>After "delay" seconds, scales to x, y and z over "time" seconds, easing in back.</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Add(target, args, false);
    }

    private static void Add(GameObject target, Hashtable args, bool punch)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.punch = punch;
        tween.amount = new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z"));
        tween.duration = Number(args, "time");
        tween.delay = Number(args, "delay");
    }

    private static float Number(Hashtable args, string key)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay)
        {
            return;
        }
        if (!begun)
        {
            from = transform.localScale;
            begun = true;
        }
        float p = Mathf.Clamp01((elapsed - delay) / duration);
        if (punch)
        {
            transform.localScale = from + amount * (float)(Math.Sin(p * Math.PI * 4) * (1 - p));
        }
        else
        {
            const float back = 1.70158f;
            transform.localScale = from + (amount - from) * (p * p * ((back + 1) * p - back));
        }
        enabled = p < 1;
    }
}
