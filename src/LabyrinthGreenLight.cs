/*
 * Stores a green light's big square and its stored cell (row x, column y).
 */
using UnityEngine;
using UnityEngine.UI;

public class LabyrinthGreenLight : MonoBehaviour {
	public int x;
	public int y;
	public int bigSquareIndex;

}
