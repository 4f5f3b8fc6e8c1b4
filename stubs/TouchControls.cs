// Stand-in for the touch-controls asset kit (not the kit itself): named axes and buttons that the
// host feeds, and the transform each axis acts on directly.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
    static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    static readonly Dictionary<string, int> pressedFrames = new Dictionary<string, int>();
    public static readonly Dictionary<string, Transform> directTransforms = new Dictionary<string, Transform>();

    public static float GetAxis(string axisName)
    {
        float value;
        return axes.TryGetValue(axisName, out value) ? value : 0f;
    }

    /// <summary>True in the one frame after the button was pressed.</summary>
    public static bool GetButtonDown(string buttonName)
    {
        int frame;
        return pressedFrames.TryGetValue(buttonName, out frame) && frame == Engine.FrameCount;
    }

    public static void SetAxisDirecTransform(string axisName, Transform transform)
    {
        directTransforms[axisName] = transform;
    }

    /// <summary>The host: a finger holds an axis at a value.</summary>
    public static void SetAxis(string axisName, float value)
    {
        axes[axisName] = value;
    }

    /// <summary>The host: a finger presses a button; the next frame sees it.</summary>
    public static void Press(string buttonName)
    {
        pressedFrames[buttonName] = Engine.FrameCount + 1;
    }
}
