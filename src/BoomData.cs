/*
 * Counts an explosion's remaining lifetime down in each onUpdate and flags it for recycling once
 * Continued reaches zero.
 */
using UnityEngine;

using Utils;

[SLua.CustomLuaClass]
public class BoomData
{
    public int ID;
    public string PoolName;
    public Transform BoomObj;
    public int nType;

    public float Continued;
    public float DelyTime;
    public bool IsRecycle;
    public void onUpdate(float dt)
    {
        Continued -= dt;
        if (Continued <= 0)
            IsRecycle = true;
    }
}
