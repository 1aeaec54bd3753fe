/*
 * Runs a code-guessing puzzle over nine digit buttons laid out 3 by 3. Each opening draws a new
 * hidden code and clears the board. Clicking a button steps its digit, and the enter action lights
 * cells to show how many digits match in each row and column. A full match calls Completed;
 * otherwise the puzzle starts over with a new code once ten entries have been used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EncryptionPasswordTaskUI : CommonTaskUI
{
    private const int ATTEMPTS_COUNT = 10;
    private const int ROW_COUNT = 3;
    private const int COLUMN_COUNT = 3;
    private const int CELL_COUNT = 9;

    public Image lightCellPrefab;
    public Text attemptsPrefab;
    public Button numberButtonPrefab;
    public Transform numberButtonsParentPrefab;
    public Transform horizontalParentPrefab;
    public Transform verticalParentPrefab;
    public Button enterButton;

    private Transform numberButtonsParent;
    private Transform horizontalParent;
    private Transform verticalParent;
    private Text attemptsText;

    private int attempts;

    private Button[] numberButtons = new Button[CELL_COUNT];
    private List<Image> horizontalLights = new List<Image>();
    private List<Image> verticalLights = new List<Image>();
    private int[] currentNumbers = new int[CELL_COUNT];
    /// <summary>
    /// Each hidden digit comes from Next(0, CELL_COUNT), so it lies in 0..8, while the buttons can
    /// show 0..9.
    /// </summary>
    private int[] winNumbers = new int[CELL_COUNT];

    protected override void OnInit()
    {
        base.OnInit();

        numberButtonsParent = Instantiate(numberButtonsParentPrefab);
        numberButtonsParent.SetParent(transform, false);

        horizontalParent = Instantiate(horizontalParentPrefab);
        horizontalParent.SetParent(transform, false);

        verticalParent = Instantiate(verticalParentPrefab);
        verticalParent.SetParent(transform, false);

        parseNumberButtons();
        parseLights(horizontalParent, horizontalLights);
        parseLights(verticalParent, verticalLights);

        attemptsText = Instantiate(attemptsPrefab);
        attemptsText.transform.SetParent(transform, false);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        resetGame();
    }

    private void resetGame()
    {
        System.Random random = new System.Random();
        for (int i = 0; i < winNumbers.Length; i++)
        {
            winNumbers[i] = random.Next(0, CELL_COUNT);
        }
        for (int i = 0; i < numberButtons.Length; i++)
        {
            currentNumbers[i] = 0;
            numberButtons[i].GetComponentInChildren<Text>().text = currentNumbers[i].ToString();
        }

        clearLights(horizontalLights);
        clearLights(verticalLights);

        attempts = 0;

        attemptsText.text = attemptsOfTotalAttempts;
    }

    private void parseNumberButtons()
    {
        for (int i = 0; i < CELL_COUNT; i++)
        {
            // A per-iteration copy, so each listener keeps its own button position. In a C# for
            // loop, every lambda would share the loop variable and all of them would see 9.
            int index = i;
            var numberButton = Instantiate(numberButtonPrefab);
            numberButton.transform.SetParent(numberButtonsParent, false);
            numberButton.onClick.AddListener(() => { OnButtonClick(index); });
            numberButtons[index] = numberButton;
        }
    }

    private void parseLights(Transform lightParent, List<Image> lightCells)
    {
        for (int i = 0; i < CELL_COUNT; i++)
        {
            var lightCell = Instantiate(lightCellPrefab);
            lightCell.enabled = false;
            lightCell.transform.SetParent(lightParent, false);
            lightCells.Add(lightCell);
        }
    }

    private string attemptsOfTotalAttempts { get { return attempts + "/" + ATTEMPTS_COUNT; } }

    private void OnButtonClick(int index)
    {
        // Cycles through 0..9, wrapping 9 back to 0; ATTEMPTS_COUNT serves as the modulus here.
        currentNumbers[index] = (currentNumbers[index] + 1) % ATTEMPTS_COUNT;
        numberButtons[index].GetComponentInChildren<Text>().text = currentNumbers[index].ToString();
    }

    public void OnEnterButtonClick()
    {
        bool win = updateLights();

        // Counted even on the winning entry. When the tenth miss triggers resetGame, the label is
        // rewritten to 0/10.
        attempts += 1;

        attemptsText.text = attemptsOfTotalAttempts;

        if (win)
        {
            Completed();
        }
        else if (attempts >= ATTEMPTS_COUNT)
        {
            resetGame();
        }
    }

    private bool updateLights()
    {
        bool win = true;
        // &= is used rather than &&, so the vertical lights are still refreshed after a horizontal
        // mismatch.
        win &= updateLights(horizontalLights, true);
        win &= updateLights(verticalLights, false);
        return win;
    }

    /// <summary>
    /// With rotated true, line i is the column of cells i, i+3 and i+6; otherwise it is the row
    /// 3i..3i+2. Matches are packed from the start of the line, so the lights show a count, not
    /// positions: in row 1, matches at cells 3 and 5 light lights 3 and 4. Any mismatch makes the
    /// result false.
    /// </summary>
    private bool updateLights(List<Image> lights, bool rotated = false)
    {
        bool win = true;
        clearLights(lights);
        for (int i = 0; i < ROW_COUNT; i++)
        {
            int index = 0;
            for (int j = 0; j < COLUMN_COUNT; j++)
            {
                int number = rotated ? (i + (j * COLUMN_COUNT)) : ((j + (i * ROW_COUNT)));

                if (currentNumbers[number] == winNumbers[number])
                {
                    lights[rotated ? (i + (index * COLUMN_COUNT)) : index + (i * ROW_COUNT)].enabled = true;
                    index++;
                }
                else { win = false; }
            }
        }
        return win;
    }

    private void clearLights(List<Image> lights)
    {
        for (int i = 0; i < lights.Count; i++)
        {
            lights[i].enabled = false;
        }
    }
}
