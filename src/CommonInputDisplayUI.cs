/*
 * Keeps typed input in a child label bound by name during child parsing. Text is appended only
 * while the label is shorter than maxLength, can be cleared, and is read back through the text
 * property.
 */
using UnityEngine;

internal class CommonInputDisplayUI : ClipUI
{
    private LabelUI inputLabel;
    public int maxLength = 5;

    protected override void OnInit()
    {
        base.OnInit();
    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        switch (child.name)
        {
            case "InputLabel": inputLabel = AddComponent<LabelUI>(child); return ChildrenParseResult.CONTINUE;
            default:
                return base.OnChildParse(child, index);
        }

    }

    public void AppendText(string text)
    {
        // The length is checked before appending, so a longer string can pass the cap: with
        // maxLength 5 and four characters shown, appending "12" gives six.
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
