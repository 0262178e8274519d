/*
 * Runs an SOS board game on a square grid of SOSCell buttons, either between two local players or
 * against a computer player driven from Update. setGrid picks the size and builds the board. Each
 * placement, whether tapped or made by the computer, goes into CheckIsWinner, which rescans every
 * filled cell for new S-O-S lines, scores and draws them, and passes the turn only when none was
 * found. The static ongridselect event lets the filled cell disable its own button, and ShowWinner
 * ends the game once no button is interactable. Turn, scores, found lines and drawn line objects
 * are shared fields that Reset clears for a new round.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayingScript : MonoBehaviour {
    public SOSCell prefeb;

    public GameObject lineObj;

    public GameObject SelectionPopup;
    public Button SButton;
    public Button OButton;

    public Text Player1ScoreText;
    public Text Player2ScoreText;

    public Text Player1Title;
    public Text Player2Title;

    public GameObject WinnerPopup;
    public GameObject WinObj;
    public GameObject[] WinLost;
    public Text WinnerText;

    private GridLayoutGroup grid;
    /// <summary>
    /// Letter "S" or "O" that the next placement writes; setPlayerSide is its only writer.
    /// </summary>
    private string playerSide;

    /// <summary>
    /// Board edge length; gridArr is indexed [row, column] in creation order, so a cell's id is row
    /// * xy + column.
    /// </summary>
    private int xy;
    private SOSCell[,] gridArr;

    private int player1Score = 0;
    private int player2Score = 0;

    /// <summary>
    /// Every non-empty cell placed so far, without duplicates; CheckIsWinner walks it on every move
    /// and only Reset empties it.
    /// </summary>
    private List<SOSCell> allPosibleGridArr = new List<SOSCell>();
    /// <summary>
    /// Every scored triple, kept so IsDrawLine can refuse to score the same line twice.
    /// </summary>
    private List<SOSCell[]> allCompleteSOSGridArr = new List<SOSCell[]>();
    private List<GameObject> lineArr = new List<GameObject>();

    private bool _isPlayer1Turn = false;
    /// <summary>
    /// Computer wait timer: ChangeTurn and each computer move set it to 10, and Update acts once it
    /// reaches 30.
    /// </summary>
    public float delay;
    /// <summary>
    /// Cursor into allPosibleGridArr shared by the recursive CheckIsWinner calls; it goes back to 0
    /// when a walk finishes.
    /// </summary>
    private int index;
    /// <summary>
    /// Whether the current move scored any line, which decides whether the turn passes.
    /// </summary>
    private bool _isDrawLine = false;
    /// <summary>
    /// Completing moves the computer has made this turn; ChangeTurn resets it.
    /// </summary>
    private int _compLineCoun;

    /// <summary>
    /// Raised with a cell id whenever a cell is filled; every enabled SOSCell listens, and the one
    /// with that id disables its button.
    /// </summary>
    public static event System.Action<int> ongridselect;

    /// <summary>
    /// ChangeTurn flips _isPlayer1Turn from false to true, so player 1 moves first, with "S"
    /// preselected.
    /// </summary>
    void Start () {
        ChangeTurn ();
        setPlayerSide ("S");
        grid = gameObject.GetComponent<GridLayoutGroup> ();
        
        // Outside local mode the second player is the computer run from Update.
        if (!GS.Inst.isLocal) {
            Player2Title.text = "Computer";
        }
    }
    public void setGrid (Dropdown target) {// call by grid size change button
        // Dropdown index 0 gives a 2x2 board, and index 6 gives an 8x8 board.
        xy = target.value + 2;
        CreateBoard ();
        SelectionPopup.SetActive (false);
    }
    private void CreateBoard () {
        // The old cells are removed before new ones are created under the same transform.
        foreach (Transform child in transform)// first destroy all child
        {
            Destroy (child.gameObject);
        }
        // Cells shrink as the board grows: 8 gives 75, 7 gives 85, 6 gives 100, 5 gives 120, 4
        // gives 150, and anything else (2 or 3) gives 200. For example, dropdown index 3 gives xy
        // 5 and 120-unit cells.
        int dimention=xy == 8?75:(xy==7?85:(xy==6?100:(xy==5?120:(xy==4?150:200))));
        grid.cellSize = new Vector2 (dimention,dimention); // change size of grid acording to grid size selected

        gridArr = new SOSCell[xy, xy];
        int id = 0;
        for (int i = 0; i < xy; i++) {
            for (int j = 0; j < xy; j++) {
                // Cells are parented to this object, so the GridLayoutGroup lays them out. Ids run
                // row by row, so on a 5x5 board the cell at row 2, column 3 gets id 13.
                SOSCell cell = Instantiate (prefeb, transform, false);
                cell.id = id;
                cell.setControllerRefrence (this);
                id++;
                gridArr[i, j] = cell;
                
            }
        }


        
    }

    /// <summary>
    /// The event is raised only when a listener is attached, because invoking a null delegate would
    /// throw.
    /// </summary>
    public static void Ongridselecttion(int id)
    {
        if (ongridselect != null)
        {
            ongridselect(id);
        }
    }

    private void Update()
    {
        // The AI runs only on the computer's turn in non-local mode; in local mode both players
        // tap cells.
        if(!_isPlayer1Turn && !GS.Inst.isLocal)
        {
            // delay grows by its own value times the frame time, so it compounds. Starting at 10,
            // it passes 30 after about 1.1 seconds (10·e^t = 30, t = ln 3).
            delay +=delay*Time.deltaTime;
            if(delay>=30)
            {
                // Looks for an empty cell that would complete an S-O-S, along with the letter to
                // place there.
                GridData posibleGrid=GetPosibleGrid();
                // The fallback random cell; integer Random.Range excludes its maximum, so both
                // coordinates fall in 0..xy-1.
                int x=Random.Range(0,xy);
                int y=Random.Range(0,xy);
                // Cap on completing moves per turn, rerolled on each try: xy..2xy-1, for example
                // 5..9 on a 5x5 board. Once _compLineCoun reaches it, the computer plays random
                // cells instead.
                int lineCoun=Random.Range(xy,xy*2);
                
                if(posibleGrid!=null&&posibleGrid.grid!=null&&_compLineCoun<lineCoun)
                {
                    setPlayerSide(posibleGrid.playerSide);
                    // The button is disabled first; SetComputerSide then writes the letter and
                    // runs CheckIsWinner.
                    posibleGrid.grid.GetComponentInParent<Button>().interactable=false;
                    posibleGrid.grid.SetComputerSide();
                    delay=10;
                    _compLineCoun++;

                }
                else
                {
                    // If the random cell is already filled, nothing happens and delay stays at 30
                    // or more, so another random cell is tried next frame.
                    if(gridArr[y,x].GetComponentInParent<Button>().interactable)
                    {
                        // Three S and three O entries give each letter even odds.
                        List<string> sideArr=new List<string>{"S","O","S","O","S","O"};
                        setPlayerSide(sideArr[Random.Range(0,sideArr.Count)]);
                        gridArr[y,x].GetComponentInParent<Button>().interactable=false;
                        gridArr[y,x].SetComputerSide();
                        delay=10;
                    }
                }
                
            }
            
        }
        
    }
    public void setPlayerSide (string sideValue) {
        // The button of the chosen letter is disabled and the other stays clickable; for example,
        // "S" leaves only OButton enabled. Any other value disables both.
        SButton.interactable = sideValue == "O" ? true : false;
        OButton.interactable = sideValue == "S" ? true : false;
        playerSide = sideValue;
    }
    public string GetPlayerSideValue () {
        return playerSide;
    }
    /// <summary>
    /// In local mode this always reports true, so either player's tap is accepted.
    /// </summary>
    public bool IsPlayer1Turn () {
        return GS.Inst.isLocal?true:_isPlayer1Turn;
    }
    public bool IsGuestUserTurn () {
        return !_isPlayer1Turn;
    }
    /// <summary>
    /// Called once per placement with isTaped true. It then calls itself with isTaped false for
    /// each entry of allPosibleGridArr through index, so every filled O is re-examined as the
    /// middle of a line, and a line completed by placing an S is found when its O is visited. The
    /// turn passes only if nothing scored during the whole walk, and ShowWinner follows.
    /// </summary>
    public void CheckIsWinner (SOSCell currentGrid, bool isTaped) { //finding all relative sos combination and draw line
        if (isTaped) {
            _isDrawLine = false;
        }
        // The first match uses this array and each later match gets a new one, so every stored
        // triple is a separate array.
        SOSCell[] arr = new SOSCell[3];
        List<SOSCell[]> allPosibleLineDrawArr = new List<SOSCell[]> ();
        SOSCell curGrid = null;
        SOSCell firstGrid = null;
        SOSCell secondGrid = null;
        SOSCell thirdGrid = null;
        SOSCell fourthGrid = null;
        SOSCell fifthGrid = null;
        SOSCell sixthGrid = null;
        SOSCell sevenGrid = null;
        SOSCell eightGrid = null;

        // The placed cell joins the list unless it is empty or already there.
        AddGidElementInArr (allPosibleGridArr, currentGrid);
        for (int i = 0; i < xy; i++) {
            for (int j = 0; j < xy; j++) {
                curGrid = gridArr[i, j];
                // Only an O can be the middle of S-O-S, so neighbours are looked up only for an O.
                // For an S they stay null and none of the four checks below can pass.
                if (curGrid.id == currentGrid.id && currentGrid.GetSideValue () == "O") {
                    AddGidElementInArr (allPosibleGridArr, curGrid);
                    // Neighbours past the edge are null. first/second are left and right,
                    // third/fourth up and down, fifth/sixth one diagonal, seven/eight the other;
                    // for example, an O in row 0 has no third, fifth or seven.
                    if (j - 1 > -1) {
                        firstGrid = gridArr[i, j - 1];
                    } else {
                        firstGrid = null;
                    }
                    if (j + 1 < xy) {
                        secondGrid = gridArr[i, j + 1];
                    } else {
                        secondGrid = null;
                    }

                    if (i - 1 > -1) {
                        thirdGrid = gridArr[i - 1, j];
                    } else {
                        thirdGrid = null;
                    }
                    if (i + 1 < xy) {
                        fourthGrid = gridArr[i + 1, j];
                    } else {
                        fourthGrid = null;
                    }
                    if (i - 1 > -1 && j - 1 > -1) {
                        fifthGrid = gridArr[i - 1, j - 1];
                    } else {
                        fifthGrid = null;
                    }
                    if (i + 1 < xy && j + 1 < xy) {
                        sixthGrid = gridArr[i + 1, j + 1];
                    } else {
                        sixthGrid = null;
                    }
                    if (i - 1 > -1 && j + 1 < xy) {
                        sevenGrid = gridArr[i - 1, j + 1];
                    } else {
                        sevenGrid = null;
                    }
                    if (i + 1 < xy && j - 1 > -1) {
                        eightGrid = gridArr[i + 1, j - 1];
                    } else {
                        eightGrid = null;
                    }
                    // Neighbours join the list so the walk revisits cells around each O; empty
                    // ones are skipped.
                    AddGidElementInArr (allPosibleGridArr, firstGrid);
                    AddGidElementInArr (allPosibleGridArr, secondGrid);
                    AddGidElementInArr (allPosibleGridArr, thirdGrid);
                    AddGidElementInArr (allPosibleGridArr, fourthGrid);
                    AddGidElementInArr (allPosibleGridArr, fifthGrid);
                    AddGidElementInArr (allPosibleGridArr, sevenGrid);
                    AddGidElementInArr (allPosibleGridArr, eightGrid);
                    AddGidElementInArr (allPosibleGridArr, sixthGrid);

                }
            }
            if (curGrid.id == currentGrid.id) {
                break;
            }
        }
        // Each pair lies on opposite sides of the O, so a pair of two S cells forms one S-O-S,
        // stored as end, centre, end.
        if (
            firstGrid && secondGrid &&
            firstGrid.GetSideValue () == secondGrid.GetSideValue () &&
            firstGrid.GetSideValue () == "S") {
            arr[0] = firstGrid;
            arr[1] = currentGrid;
            arr[2] = secondGrid;
            allPosibleLineDrawArr.Add (arr);
        }
        if (
            thirdGrid && fourthGrid &&
            thirdGrid.GetSideValue () == fourthGrid.GetSideValue () &&
            thirdGrid.GetSideValue () == "S") {
            arr = new SOSCell[3];
            arr[0] = thirdGrid;
            arr[1] = currentGrid;
            arr[2] = fourthGrid;
            allPosibleLineDrawArr.Add (arr);
        }
        if (
            fifthGrid && sixthGrid &&
            fifthGrid.GetSideValue () == sixthGrid.GetSideValue () &&
            fifthGrid.GetSideValue () == "S") {
            arr = new SOSCell[3];
            arr[0] = fifthGrid;
            arr[1] = currentGrid;
            arr[2] = sixthGrid;
            allPosibleLineDrawArr.Add (arr);
        }
        if (
            sevenGrid && eightGrid &&
            sevenGrid.GetSideValue () == eightGrid.GetSideValue () &&
            sevenGrid.GetSideValue () == "S") {
            arr = new SOSCell[3];
            arr[0] = sevenGrid;
            arr[1] = currentGrid;
            arr[2] = eightGrid;
            allPosibleLineDrawArr.Add (arr);
        }
        

        //  allPosibleLineDrawArr = arr  contain all combination of sos
        for (int z = 0; z < allPosibleLineDrawArr.Count; z++) {
            arr = allPosibleLineDrawArr[z];
            // IsDrawLine rejects triples already in allCompleteSOSGridArr, so rescans don't score
            // old lines again.
            if (IsDrawLine (arr)) {
                _isDrawLine = true;
                IncreaseScore ();
                allCompleteSOSGridArr.Add (arr);
                // The line runs between the button positions of the two S cells.
                DrawLine (arr[0].button.transform.position, arr[2].button.transform.position, new Color32 (70, 135, 8, 255));
            }
        }
        // The current entry is passed and then index advances; the walk ends when index reaches
        // Count. Cells added to the list during the walk are visited too.
        if (index < allPosibleGridArr.Count) {
            CheckIsWinner (allPosibleGridArr[index++], false);
        } else {
            index = 0;
            Debug.Log ("_isDrawLine === " + _isDrawLine);
            // A move that scored keeps the turn.
            if (!_isDrawLine) {
                ChangeTurn ();
            }
            ShowWinner ();
        }
    }
    /// <summary>
    /// The point goes to the mover, because the turn changes only after the walk ends.
    /// </summary>
    private void IncreaseScore () {
        if (_isPlayer1Turn) {
            player1Score++;
            Player1ScoreText.text = string.Empty + player1Score;
        } else {
            player2Score++;
            Player2ScoreText.text = string.Empty + player2Score;
        }
    }
    /// <summary>
    /// Accepts only cells that are present, non-empty and not yet listed; !grid uses Unity's object
    /// check.
    /// </summary>
    private void AddGidElementInArr (List<SOSCell> arr, SOSCell grid) {
        if (!grid) return;
        if (arr.Contains (grid)) return;
        if (grid.GetSideValue () == string.Empty) return;
        arr.Add (grid);
    }
    /// <summary>
    /// Compares ids position by position. Triples are always built in the same neighbour order, so
    /// the same line gives the same order, and matching all three positions means it was already
    /// scored.
    /// </summary>
    private bool IsDrawLine (SOSCell[] arr) {
        bool canDraw = true;
        for (int i = 0; i < allCompleteSOSGridArr.Count; i++) {
            SOSCell[] existingArr = allCompleteSOSGridArr[i];
            int count = 0;
            for (int j = 0; j < 3; j++) {
                if (existingArr[j].id == arr[j].id) {
                    count++;
                }
            }
            if (count == 3) {
                canDraw = false;
                break;
            }
        }
        return canDraw;
    }
    private void DrawLine (Vector3 start, Vector3 end, Color32 color) {
        // The line object is a child of the board and starts at the first S.
        GameObject line = Instantiate (lineObj, transform, false);
        line.transform.position = start;
        LineRenderer lr = line.AddComponent<LineRenderer> ();
        // Only lines found on player 2's turn get a colour set here.
        if(!_isPlayer1Turn)
        lr.material.color =GS.Inst.HexToColor("660000");
        // Both ends are shifted by -1 in z, offsetting the line from the cells in depth.
        start.z = start.z - 1;
        end.z = end.z - 1;
        lr.SetPosition (0, start);
        lr.SetPosition (1, end);
        lineArr.Add (line);
    }
    private void ChangeTurn () {
        // Resetting these gives the computer a fresh cap and the full wait each time a turn
        // starts.
        _compLineCoun=0;
        delay=10;
        _isPlayer1Turn = !_isPlayer1Turn;
        // Red marks the score and title of the player whose turn it is.
        Color32 turnColor = new Color32 (255, 0, 0, 255);
        Color32 whiteColor = new Color32 (255, 255, 255, 255);
        if (_isPlayer1Turn) {
            Player1ScoreText.color = turnColor;
            Player2ScoreText.color = whiteColor;
            Player1Title.color = turnColor;
            Player2Title.color = whiteColor;

        } else {
            Player1ScoreText.color = whiteColor;
            Player2ScoreText.color = turnColor;
            Player1Title.color = whiteColor;
            Player2Title.color = turnColor;
        }
    }
    /// <summary>
    /// Scans row by row with each cell as the middle, trying horizontal, vertical, diagonal and
    /// anti-diagonal in that order, and returns the first line with a fillable gap. It returns null
    /// only when xy is 0; otherwise it returns a GridData whose grid is null when nothing is found.
    /// </summary>
    public GridData GetPosibleGrid()
    {
        GridData results=null;
        SOSCell firstGrid=null, currentGrid=null, secondGrid=null;
        for (int i = 0; i < xy; i++) {
            for (int j = 0; j < xy; j++) {
                currentGrid = gridArr[i, j];
                if (j - 1 > -1) {
                    firstGrid = gridArr[i, j - 1];
                } else {
                    firstGrid = null;
                }
                if (j + 1 < xy) {
                    secondGrid = gridArr[i, j + 1];
                } else {
                    secondGrid = null;
                }
                results = CheckAndReturnGrid (firstGrid,currentGrid,secondGrid);
                if(results.grid)
                {
                    return results;
                }
                
                if (i - 1 > -1) {
                    firstGrid = gridArr[i - 1, j];
                } else {
                    firstGrid = null;
                }
                if (i + 1 < xy) {
                    secondGrid = gridArr[i + 1, j];
                } else {
                    secondGrid = null;
                }
                results = CheckAndReturnGrid (firstGrid,currentGrid,secondGrid);
                if(results.grid)
                {
                    return results;
                }
                if (i - 1 > -1 && j - 1 > -1) {
                    firstGrid = gridArr[i - 1, j - 1];
                } else {
                    firstGrid = null;
                }
                if (i + 1 < xy && j + 1 < xy) {
                    secondGrid = gridArr[i + 1, j + 1];
                } else {
                    secondGrid = null;
                }
                results = CheckAndReturnGrid (firstGrid,currentGrid,secondGrid);
                if(results.grid)
                {
                    return results;
                }
                if (i - 1 > -1 && j + 1 < xy) {
                    firstGrid = gridArr[i - 1, j + 1];
                } else {
                    firstGrid = null;
                }
                if (i + 1 < xy && j - 1 > -1) {
                    secondGrid = gridArr[i + 1, j - 1];
                } else {
                    secondGrid = null;
                }
                results = CheckAndReturnGrid (firstGrid,currentGrid,secondGrid);
                if(results.grid)
                {
                    return results;
                }

                
                
            }
        }
        return results;
        
    }

    /// <summary>
    /// Arguments are end, middle, end. S-empty-S places an O in the middle; empty-O-S places an S
    /// at the first end; S-O-empty places an S at the third end. A later match overwrites an
    /// earlier one.
    /// </summary>
    GridData CheckAndReturnGrid(SOSCell firstGrid,SOSCell secondGrid,SOSCell thirdGrid)
    {
        
        GridData results=new GridData();
        
        if (firstGrid && thirdGrid &&
            firstGrid.GetSideValue () == thirdGrid.GetSideValue () &&
            firstGrid.GetSideValue () == "S"){
                if(secondGrid&&secondGrid.GetSideValue()==string.Empty)
                {
                    results.grid=secondGrid;
                    results.playerSide="O";
                }
                
            }
        if (secondGrid && thirdGrid &&
            secondGrid.GetSideValue()=="O" &&
            thirdGrid.GetSideValue () == "S"){
                if(firstGrid&&firstGrid.GetSideValue()==string.Empty)
                {
                    results.grid=firstGrid;
                    results.playerSide="S";
                }
                
            }
        if (secondGrid && firstGrid &&
            secondGrid.GetSideValue()=="O" &&
            firstGrid.GetSideValue () == "S"){
                if(thirdGrid&&thirdGrid.GetSideValue()==string.Empty)
                {
                    results.grid=thirdGrid;
                    results.playerSide="S";
                }
                
            }
        Debug.Log("Comp side ======= "+results.grid+"  "+results.playerSide);
        return results;
    }
    private void ShowWinner () {
        // xy stays 0 until setGrid runs, so there is nothing to count before a board exists.
        if (xy <= 0) return;
        int filledGrid = 0;
        for (int i = 0; i < xy; i++) {
            for (int j = 0; j < xy; j++) {
                // A disabled button marks a filled cell, since ongridselect disables each cell as
                // it is placed.
                if (!gridArr[i, j].button.IsInteractable ()) {
                    filledGrid++;
                }
            }
        }
        // The game ends only when every cell is filled, for example 25 disabled buttons on a 5x5
        // board.
        if (filledGrid == (xy * xy)) {

            // Player 1 is shown as "You"; WinLost index 0 means win, 1 loss and 2 draw.
            if (player1Score > player2Score) {
                SetWinnerText (0);
                GS.Inst.playerDetail.wonGame++;
                WinnerText.text = "You won the game.";
                // The won count is incremented before the report, so it includes this win.
                LeaderboardManager.Inst .AuthenticateANDReport(GS.Inst.playerDetail.wonGame*10);
            } else if (player1Score < player2Score) {
                SetWinnerText (1);
                WinnerText.text = Player2Title.text + " won the game.";
            } else {
                 SetWinnerText (2);
                WinnerText.text ="Opps !! match is draw.";
            }
            WinnerPopup.SetActive (true);
            // The popup's y scale grows from 0 to 1 over half a second.
            WinObj.transform.localScale = new Vector3 (1, 0, 1);
            iTween.ScaleTo (WinObj, iTween.Hash ("y", 1, "easetype", iTween.EaseType.easeOutExpo, "time", 0.5f));
            // The line objects are destroyed here, but lineArr keeps its entries until Reset
            // replaces the list.
            for (int i = 0; i < lineArr.Count; i++) {
                Destroy (lineArr[i]);
            }
            // Values run 0..9, and 0–5 show an interstitial, a 6 in 10 chance.
            int value = Random.Range (0, 10);
            if (value <= 5) {
                AdmobManagar.Inst.ShowInterstial ();
            }
        }

    }
    /// <summary>
    /// Only WinLost[value] stays active, and all the others are hidden.
    /// </summary>
    private void SetWinnerText(int value)
    {
        for(int i=0;i<WinLost.Length;i++)
        {
            WinLost[i].SetActive(i==value);
        }
    }

    #region Buttons Method
    /// <summary>
    /// Red on player 1's turn, blue on player 2's.
    /// </summary>
    public Color32 GetCurrentColor () {
        Color32 val = new Color32 (255, 0, 0, 255);
        if (!_isPlayer1Turn)
            val = new Color32 (0, 150, 200, 255);
        return val;
    }

    public void OnBackGame () {
        GS.Inst.fromPlay = true;

        StartCoroutine(GS.Inst.LoadNextLevelAsync ("MenuUI")); //loading next level
    }
    public void RestartGame () {
        Reset ();
        GS.Inst.playerDetail.gamePlayed++;
        WinnerPopup.SetActive (false);
    }
    #endregion
    /// <summary>
    /// Setting the flag to false and then calling ChangeTurn makes player 1 start again, which also
    /// resets the computer timer and cap; each cell's Reset re-enables its button and clears its
    /// letter.
    /// </summary>
    private void Reset () {

        for (int i = 0; i < xy; i++) {
            for (int j = 0; j < xy; j++) {
                gridArr[i, j].Reset ();
            }
        }
        _isPlayer1Turn = false;
        ChangeTurn ();

        for (int i = 0; i < lineArr.Count; i++) {
            Destroy (lineArr[i]);
        }
        player1Score = 0;
        Player1ScoreText.text = string.Empty + player1Score;
        player2Score = 0;
        Player2ScoreText.text = string.Empty + player2Score;
        lineArr = new List<GameObject> ();
        allPosibleGridArr.Clear ();
        allCompleteSOSGridArr.Clear ();
    }
}


/// <summary>
/// Result of the computer's search: the empty cell to fill and the letter to place there; a null
/// grid means nothing was found.
/// </summary>
[System.Serializable]
public class GridData
{
    public SOSCell grid;
    public string playerSide;
}
