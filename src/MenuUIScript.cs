using UnityEngine;

/// <summary>
/// The "MenuUI" scene's script, and the parent of the settings panel, the alerts and the preloader.
/// </summary>
public class MenuUIScript : MonoBehaviour
{
    public static MenuUIScript Inst;

    void Awake()
    {
        Inst = this;
    }

    public void OnMenuBtnClick(string str)
    {
        GS.Inst.PlaySFX();
        switch (str)
        {
            case "setting":
                Instantiate(GS.Inst.SettingPrefeb, transform, false);
                break;
            case "computer":
                GS.Inst.isLocal = false;
                StartCoroutine(GS.Inst.LoadNextLevelAsync("GamePlay"));
                break;
            case "local":
                GS.Inst.isLocal = true;
                StartCoroutine(GS.Inst.LoadNextLevelAsync("GamePlay"));
                break;
            case "wordgame":
                StartCoroutine(GS.Inst.LoadNextLevelAsync("WordGame"));
                break;
        }
    }
}
