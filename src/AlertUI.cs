/*
 * An alert popup: any button click plays the shared click sound, and the "ok" button fades the
 * popup out through its Animator and then destroys it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Animator))]
public class AlertUI : MonoBehaviour
{
    public Text Title;
    public Text SubText;

    Animator _fadeOut;

    private void Awake()
    {
        _fadeOut = GetComponent<Animator>();
    }

    public void OnAlertBtnClick(string str)
    {
        GS.Inst.PlaySFX();
        switch (str)
        {
            case "ok":
                if (SubText.text.Contains("login with facebook"))
                {

                }

                StartCoroutine(HideAnimation());
                break;
        }
    }
    IEnumerator HideAnimation()
    {
        _fadeOut.SetTrigger("FadeOut");
        // Realtime wait so the fade still finishes when Time.timeScale is zero.
        yield return new WaitForSecondsRealtime(0.3f);
        Destroy(gameObject);
    }
}
