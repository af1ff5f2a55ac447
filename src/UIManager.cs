using System;
using SLua;
using UnityEngine;

namespace UI.Controller
{
    public class UIManager
    {
        /// <summary>
        /// The root GameObject of the UI, set by whoever builds the UI.
        /// </summary>
        public static GameObject uiRoot;

        /// <summary>
        /// Calls "Table:Func" of the running Lua state as a method of the global table, with param.
        /// A missing state or function, or an error in Lua, is logged.
        /// </summary>
        public static void CallLuaFuncParam(string func, string param, ControllerType type)
        {
            string[] parts = func.Split(':');
            if (LuaState.main == null || parts.Length != 2)
            {
                Debug.LogWarning(type + " cannot call Lua " + func);
                return;
            }
            try
            {
                LuaState.main.CallMethod(parts[0], parts[1], param);
            }
            catch (InvalidOperationException e)
            {
                Debug.LogError(type + " Lua " + func + ": " + e.Message);
            }
        }
    }
}
