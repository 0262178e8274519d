/*
 * Drives a settings panel. Buttons pass a string key to OnSettingBtnClick, which plays a sound
 * effect and then toggles sound, starts the remove-ads purchase, handles restore, or closes the
 * panel, and Escape acts as back. Closing fires the Animator's FadeOut trigger and destroys the
 * panel 0.3 seconds later. Alerts and the preloader are instantiated under MenuUIScript.Inst's
 * transform.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (Animator))]
public class SettingUI : MonoBehaviour {
    public Image soundOnOff;
    public Sprite[] sounds;

    private Animator _fadeOut;

    void Awake () {
        _fadeOut = GetComponent<Animator> ();
    }

    void Start () {
        // Sprite 0 means sound on and 1 means off; toggling uses the same mapping.
        soundOnOff.sprite = sounds[GS.Inst.isSound ? 0 : 1];
    }

    void Update () {
        // Escape takes the same path as the back button, including the click sound.
        if (Input.GetKeyDown (KeyCode.Escape)) {
            OnSettingBtnClick ("back");
        }
    }
    public void OnSettingBtnClick (string str) {
        GS.Inst.PlaySFX ();

        switch (str) {
            case "sound":
                GS.Inst.isSound = !GS.Inst.isSound;
                
                soundOnOff.sprite = sounds[GS.Inst.isSound?0:1];
                break;
            case "removeads": //For remove removeads

                // When the Restored flag is set, only an alert is shown and no purchase starts.
                if (InAppPurchase.Inst.Restored) {
                    AlertUI a = Instantiate (GS.Inst.alertPrefeb, MenuUIScript.Inst.transform, false); // show alert popup
                    a.Title.text = "Alert";
                    a.SubText.text = "You have already subscribe remove ads! Please restore it";
                } else {
                    // Without internet only an alert appears; otherwise the preloader prefab is
                    // shown and pack 0 is requested.
                    if (GS.Inst.internetAvail) {
                        Instantiate (GS.Inst.preLoader, MenuUIScript.Inst.transform, false);
                        //removeads one time purchase 
                        InAppPurchase.Inst.PurchasePack (0);
                    } else {
                        AlertUI a = Instantiate (GS.Inst.alertPrefeb, MenuUIScript.Inst.transform, false);
                        a.Title.text = "Alert";
                        a.SubText.text = "Internet not reachable! Please check your internet connection";
                    }

                }
                break;

            case "restore":
                // Restore checks internet availability before looking at any purchase flag.
                if (GS.Inst.internetAvail) {
                    if (InAppPurchase.Inst.Restored) { //if remove adds already purchase
                        InAppPurchase.Inst.UpdateRestoredInfo ();
                        AlertUI a = Instantiate (GS.Inst.alertPrefeb, MenuUIScript.Inst.transform, false);
                        a.Title.text = "Alert";
                        a.SubText.text = "Your remove ads purchase subscription restore success";
                    } else {
                        // When Restored is false, the message shown depends on
                        // AdmobManagar.Inst.isAdsVisible.
                        if (!AdmobManagar.Inst.isAdsVisible) {
                            AlertUI a = Instantiate (GS.Inst.alertPrefeb, MenuUIScript.Inst.transform, false);
                            a.Title.text = "Alert";
                            a.SubText.text = "You have already subscribe remove ads";
                        } else {
                            AlertUI a = Instantiate (GS.Inst.alertPrefeb, MenuUIScript.Inst.transform, false);
                            a.Title.text = "Alert";
                            a.SubText.text = "Opps !! You have not purchase any pack";
                        }
                    }
                } else {
                    AlertUI a = Instantiate (GS.Inst.alertPrefeb, MenuUIScript.Inst.transform, false);
                    a.Title.text = "Alert";
                    a.SubText.text = "Internet not reachable! Please check your internet connection";
                }
                break;

            case "back":
                StartCoroutine(HideAnimation ());
                break;

        }
        
    }

    IEnumerator HideAnimation () {
        EndAnimation ();
        // A realtime wait ignores Time.timeScale, so the panel is still destroyed when the game is
        // paused.
        yield return new WaitForSecondsRealtime (0.3f);
        Destroy (gameObject);
    }
    void EndAnimation () {
        _fadeOut.SetTrigger ("FadeOut");
        // Values run 0..9, and 0–2 show an interstitial, a 3 in 10 chance.
        int value = Random.Range (0, 10);
        if (value <= 2) {
            AdmobManagar.Inst.ShowInterstial ();
        }
    }
}
