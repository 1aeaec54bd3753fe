/*
 * Sets the four dials' sector counts and target sectors. With 24 sectors of 15° each, area 16 sits
 * at 240° and area 15 at 225°.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ToolboxTaskUI : SpinnerTaskUI {

    protected override void SpinnerSettings() {
        spinners[0].totalAreas = 8;
        spinners[0].correctArea = 5;
        spinners[1].totalAreas = 12;
        spinners[1].correctArea = 1;
        spinners[2].totalAreas = 24;
        spinners[2].correctArea = 16;
        spinners[3].totalAreas = 24;
        spinners[3].correctArea = 15;
    }
}
