// Stand-in for the FingerGestures touch plugin: a small working replacement. Each frame it reads
// Input (the mouse button is finger 0) and raises the tap and drag events, by the Defaults.
using UnityEngine;

public class GestureRecognizer
{
    public enum GestureResetMode { StartOfTouchSequence }
}

public class FingerGestures : MonoBehaviour
{
    public enum SwipeDirection { Right, Left, Up, Down }

    public class Settings
    {
        public int RequiredFingerCount = 1;
        public float MoveTolerance = 5, MaxDuration;
        public GestureRecognizer.GestureResetMode ResetMode;
    }

    public static class Defaults
    {
        public static Settings Tap = new Settings(), Drag = new Settings();
    }

    public delegate void FingerHandler(int fingerIndex, Vector2 fingerPos);
    public delegate void FingerMoveHandler(int fingerIndex, Vector2 fingerPos, Vector2 other);
    public static event FingerHandler OnFingerTap, OnFingerDragEnd;
    public static event FingerMoveHandler OnFingerDragBegin, OnFingerDragMove;

    bool down, dragging;
    Vector2 start, last;
    float startTime;

    // Only one finger is read, so a gesture that needs more never happens. Each press starts a new
    // touch sequence, where the reset mode resets the gestures.
    void Update()
    {
        Vector2 pos = Input.mousePosition;
        if (Input.GetMouseButton(0) && !down)
        {
            down = true;
            dragging = false;
            start = last = pos;
            startTime = Time.time;
        }
        else if (Input.GetMouseButton(0))
        {
            if (!dragging && Defaults.Drag.RequiredFingerCount == 1 && (pos - start).magnitude > Defaults.Drag.MoveTolerance)
            {
                dragging = true;
                if (OnFingerDragBegin != null) OnFingerDragBegin(0, pos, start);
            }
            if (dragging && (pos - last).magnitude > 0 && OnFingerDragMove != null) OnFingerDragMove(0, pos, pos - last);
            last = pos;
        }
        else if (down)
        {
            down = false;
            if (dragging)
            {
                if (OnFingerDragEnd != null) OnFingerDragEnd(0, pos);
            }
            else if (Defaults.Tap.RequiredFingerCount == 1 && (pos - start).magnitude <= Defaults.Tap.MoveTolerance
                && (Defaults.Tap.MaxDuration == 0 || Time.time - startTime <= Defaults.Tap.MaxDuration) && OnFingerTap != null)
                OnFingerTap(0, pos);
        }
    }
}
