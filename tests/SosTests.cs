/*
 * Tests of the SOS board. Picking a size in the dropdown builds a grid of cells, and moves are
 * written as a letter and a cell index. They check that an SOS scores once, draws one line and
 * gives no extra point on the next move, that the computer moves after a delay, and what the
 * end-of-game popup, the win count and the leaderboard report show. The helpers read the "Board"
 * object: its children are the cells in index order, and any child with a LineRenderer is a
 * scoring line.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SosTests : Game
{
    /// <summary>
    /// The title of the player whose turn it is turns this red.
    /// </summary>
    static readonly Color red = new Color32(255, 0, 0, 255);
    static PlayingScript Play => Find("Board").GetComponent<PlayingScript>();
    static SOSCell Cell(int id) => Find("Board").transform.GetChild(id).GetComponent<SOSCell>();
    static LineRenderer[] Lines => Find("Board").transform.Cast<Transform>().Select(t => t.GetComponent<LineRenderer>()).Where(l => l).ToArray();

    static void Board(string opponent, int size)
    {
        Start();
        Click(opponent);
        // The option index is the size minus 2, so 8 picks option 6 and 3 picks option 1.
        Engine.Choose(Find("Size").GetComponent<Dropdown>(), size - 2);
    }

    /// <summary>Moves such as "S3 O4": the letter, then a tap on that cell.</summary>
    static void Moves(string moves)
    {
        foreach (string move in moves.Split(' '))
        {
            // move[..1] names the letter button, "S" or "O", and move[1..] is the cell index, so
            // "S12" taps cell 12.
            Click(move[..1]);
            Engine.Tap(Cell(int.Parse(move[1..])).button);
        }
    }

    [Fact]
    public void TheDropdownBuildsTheBoardAndHidesThePopup()
    {
        Board("PlayFriend", 8);
        Assert.Null(Find("SelectionPopup"));
        Assert.Equal(64, Find("Board").transform.childCount);
        // 8 cells of 75 units make rows 600 wide. Cell 7 is centred at 7 × 75 + 37.5 = 562.5, and
        // cell 8 starts the second row at (37.5, -112.5), so indices run row by row from the top
        // left.
        Assert.Equal(75, Find("Board").GetComponent<GridLayoutGroup>().cellSize.x);
        Assert.Equal(new Vector3(562.5f, -37.5f, 0), Cell(7).transform.position);
        Assert.Equal(new Vector3(37.5f, -112.5f, 0), Cell(8).transform.position);
    }

    [Theory]
    [InlineData("S3 S5 O4", 3, 5)]
    [InlineData("S1 S7 O4", 1, 7)]
    [InlineData("S0 S8 O4", 0, 8)]
    [InlineData("S2 S6 O4", 2, 6)]
    [InlineData("O4 S3 S5", 3, 5)]
    public void AnSosScoresOnceAndTheScorerMovesAgain(string moves, int from, int to)
    {
        Board("PlayFriend", 3);
        Moves(moves);
        Assert.Equal("1", Text("Player1Score"));
        Assert.Equal(red, Find("Player1Title").GetComponent<Text>().color);
        LineRenderer line = Assert.Single(Lines);
        Assert.Equal(Cell(from).transform.position - new Vector3(0, 0, 1), line.positions[0]);
        Assert.Equal(Cell(to).transform.position - new Vector3(0, 0, 1), line.positions[1]);

        // The scorer's next S leaves no new SOS, so the score and line count stay the same and the
        // turn passes to player 2.
        Moves(from == 0 ? "S2" : "S0");
        Assert.Equal("1", Text("Player1Score"));
        Assert.Equal("0", Text("Player2Score"));
        Assert.Single(Lines);
        Assert.Equal(red, Find("Player2Title").GetComponent<Text>().color);
    }

    [Fact]
    public void TheComputerCompletesAnOpenSos()
    {
        Board("PlayFriend", 3);
        Moves("S3 S5 S0");
        // After S3, S5 and S0 it is player 2's turn with the middle row open; clearing isLocal
        // hands that turn to the computer, which should take cell 4 with its own sprite and line
        // colour.
        GS.Inst.isLocal = false;
        Engine.Run(1.2f);
        Assert.Equal("O", Cell(4).GetSideValue());
        Assert.Equal("O2", Sprite(Cell(4).gameObject));
        Assert.Equal("1", Text("Player2Score"));
        Assert.Equal(GS.Inst.HexToColor("660000"), Assert.Single(Lines).material.color);
    }

    [Fact]
    public void TheComputerElsePutsALetterInAFreeCellAndPasses()
    {
        Board("PlayComputer", 3);
        Moves("S0");
        Engine.Run(1.2f);
        // Exactly two filled cells and player 1's turn again mean the computer placed one letter
        // without scoring.
        Assert.Equal(2, Enumerable.Range(0, 9).Count(i => Cell(i).GetSideValue() != ""));
        Assert.Equal(red, Find("Player1Title").GetComponent<Text>().color);
    }

    [Theory]
    [InlineData("S3 S5 O4 O0 O1 O2 O6 O7 O8", 0, "You won the game.")]
    [InlineData("S3 S5 O0 O4 O1 O2 O6 O7 O8", 1, "Friend won the game.")]
    [InlineData("O0 O1 O2 O3 O4 O5 O6 O7 O8", 2, "Opps !! match is draw.")]
    public void AFullBoardShowsTheWinner(string moves, int shown, string text)
    {
        Board("PlayFriend", 3);
        int reported = PlayGamesPlatform.Instance.reported.Count;
        Moves(moves);
        Assert.Equal(text, Text("WinnerText"));
        Assert.Equal(shown, Play.WinLost.ToList().FindIndex(w => w.activeSelf));
        Assert.Single(Play.WinLost, w => w.activeSelf);
        Assert.Empty(Lines);
        // 0.5 s lets the WinObj scale up to 1.
        Engine.Run(0.5f);
        Assert.Equal(1, Find("WinObj").transform.localScale.y);

        // Only a player-1 win counts in wonGame and sends a report, whose score is 10.
        int won = shown == 0 ? 1 : 0;
        Assert.Equal(won, GS.Inst.playerDetail.wonGame);
        Assert.Equal(won, PlayGamesPlatform.Instance.reported.Count - reported);
        if (won == 1) Assert.Equal(10, PlayGamesPlatform.Instance.reported.Last().score);
    }

    [Fact]
    public void RestartClearsTheBoardAndBackReturnsToTheMenu()
    {
        Board("PlayFriend", 3);
        Moves("S3 S5 O4 O0 O1 O2 O6 O7 O8");
        Click("Restart");
        Assert.Null(Find("WinnerPopup"));
        Assert.All(Enumerable.Range(0, 9), i => Assert.True(Cell(i).button.interactable));
        Assert.All(Enumerable.Range(0, 9), i => Assert.Equal("Blank", Sprite(Cell(i).gameObject)));
        Assert.Empty(Lines);
        Assert.Equal("0", Text("Player1Score"));
        Assert.Equal(red, Find("Player1Title").GetComponent<Text>().color);
        Assert.Equal(1, GS.Inst.playerDetail.gamePlayed);

        Click("Back");
        // One frame lets the switch back to the menu take effect.
        Engine.Frame();
        Assert.NotNull(Find("MenuUI"));
        Assert.Null(Find("Board"));
    }
}
