/*
 * A five-square rotation puzzle. OnInit builds ordered paths of BigSquare objects: a four-square
 * ring, one diagonal and one vertical line, each stored in both directions. Each arrow handler
 * reads a seed bit from the last square in its path, then replaceBigSquareValues invokes the
 * chosen shift on each square in turn. Every square receives the bit carried in and returns the
 * bit passed on to the next. Once the walk finishes, checkForWin completes the task when the left,
 * upper and bottom squares all report every cell enabled.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class EncryptionRubicsTaskUI : CommonTaskUI
{
    public BigSquare upperSquare;
    public BigSquare leftSquare;
    public BigSquare centralSquare;
    public BigSquare rightSquare;
    public BigSquare bottomSquare;

    public Button rightBigCornerArrow;
    public Button leftBigCornerArrow;
    public Button rightSmallCornerArrow;
    public Button leftSmallCornerArrow;

    public Button upperRightSimpleArrow;
    public Button bottomRightSimpleArrow;
    public Button upperLeftSimpleArrow;
    public Button bottomLeftSimpleArrow;

    private BigSquare[] rightRingSquares;
    private BigSquare[] leftRingSquares;

    private BigSquare[] rightDiagonalSquares;
    private BigSquare[] leftDiagonalSquares;

    private BigSquare[] upVerticalSquares;
    private BigSquare[] downVerticalSquares;

    private BigSquare[] winCombinationSquares;

    protected override void OnInit()
    {
        base.OnInit();

        // The left ring holds the same four squares as the right ring, visited in the opposite
        // cyclic direction and starting from bottom.
        rightRingSquares = new BigSquare[] { rightSquare, bottomSquare, leftSquare, upperSquare };
        leftRingSquares = new BigSquare[] { bottomSquare, rightSquare, upperSquare, leftSquare };

        // The diagonal and vertical paths run through the central square, and each reversed array
        // walks the same line the other way.
        rightDiagonalSquares = new BigSquare[] { leftSquare, centralSquare, rightSquare };
        leftDiagonalSquares = new BigSquare[] { rightSquare, centralSquare, leftSquare };

        upVerticalSquares = new BigSquare[] { bottomSquare, centralSquare, upperSquare };
        downVerticalSquares = new BigSquare[] { upperSquare, centralSquare, bottomSquare };

        // Only these three squares are checked for the win; the central and right squares can be
        // in any state.
        winCombinationSquares = new BigSquare[] { leftSquare, upperSquare, bottomSquare };
    }

    /// <summary>
    /// The shift signature: it takes the incoming bit and returns the outgoing bit, which
    /// replaceBigSquareValues carries to the next square.
    /// </summary>
    public delegate bool MethodShift(bool value);

    public void OnRightBigCornerArrow()
    {
        // The delegate is bound to the first square only to get its MethodInfo.
        // replaceBigSquareValues then invokes that same method by reflection on every square in
        // the path.
        var method = new MethodShift(rightRingSquares[0].externalRightShift);
        // The seed is read from the last square before any shift runs and is fed into the first.
        // The bit the last square returns is dropped, so the path is treated as a closed cycle.
        bool val = rightRingSquares[rightRingSquares.Length - 1].upperRight.enabled;

        replaceBigSquareValues(val, rightRingSquares, 0, method.Method);
    }

    public void OnLeftBigCornerArrow()
    {
        var method = new MethodShift(leftRingSquares[0].externalLeftShift);
        bool val = leftRingSquares[leftRingSquares.Length - 1].upperLeft.enabled;

        replaceBigSquareValues(val, leftRingSquares, 0, method.Method);
    }

    public void OnRightSmallCornerArrow()
    {
        var method = new MethodShift(rightRingSquares[0].internalRightShift);
        // The small corner arrows take the seed from the bottom corner cell and use the internal
        // shift, while the big ones use the upper corner cell and the external shift.
        bool val = rightRingSquares[rightRingSquares.Length - 1].bottomRight.enabled;

        replaceBigSquareValues(val, rightRingSquares, 0, method.Method);
    }

    public void OnLeftSmallCornerArrow()
    {
        var method = new MethodShift(leftRingSquares[0].internalLeftShift);
        bool val = leftRingSquares[leftRingSquares.Length - 1].bottomLeft.enabled;

        replaceBigSquareValues(val, leftRingSquares, 0, method.Method);
    }

    public void OnUpperRightSimpleArrow()
    {
        var method = new MethodShift(rightDiagonalSquares[0].upperRightShift);
        var lastSquarte = rightDiagonalSquares[rightDiagonalSquares.Length - 1];

        // The seed cell is picked by getShiftedSquare from a position number and the last square's
        // current shift. The mapping is upper-left 0, upper-right 1, bottom-right 2 and
        // bottom-left 3.
        bool val = lastSquarte.getShiftedSquare(1, lastSquarte.shift).enabled;

        replaceBigSquareValues(val, rightDiagonalSquares, 0, method.Method);
    }

    public void OnUpperLeftSimpleArrow()
    {
        var method = new MethodShift(leftDiagonalSquares[0].upperLeftShift);
        var lastSquarte = leftDiagonalSquares[leftDiagonalSquares.Length - 1];

        bool val = lastSquarte.getShiftedSquare(0, lastSquarte.shift).enabled;

        replaceBigSquareValues(val, leftDiagonalSquares, 0, method.Method);
    }

    public void OnBottomRightSimpleArrow()
    {
        var method = new MethodShift(rightDiagonalSquares[0].bottomRightShift);
        var lastSquarte = rightDiagonalSquares[rightDiagonalSquares.Length - 1];

        bool val = lastSquarte.getShiftedSquare(2, lastSquarte.shift).enabled;

        replaceBigSquareValues(val, rightDiagonalSquares, 0, method.Method);
    }

    public void OnBottomLeftSimpleArrow()
    {
        var method = new MethodShift(leftDiagonalSquares[0].bottomLeftShift);
        var lastSquarte = leftDiagonalSquares[leftDiagonalSquares.Length - 1];

        bool val = lastSquarte.getShiftedSquare(3, lastSquarte.shift).enabled;

        replaceBigSquareValues(val, leftDiagonalSquares, 0, method.Method);
    }

    public void OnUpRightSimpleArrow()
    {
        var method = new MethodShift(upVerticalSquares[0].upRightShift);

        var lastSquarte = upVerticalSquares[upVerticalSquares.Length - 1];
        // The vertical arrows reuse the same position numbers: up-left 0, up-right 1, down-right 2
        // and down-left 3.
        bool val = lastSquarte.getShiftedSquare(1, lastSquarte.shift).enabled;

        replaceBigSquareValues(val, upVerticalSquares, 0, method.Method);
    }

    public void OnUpLeftSimpleArrow()
    {
        var method = new MethodShift(upVerticalSquares[0].upLeftShift);
        var lastSquarte = upVerticalSquares[upVerticalSquares.Length - 1];

        bool val = lastSquarte.getShiftedSquare(0, lastSquarte.shift).enabled;

        replaceBigSquareValues(val, upVerticalSquares, 0, method.Method);
    }

    public void OnDownRightSimpleArrow()
    {
        var method = new MethodShift(downVerticalSquares[0].downRightShift);
        var lastSquarte = downVerticalSquares[downVerticalSquares.Length - 1];

        bool val = (lastSquarte).getShiftedSquare(2, lastSquarte.shift).enabled;

        replaceBigSquareValues(val, downVerticalSquares, 0, method.Method);
    }

    public void OnDownLeftSimpleArrow()
    {
        var method = new MethodShift(downVerticalSquares[0].downLeftShift);
        var lastSquarte = downVerticalSquares[downVerticalSquares.Length - 1];

        bool val = lastSquarte.getShiftedSquare(3, lastSquarte.shift).enabled;

        replaceBigSquareValues(val, downVerticalSquares, 0, method.Method);
    }

    private void checkForWin()
    {
        for (int i = 0; i < winCombinationSquares.Length; i++)
        {
            // Stops at the first square that is not fully enabled, so Completed runs only when all
            // three pass.
            if (!winCombinationSquares[i].allSquaresEnabled) { return; }
        }

        Completed();
    }

    /// <summary>
    /// Recurses once per square, so the depth equals the path length of three or four. For
    /// upVerticalSquares with seed s, bottom takes s and returns b1, central takes b1 and returns
    /// b2, and upper takes b2; its result is discarded and checkForWin runs.
    /// </summary>
    private void replaceBigSquareValues(bool value, BigSquare[] bigSquares, int currentIndex, MethodInfo method)
    {
        if (currentIndex < bigSquares.Length)
        {
            // MethodInfo.Invoke takes the argument boxed in an object array and returns object,
            // hence the cast. An exception inside the shift arrives wrapped in
            // TargetInvocationException.
            value = (bool)method.Invoke(bigSquares[currentIndex], new object[] { value });

            replaceBigSquareValues(value, bigSquares, ++currentIndex, method);
        }
        else
        {
            checkForWin();
        }
    }
}
