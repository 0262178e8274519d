/*
 * Tests of the word game opened from the menu. A level's word is dealt as CharBox tiles under
 * "Letters", and a tap moves a tile to "Answer" and back. Spelling the word raises and saves the
 * level, then deals the next word.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WordGameTests : Game
{
    static CharBox[] Row(string name) => Find(name).transform.Cast<Transform>().Select(t => t.GetComponent<CharBox>()).ToArray();

    [Fact]
    public void TheLevelsWordIsDealtAsTilesThatMoveToTheAnswerAndBack()
    {
        Start();
        Click("WordGame");
        CharBox[] letters = Row("Letters");
        // The letters are sorted so the check does not depend on the order they were dealt in.
        Assert.Equal("OSS", new string(letters.Select(b => b.sideValue[0]).OrderBy(c => c).ToArray()));
        Assert.All(letters, b => Assert.Equal(b.sideValue, Sprite(b.gameObject)));

        Engine.Tap(letters[1].button);
        Assert.Equal(new[] { letters[1] }, Row("Answer"));
        Engine.Tap(letters[1].button);
        Assert.Empty(Row("Answer"));
        Assert.Equal(3, Row("Letters").Length);
    }

    [Fact]
    public void ASpelledWordRaisesTheSavedLevelAndDealsTheNext()
    {
        Start();
        Click("WordGame");
        foreach (char c in "SOS")
            Engine.Tap(Row("Letters").First(b => b.sideValue == c.ToString()).button);
        Assert.Equal(1, GS.Inst.playerDetail.wordGameLastLevel);
        Assert.Contains("\"wordGameLastLevel\":1", PlayerPrefs.GetString("myProfile"));
        Assert.Empty(Row("Answer"));
        // Level 1 deals the letters A, C and T.
        Assert.Equal("ACT", new string(Row("Letters").Select(b => b.sideValue[0]).OrderBy(c => c).ToArray()));
    }
}
