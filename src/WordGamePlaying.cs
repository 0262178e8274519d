using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The word game: deals the level's word as shuffled CharBox tiles; a tap moves a tile to the
/// answer row or back, and a spelled word raises the level.
/// </summary>
public class WordGamePlaying : MonoBehaviour
{
    public static WordGamePlaying Inst;
    public Sprite[] AlaphBetsSprites;
    public CharBox charBoxPrefeb;
    public Transform lettersRow, answerRow;

    internal List<CharBox> charBoxes = new List<CharBox>();
    internal List<ChangeParent> answer = new List<ChangeParent>();
    internal string word;

    void Awake()
    {
        Inst = this;
    }

    void Start()
    {
        DealWord();
    }

    void DealWord()
    {
        foreach (CharBox box in charBoxes)
        {
            Destroy(box.gameObject);
        }
        charBoxes.Clear();
        answer.Clear();
        // Past the last word the list starts over.
        word = GS.Inst.WordsList[GS.Inst.playerDetail.wordGameLastLevel % GS.Inst.WordsList.Length];
        char[] letters = word.ToCharArray();
        GS.Inst.Shuffle(letters);
        for (int i = 0; i < letters.Length; i++)
        {
            CharBox box = Instantiate(charBoxPrefeb, lettersRow, false);
            box.id = i;
            box.SetValue(letters[i].ToString());
            charBoxes.Add(box);
        }
    }

    internal void ChangeCharBoxParent(int id)
    {
        GS.Inst.PlaySFX();
        ChangeParent moved = answer.Find(c => c.box.id == id);
        if (moved == null)
        {
            moved = new ChangeParent();
            moved.box = charBoxes[id];
            moved.target = moved.box.transform;
            answer.Add(moved);
            moved.target.SetParent(answerRow, false);
        }
        else
        {
            answer.Remove(moved);
            moved.target.SetParent(lettersRow, false);
        }

        string spelled = string.Empty;
        foreach (ChangeParent c in answer)
        {
            spelled += c.box.sideValue;
        }
        if (spelled == word)
        {
            GS.Inst.playerDetail.wordGameLastLevel++;
            GS.Inst.OnBackToGame();
            DealWord();
        }
    }
}
