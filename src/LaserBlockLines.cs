/*
 * Groups the sixteen images that draw one laser block's beam: eight half-edge segments, four inner
 * segments and one collision mark per side.
 */
using UnityEngine;
using UnityEngine.UI;


public class LaserBlockLines : MonoBehaviour {
	public Image upperLeft;
	public Image upperRight;
	public Image rightUpper;
	public Image rightBottom;
	public Image bottomRight;
	public Image bottomLeft;
	public Image leftUpper;
	public Image leftBottom;

	public Image innerUpperRight;
	public Image innerBottomRight;
	public Image innerBottomLeft;
	public Image innerUpperLeft;

	public Image upperCollision;
	public Image rightCollision;
	public Image bottomCollision;
	public Image leftCollision;

	/// <summary>
	/// Hides every segment. This type turns nothing on itself; showing a segment is left to code
	/// holding these references.
	/// </summary>
	public void clearLines() {
		upperLeft.enabled = false;
		upperRight.enabled = false;

		rightUpper.enabled = false;
		rightBottom.enabled = false;

		bottomRight.enabled = false;
		bottomLeft.enabled = false;

		leftUpper.enabled = false;
		leftBottom.enabled = false;

		innerUpperRight.enabled = false;
		innerBottomRight.enabled = false;
		innerBottomLeft.enabled = false;
		innerUpperLeft.enabled = false;

		upperCollision.enabled = false;
		rightCollision.enabled = false;
		bottomCollision.enabled = false;
		leftCollision.enabled = false;
	}
}
