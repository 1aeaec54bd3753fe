/*
 * Treats four images as a ring of on/off cells and moves their enabled flags like two-cell shift
 * registers. Each shift method saves the outgoing cell's state, copies its partner's state into
 * that cell, writes the incoming value into the partner and returns the saved state. A caller can
 * therefore chain squares by passing one call's return value into the next call. The external and
 * internal shifts use fixed cells, while the other shifts offset both cells by the shift field.
 */
using UnityEngine;
using UnityEngine.UI;

public class BigSquare : ClipUI
{
    public Image upperLeft, upperRight, bottomLeft, bottomRight;
    public int shift;

    /// <summary>
    /// Built only in OnInit in clockwise order: upperLeft, upperRight, bottomRight, bottomLeft.
    /// OnInit must run before any shift method or allSquaresEnabled.
    /// </summary>
    private Image[] squares;

    protected override void OnInit()
    {
        squares = new Image[4] { upperLeft, upperRight, bottomRight, bottomLeft };
    }

    /// <summary>
    /// Wraps around the clockwise ring modulo 4, so with shiftType 1, index 0 gives upperRight and
    /// index 3 gives upperLeft. squareIndex + shiftType must not be negative.
    /// </summary>
    public Image getShiftedSquare(int squareIndex, int shiftType)
    {
        return squares[(squareIndex + shiftType) % squares.Length];
    }

    public bool allSquaresEnabled
    {
        get
        {
            for (int i = 0; i < squares.Length; i++)
            {
                if (!squares[i].enabled)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Top row with no offset: value enters upperRight, upperRight's old state moves into
    /// upperLeft, and upperLeft's old state is returned.
    /// </summary>
    public bool externalLeftShift(bool value)
    {
        bool shiftedOut = getShiftedSquare(0, 0).enabled;
        getShiftedSquare(0, 0).enabled = getShiftedSquare(1, 0).enabled;
        getShiftedSquare(1, 0).enabled = value;
        return shiftedOut;
    }
    public bool externalRightShift(bool value)
    {
        bool shiftedOut = getShiftedSquare(1, 0).enabled;
        getShiftedSquare(1, 0).enabled = getShiftedSquare(0, 0).enabled;
        getShiftedSquare(0, 0).enabled = value;
        return shiftedOut;
    }
    /// <summary>
    /// Bottom row with no offset: value enters bottomRight and moves into bottomLeft, whose old
    /// state is returned.
    /// </summary>
    public bool internalLeftShift(bool value)
    {
        bool shiftedOut = getShiftedSquare(3, 0).enabled;
        getShiftedSquare(3, 0).enabled = getShiftedSquare(2, 0).enabled;
        getShiftedSquare(2, 0).enabled = value;
        return shiftedOut;
    }
    public bool internalRightShift(bool value)
    {
        bool shiftedOut = getShiftedSquare(2, 0).enabled;
        getShiftedSquare(2, 0).enabled = getShiftedSquare(3, 0).enabled;
        getShiftedSquare(3, 0).enabled = value;
        return shiftedOut;
    }


    /// <summary>
    /// With shift 0 this is the left column: value enters bottomLeft and moves up into upperLeft.
    /// With shift 1 the cells become upperRight and upperLeft.
    /// </summary>
    public bool upLeftShift(bool value)
    {
        bool shiftedOut = getShiftedSquare(0, shift).enabled;
        getShiftedSquare(0, shift).enabled = getShiftedSquare(3, shift).enabled;
        getShiftedSquare(3, shift).enabled = value;
        return shiftedOut;
    }
    public bool upRightShift(bool value)
    {
        bool shiftedOut = getShiftedSquare(1, shift).enabled;
        getShiftedSquare(1, shift).enabled = getShiftedSquare(2, shift).enabled;
        getShiftedSquare(2, shift).enabled = value;
        return shiftedOut;
    }
    public bool downLeftShift(bool value)
    {
        bool shiftedOut = getShiftedSquare(3, shift).enabled;
        getShiftedSquare(3, shift).enabled = getShiftedSquare(0, shift).enabled;
        getShiftedSquare(0, shift).enabled = value;
        return shiftedOut;
    }
    public bool downRightShift(bool value)
    {
        bool shiftedOut = getShiftedSquare(2, shift).enabled;
        getShiftedSquare(2, shift).enabled = getShiftedSquare(1, shift).enabled;
        getShiftedSquare(1, shift).enabled = value;
        return shiftedOut;
    }
    /// <summary>
    /// With shift 1 the pair turns into upperRight and bottomRight, so value enters bottomRight and
    /// pushes into upperRight.
    /// </summary>
    public bool upperLeftShift(bool value)
    {
        bool shiftedOut = getShiftedSquare(0, shift).enabled;
        getShiftedSquare(0, shift).enabled = getShiftedSquare(1, shift).enabled;
        getShiftedSquare(1, shift).enabled = value;
        return shiftedOut;
    }
    public bool upperRightShift(bool value)
    {
        bool shiftedOut = getShiftedSquare(1, shift).enabled;
        getShiftedSquare(1, shift).enabled = getShiftedSquare(0, shift).enabled;
        getShiftedSquare(0, shift).enabled = value;
        return shiftedOut;
    }
    public bool bottomLeftShift(bool value)
    {
        bool shiftedOut = getShiftedSquare(3, shift).enabled;
        getShiftedSquare(3, shift).enabled = getShiftedSquare(2, shift).enabled;
        getShiftedSquare(2, shift).enabled = value;
        return shiftedOut;
    }
    public bool bottomRightShift(bool value)
    {
        bool shiftedOut = getShiftedSquare(2, shift).enabled;
        getShiftedSquare(2, shift).enabled = getShiftedSquare(3, shift).enabled;
        getShiftedSquare(3, shift).enabled = value;
        return shiftedOut;
    }
}
