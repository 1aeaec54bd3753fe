/*
 * A code lock in which each button's value also picks its background sprite. Reset zeroes the
 * buttons and redraws the backgrounds, and each click redraws them before comparing the values
 * with openCode.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChainsLockTaskUI : CodeButtonTaskUI
{
    public Sprite[] backgroundImageTypes;
    public Image[] backgroundImages;

    /// <summary>
    /// The values are compared directly as integers, not as characters.
    /// </summary>
    private int[] openCode = new int[] { 2, 1, 3, 0 };
    private string defaultCode = "0000";

    protected override void Reset()
    {
        base.Reset();

        if (buttons != null)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].currentValue = Utils.CharToNumber(defaultCode[i]);
            }
            updateBackgroundImages();
        }
    }

    protected override bool GetResultStatus()
    {
        // The base class runs this check on every button click, so redrawing here keeps the
        // backgrounds in step even when the code is wrong.
        updateBackgroundImages();

        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i].currentValue != openCode[i])
            {
                return false;
            }
        }
        return true;
    }

    private void updateBackgroundImages()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            // The value indexes backgroundImageTypes directly, so a value of 2 shows the third
            // sprite, and every reachable value needs a sprite.
            backgroundImages[i].sprite = backgroundImageTypes[buttons[i].currentValue];
        }
    }

    protected override void TaskCompleted()
    {
        base.TaskCompleted();
    }
}
