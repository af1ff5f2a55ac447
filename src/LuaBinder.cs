using System;

/// <summary>
/// The project's list of Lua bindings, which a Lua state registers when it starts.
/// </summary>
public static class LuaBinder
{
    public static Action<IntPtr>[] GetBindList()
    {
        return new Action<IntPtr>[]
        {
            Lua_MainPlane.reg,
            Lua_MainPlaneSys.reg,
            Lua_SubPlane.reg,
        };
    }
}
