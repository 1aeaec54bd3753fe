/*
 * A button that steps through a fixed set of eleven letters, wrapping to the first after the last,
 * and shows the sprite for the current letter. Letter changes take effect only once a sprite
 * holder is set.
 */
using UnityEngine;

public class LetterButtonUI : ImageStateButtonUI
{
    private char[] letterArray = new char[] { 'S', 'V', 'K', 'N', 'R', 'T', 'A', 'O', 'I', 'E', 'U' };
    private int _currentLetter = 0;

    protected override void OnInit()
    {
        base.OnInit();
    }

    protected override void UpdateSprite()
    {
        // Converts the letter to its zero-based alphabet position for the base sprite lookup; for
        // example, 'K' (75) gives 10.
        _currentValue = letterArray[_currentLetter] - 65;
        base.UpdateSprite();
    }

    protected override void IncreaseValue()
    {
        currentLetter++;
    }

    public char character
    {
        get
        {
            return letterArray[currentLetter];
        }
    }

    private int currentLetter
    {
        get
        {
            return _currentLetter;
        }
        set
        {
            // Without a sprite holder the assignment is ignored, so neither Reset nor clicks
            // change the letter until a holder is set.
            if (_spriteHolder != null)
            {
                // After 'U', the last of the eleven letters, the button wraps back to 'S'.
                if (value >= letterArray.Length)
                {
                    _currentLetter = 0;
                }
                else
                {
                    _currentLetter = value;
                }

                UpdateSprite();
            }
        }
    }

	public override void Reset ()
	{
		// Buttons start on different letters: index 1 starts on 'S' and index 3 on 'K'. Any index
		// above 11 wraps to 'S'.
		currentLetter = _index - 1;
	}

    protected override void OnObjectDestroy()
    {
        spriteHolder = null;
        enabledBg.sprite = null;
        base.OnObjectDestroy();
    }
}
