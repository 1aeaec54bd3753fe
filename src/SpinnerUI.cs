/*
 * Turns a UI element into a dial that the player rotates by dragging. OnBeginDrag stores the
 * offset between the pointer's angle and the current rotation, and OnDrag keeps that offset as the
 * pointer moves. OnEndDrag snaps the dial to the nearest of totalAreas equal sectors with a 0.1 s
 * tween, then fires spinCompleteCallback. Snapping stores the chosen sector in currentArea, and
 * isCorrect compares that with correctArea. totalAreas must be set before any snapping, because
 * areaPart is derived from it.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class SpinnerUI : ClipUI {
    public int correctArea;

    protected float initAng;
    protected float areaPart;

    private float resetAngle;

    private int _totalAreas;
    private int _index;
    private int _currentArea;

    public Action spinCompleteCallback;

    protected override void OnInit() {
        base.OnInit();
        resetAngle = transform.rotation.eulerAngles.z;

        // A name such as "Dial_2" gives index 2. int.Parse throws if the text after the first
        // underscore is not a number.
        if (name.Contains("_")) {
            this._index = int.Parse(name.Split('_')[1]);
        }

        Reset();
    }

    public void OnBeginDrag(Vector2 mousePos) {
        initAng = CalculateAngle(transform.position, mousePos) - transform.rotation.eulerAngles.z;
    }

    public virtual void OnDrag(Vector2 mousePos) {
        float angle = CalculateAngle(transform.position, mousePos);

        transform.rotation = Quaternion.Euler(0, 0, angle - initAng);
    }

    public void OnEndDrag() {
        float angle = fixAngle(transform.rotation.eulerAngles.z);
        transform.DORotate(new Vector3(0, 0, angle), 0.1f);

        if(spinCompleteCallback != null)
            spinCompleteCallback();
    }

    /// <summary>
    /// Returns the pointer's direction in degrees. Points to the lower right come out negative:
    /// dx=1, dy=-1 gives -45, while dx=-1, dy=1 gives -45+180 = 135.
    /// </summary>
    protected float CalculateAngle(Vector3 pFromPoint, Vector3 pToPoint) {
        float dy = pToPoint.y - pFromPoint.y;
        float dx = pToPoint.x - pFromPoint.x;
        float retAngle = 0.0f;

        if (dy == 0 && dx == 0)
            return 0.0f;

        if (dy == 0) {
            retAngle = 0;
        } else if (dx == 0) {
            if (dy > 0) return 90.0f;  // up
            if (dy < 0) return 270.0f; // down
        } else {
            retAngle = Mathf.Atan(dy / dx) * Mathf.Rad2Deg;
        }

        if (pToPoint.x < pFromPoint.x)
            retAngle += 180;

        return retAngle;
    }

    private float fixAngle(float angle) {
        while (angle > 360) {
            angle -= 360;
        }
        // Rounds to the nearest sector. With 8 areas of 45° each, an angle of 200 gives
        // (200+22.5)/45 = 4.9, so area 4 at 180°. An angle of 350 gives 8, which wraps to area 0.
        _currentArea = (int)((angle + areaPart / 2) / areaPart);
        if (_currentArea >= _totalAreas) {
            _currentArea = 0;
        }

        Utils.DebugLog(name + " currentArea: " + currentArea);
        return _currentArea * areaPart;
    }

    /// <summary>
    /// Swip editor to another area. 
    /// </summary>
    /// <param name="currentArea">Current area.</param>
    public void updateCurrentArea(int currentArea) {
        float angle = fixAngle(currentArea * areaPart);
        transform.DORotate(new Vector3(0, 0, angle), 0.1f);

        if (spinCompleteCallback != null)
            spinCompleteCallback();
    }

    public int totalAreas {
        set {
            this._totalAreas = value;
            this.areaPart = 360f / _totalAreas;
        }
    }

    public int currentArea {
        get {
            return _currentArea;
        }
    }

    public void Reset() {
        transform.rotation = Quaternion.Euler(0, 0, fixAngle(resetAngle));
    }

    public int index {
        get {
            return _index;
        }
    }

    public bool isCorrect {
        get {
            return currentArea == correctArea;
        }
    }
}
