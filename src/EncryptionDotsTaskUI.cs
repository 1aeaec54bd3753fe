/*
 * Runs a three-round grid puzzle in which the player switches dots on a 7-column by 5-row board
 * until each row and column holds exactly the count shown beside it. OnInit resumes at the first
 * round whose quest step is not recorded and builds that round's limit labels. Child parsing wraps
 * every dot under "Dots" in a toggle. Each toggle change recounts all lines. A full match records
 * the round's quest step and resets the board for the next round, and a match on the last round
 * calls Completed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EncryptionDotsTaskUI : CommonTaskUI
{
    private const int DOTS_ROW_COUNT = 5;
    private const int DOTS_COLUMN_COUNT = 7;
    private const int TOTAL_LEVELS = 3;

    public Text levelPrefab;
    public Text limitCellPrefab;
    public Transform horizontalParentPrefab;
    public Transform verticalParentPrefab;

    private Transform horizontalParent;
    private Transform verticalParent;
    private Text levelText;

    private int currentLevel;
    private static Dictionary<string, int> vo;
    /// <summary>
    /// One array per round; each entry is the required dot count for one of the 5 board rows, in
    /// row order.
    /// </summary>
    private int[][] HORIZONTAL_LIMITERS = {
        new int[] {1,3,1,2,1},
        new int[] {4,1,5,0,4},
        new int[] {4,3,3,1,6}
    };
    /// <summary>
    /// Per-round column targets, one entry for each of the 7 columns.
    /// </summary>
    private int[][] VERTICAL_LIMITERS = {
        new int[] {0,0,5,0,1,2,0},
        new int[] {4,0,2,3,1,3,1},
        new int[] {4,1,3,2,3,1,3}
    };

    /// <summary>
    /// Round n counts as finished once questSteps[n] is recorded, so this order must match the rows
    /// of both limiter tables.
    /// </summary>
    private QuestStep[] questSteps = new QuestStep[]{
        QuestStep.LEVEL_5_ENCRYPTION_DOTS_TASK_ROUND1,
        QuestStep.LEVEL_5_ENCRYPTION_DOTS_TASK_ROUND2,
        QuestStep.LEVEL_5_ENCRYPTION_DOTS_TASK_ROUND3
    };

    private IndexToggleUI[,] dots = new IndexToggleUI[DOTS_COLUMN_COUNT, DOTS_ROW_COUNT];
    private List<Text> horizontalLimitCells = new List<Text>();
    private List<Text> verticalLimitCells = new List<Text>();

    private int[] verticalLineDots = new int[DOTS_COLUMN_COUNT];
    private int[] horizontalLineDots = new int[DOTS_ROW_COUNT];

    protected override void OnInit()
    {
        base.OnInit();

        horizontalParent = Instantiate(horizontalParentPrefab);
        horizontalParent.SetParent(transform, false);

        verticalParent = Instantiate(verticalParentPrefab);
        verticalParent.SetParent(transform, false);

        // Must run before parseLimits so the labels show the resumed round's targets rather than
        // round one's.
        updateProgress();

        parseLimits(HORIZONTAL_LIMITERS[currentLevel], horizontalParent, horizontalLimitCells);
        parseLimits(VERTICAL_LIMITERS[currentLevel], verticalParent, verticalLimitCells);

        levelText = Instantiate(levelPrefab);
        levelText.text = levelOfTotalLevels;
        levelText.transform.SetParent(transform, false);
    }

    private void updateProgress()
    {
        // Counts only the leading run of recorded steps. With round 1 done, round 2 not done and
        // round 3 done, currentLevel ends at 1.
        for (int i = 0; i < questSteps.Length; i++)
        {
            if (ClientDataVo.userData.isQuestStepCompleted(questSteps[i]))
            {
                currentLevel++;
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Shown one-based: currentLevel 0 reads "1/3".
    /// </summary>
    private string levelOfTotalLevels { get { return (1 + currentLevel) + "/" + TOTAL_LEVELS; } }

    private void parseLimits(int[] limiters, Transform limitParent, List<Text> limitCells)
    {
        for (int i = 0; i < limiters.Length; i++)
        {
            var lineLimiter = Instantiate(limitCellPrefab);
            lineLimiter.text = limiters[i].ToString();
            lineLimiter.transform.SetParent(limitParent, false);
            limitCells.Add(lineLimiter);
        }
    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        switch (child.name)
        {
            case "Dots":
                ParseChildrens(child, ParseDots);
                return ChildrenParseResult.CONTINUE;
            default:
                return base.OnChildParse(child, index);

        }
    }

    private void ParseDots(Transform child)
    {
        var toggle = ClipUI.AddComponent<IndexToggleUI>(child);
        toggle.indexToggleValueChangeCallback = dotValueChangeCallback;
        // The index is read row-major: index 12 lands at column 12 % 7 = 5, row 12 / 7 = 1. All
        // indices 0..34 must be present, because updateLines reads every slot.
        dots[toggle.index % DOTS_COLUMN_COUNT, toggle.index / DOTS_COLUMN_COUNT] = toggle;
    }

    private void updateGameBoard()
    {
        // Rounds 0 and 1 advance here. On round 2 only Completed() runs, and this method does not
        // record questSteps[2].
        if (currentLevel < TOTAL_LEVELS - 1)
        {
            ClientDataVo.userData.QuestCompleted(questSteps[currentLevel]);
            currentLevel++;

            for (int i = 0; i < dots.GetLength(1); i++)
            {
                for (int j = 0; j < dots.GetLength(0); j++)
                {
                    dots[j, i].value = false;
                }
            }

            levelText.text = levelOfTotalLevels;
            updateLineLimits(HORIZONTAL_LIMITERS[currentLevel], horizontalLimitCells);
            updateLineLimits(VERTICAL_LIMITERS[currentLevel], verticalLimitCells);

            // Fresh zeroed counts, so the previous round's totals are not compared with the new
            // targets before the next recount.
            horizontalLineDots = new int[horizontalLineDots.Length];
            verticalLineDots = new int[verticalLineDots.Length];
        }
        else
        {
            Completed();
        }
    }

    private void updateLineLimits(int[] limiters, List<Text> limitCells)
    {
        // Reads limiters by the cell count; each round's array has exactly as many entries as
        // there are cells.
        for (int i = 0; i < limitCells.Count; i++)
        {
            limitCells[i].text = limiters[i].ToString();
        }
    }

    protected virtual void dotValueChangeCallback(int index)
    {
        updateLines();

        if (isGameWin)
        {
            updateGameBoard();
        }
    }

    public bool isGameWin
    {
        get { return checkWin(horizontalLineDots, HORIZONTAL_LIMITERS[currentLevel]) && checkWin(verticalLineDots, VERTICAL_LIMITERS[currentLevel]); }
    }

    /// <summary>
    /// Compares as many entries as winLines has. The all-zero array that updateLines returns on
    /// overflow never matches, because no round's targets are all zero.
    /// </summary>
    private bool checkWin(int[] currentLines, int[] winLines)
    {
        for (int i = 0; i < winLines.Length; i++)
        {
            if (currentLines[i] != winLines[i])
            {
                return false;
            }
        }
        return true;
    }

    private void updateLines()
    {
        // The horizontal pass walks 5 rows of 7 dots. The vertical pass swaps the sizes and sets
        // vertical, so i names a column.
        horizontalLineDots = updateLines(dots.GetLength(0), dots.GetLength(1), new int[horizontalLineDots.Length], HORIZONTAL_LIMITERS[currentLevel]);
        verticalLineDots = updateLines(dots.GetLength(1), dots.GetLength(0), new int[verticalLineDots.Length], VERTICAL_LIMITERS[currentLevel], true);
    }

    /// <summary>
    /// Counts the active dots in each line i. As soon as one line exceeds its limit, it stops and
    /// returns all zeros, so an overfilled line blocks a win until dots are removed. Example: with
    /// limits {1,3,1,2,1} and 2 dots in row 0, it returns {0,0,0,0,0}.
    /// </summary>
    private int[] updateLines(int columns, int rows, int[] lines, int[] limiters, bool vertical = false)
    {
        for (int i = 0; i < rows; i++)
        {
            int activeCount = 0;
            for (int j = 0; j < columns; j++)
            {
                int columnIndex = j;
                int rowIndex = i;

                if (vertical)
                {
                    columnIndex = i;
                    rowIndex = j;
                }

                if (dots[columnIndex, rowIndex].value)
                {
                    activeCount++;
                }
            }

            if (limiters[i] < activeCount)
            {
                return new int[lines.Length];
            }

            lines[i] = activeCount;
        }
        return lines;
    }
}
