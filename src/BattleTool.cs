using UnityEngine;

public static class BattleTool
{
    /// <summary>
    /// The signed z angle in degrees that turns from onto to: negative when to lies to the right.
    /// </summary>
    public static float GetAngleByVector3(Vector3 from, Vector3 to)
    {
        float angle = Vector3.Angle(from, to);
        return from.x * to.y - from.y * to.x < 0f ? -angle : angle;
    }
}
