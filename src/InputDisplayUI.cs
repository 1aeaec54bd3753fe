/*
 * A keypad display that keeps typed text in a label bound by child name, capping its length with
 * maxLength. It shows a correct or incorrect state by making exactly one of two backgrounds
 * visible and recoloring the label to match. It starts in the incorrect state after init.
 */
using UnityEngine;

internal class InputDisplayUI : ClipUI
{
    public int maxLength = 7;
    public Color incorrectColor = Color.red;
    public Color correctColor = Color.green;

    private LabelUI inputLabel;
    private ImageUI correctBg;
    private ImageUI incorrectBg;

    protected override void OnInit()
    {
        base.OnInit();
        // All three children must be bound by this point, because the setter touches each of them.
        isCorrect = false;
    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        switch (child.name)
        {
            case "InputLabel": inputLabel       = AddComponent<LabelUI>(child); return ChildrenParseResult.CONTINUE;
            case "CorrectBg": correctBg         = AddComponent<ImageUI>(child); return ChildrenParseResult.CONTINUE;
            case "InCorrectBg": incorrectBg     = AddComponent<ImageUI>(child); return ChildrenParseResult.CONTINUE;
            default:
                return base.OnChildParse(child, index);
        }
    }

    /// <summary>
    /// The getter reads correctBg's visibility. The setter always sets the two backgrounds to
    /// opposite states and picks the matching text color.
    /// </summary>
    public bool isCorrect
    {
        get
        {
            return correctBg.visible;
        }
        set
        {
            correctBg.visible = value;
            incorrectBg.visible = !value;

            if (value)
            {
                inputLabel.textColor = correctColor;
            }
            else
            {
                inputLabel.textColor = incorrectColor;
            }

        }
    }

    public void AppendText(string text)
    {
        // The cap is checked before appending, so a multi-character string can exceed it: with
        // maxLength 7, six characters shown and "12" appended, eight are displayed.
        if (inputLabel.labelText.Length < maxLength)
        {
          
                inputLabel.labelText += text;
            
        }
    }

    public void ClearText()
    {
        inputLabel.labelText = string.Empty;
    }

    public string text
    {
        get
        {
            return inputLabel.labelText;
        }
    }



}
