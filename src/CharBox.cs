/*
 * A letter tile that shows the alphabet sprite matching its value and reports its id to
 * WordGamePlaying when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharBox : MonoBehaviour
{
    public Button button;
    public Image CharImage;
    public int id;
    public string sideValue = string.Empty;
    public int lastResultId;

    // Use this for initialization
    void Start()
    {

    }

    public void SetValue(string str)
    {
        sideValue = str;

        // Takes the first sprite whose name matches ignoring case, e.g. "a" finds "A"; with no
        // match the current sprite stays.
        for (int i = 0; i < WordGamePlaying.Inst.AlaphBetsSprites.Length; i++)
        {
            if (WordGamePlaying.Inst.AlaphBetsSprites[i].name.ToLower() == sideValue.ToLower())
            {
                CharImage.sprite = WordGamePlaying.Inst.AlaphBetsSprites[i];
                break;
            }
        }
    }

    public void OnClick()
    {
        WordGamePlaying.Inst.ChangeCharBoxParent(id);
    }
}
