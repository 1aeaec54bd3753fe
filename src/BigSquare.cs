using UnityEngine;
using UnityEngine.UI;

public class BigSquare : ClipUI
{
    public Image upperLeft, upperRight, bottomLeft, bottomRight;
    public int shift;

    private Image[] squares;

    protected override void OnInit()
    {
        squares = new Image[4] { upperLeft, upperRight, bottomRight, bottomLeft };
    }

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

    public bool externalLeftShift(bool value)
    {
        bool tmp = getShiftedSquare(0, 0).enabled;
        getShiftedSquare(0, 0).enabled = getShiftedSquare(1, 0).enabled;
        getShiftedSquare(1, 0).enabled = value;
        return tmp;
    }
    public bool externalRightShift(bool value)
    {
        bool tmp = getShiftedSquare(1, 0).enabled;
        getShiftedSquare(1, 0).enabled = getShiftedSquare(0, 0).enabled;
        getShiftedSquare(0, 0).enabled = value;
        return tmp;
    }
    public bool internalLeftShift(bool value)
    {
        bool tmp = getShiftedSquare(3, 0).enabled;
        getShiftedSquare(3, 0).enabled = getShiftedSquare(2, 0).enabled;
        getShiftedSquare(2, 0).enabled = value;
        return tmp;
    }
    public bool internalRightShift(bool value)
    {
        bool tmp = getShiftedSquare(2, 0).enabled;
        getShiftedSquare(2, 0).enabled = getShiftedSquare(3, 0).enabled;
        getShiftedSquare(3, 0).enabled = value;
        return tmp;
    }


    public bool upLeftShift(bool value)
    {
        bool tmp = getShiftedSquare(0, shift).enabled;
        getShiftedSquare(0, shift).enabled = getShiftedSquare(3, shift).enabled;
        getShiftedSquare(3, shift).enabled = value;
        return tmp;
    }
    public bool upRightShift(bool value)
    {
        bool tmp = getShiftedSquare(1, shift).enabled;
        getShiftedSquare(1, shift).enabled = getShiftedSquare(2, shift).enabled;
        getShiftedSquare(2, shift).enabled = value;
        return tmp;
    }
    public bool downLeftShift(bool value)
    {
        bool tmp = getShiftedSquare(3, shift).enabled;
        getShiftedSquare(3, shift).enabled = getShiftedSquare(0, shift).enabled;
        getShiftedSquare(0, shift).enabled = value;
        return tmp;
    }
    public bool downRightShift(bool value)
    {
        bool tmp = getShiftedSquare(2, shift).enabled;
        getShiftedSquare(2, shift).enabled = getShiftedSquare(1, shift).enabled;
        getShiftedSquare(1, shift).enabled = value;
        return tmp;
    }
    public bool upperLeftShift(bool value)
    {
        bool tmp = getShiftedSquare(0, shift).enabled;
        getShiftedSquare(0, shift).enabled = getShiftedSquare(1, shift).enabled;
        getShiftedSquare(1, shift).enabled = value;
        return tmp;
    }
    public bool upperRightShift(bool value)
    {
        bool tmp = getShiftedSquare(1, shift).enabled;
        getShiftedSquare(1, shift).enabled = getShiftedSquare(0, shift).enabled;
        getShiftedSquare(0, shift).enabled = value;
        return tmp;
    }
    public bool bottomLeftShift(bool value)
    {
        bool tmp = getShiftedSquare(3, shift).enabled;
        getShiftedSquare(3, shift).enabled = getShiftedSquare(2, shift).enabled;
        getShiftedSquare(2, shift).enabled = value;
        return tmp;
    }
    public bool bottomRightShift(bool value)
    {
        bool tmp = getShiftedSquare(2, shift).enabled;
        getShiftedSquare(2, shift).enabled = getShiftedSquare(3, shift).enabled;
        getShiftedSquare(3, shift).enabled = value;
        return tmp;
    }
}
