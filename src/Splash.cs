/*
 * Sets GS.Inst.fromSplash, waits half a second, enables the splash animation, then after two more
 * seconds starts GS.Inst.LoadNextLevelAsync("MenuUI").
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Splash : MonoBehaviour
{
    public Animator SplashAnim;
    IEnumerator Start ()
    {
        GS.Inst.fromSplash = true;
        yield return new WaitForSecondsRealtime(0.5f);
        SplashAnim.enabled=true;
        yield return new WaitForSecondsRealtime(2.0f);
        StartCoroutine(GS.Inst.LoadNextLevelAsync("MenuUI"));
    }
}
