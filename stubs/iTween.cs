// Stand-in for the iTween animation plug-in: ScaleTo sets the named axes of localScale, at once or
// eased out over "time" seconds of frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutExpo }

    Vector3 from, to;
    float time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 scale = target.transform.localScale, to = scale;
        if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
        if (args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
        if (args.Contains("z")) to.z = Convert.ToSingle(args["z"]);
        // A missing "time" sets the scale at once here, unlike iTween's one-second default, and
        // any "easetype" is ignored, with easeOutExpo always used.
        float time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 0;
        if (time <= 0)
        {
            target.transform.localScale = to;
            return;
        }
        iTween tween = target.AddComponent<iTween>();
        tween.from = scale;
        tween.to = to;
        tween.time = time;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float k = Math.Min(1, elapsed / time);
        transform.localScale = Vector3.Lerp(from, to, k >= 1 ? 1 : 1 - MathF.Pow(2, -10 * k));
        if (k >= 1) enabled = false;
    }
}
