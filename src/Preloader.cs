/*
 * Each Awake stores this instance in the static Inst, so Inst refers to the latest one.
 */
using UnityEngine;

public class Preloader : MonoBehaviour
{
    public static Preloader Inst;

    private void Awake ()
    {
        Inst = this;
    }
}
