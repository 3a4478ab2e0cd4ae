// Plain stand-in for the touch-control library: four zones (0 to 3) and one stick, each with a
// shown state that a host or test can read. It reads no touches.
using UnityEngine;

public class TouchController : MonoBehaviour {
    private readonly TouchZone[] zones = { new TouchZone(), new TouchZone(), new TouchZone(), new TouchZone() };
    private readonly TouchStick[] sticks = { new TouchStick() };

    public TouchZone GetZone(int id) => zones[id];

    public TouchStick GetStick(int id) => sticks[id];
}

public class TouchControl {
    public bool shown;

    public void Show(bool instant) { shown = true; }

    public void Hide(bool instant) { shown = false; }
}

public class TouchZone : TouchControl {
    public Rect rect;

    public Rect GetDisplayRect() => rect;
}

public class TouchStick : TouchControl { }
