// Replacement for the SLua pieces that the bindings name: the class attributes, the callback
// attribute and the callback delegate. Written from the bindings that use them, not SLua itself.
using System;

namespace SLua
{
    /// <summary>
    /// A native Lua callback: it reads its arguments from the state and returns how many values it
    /// pushed.
    /// </summary>
    public delegate int LuaCSFunction(IntPtr l);

    /// <summary>
    /// Marks a class whose members are bound to Lua.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CustomLuaClassAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a class bound to Lua beside engine members it inherits.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CustomExLuaClassAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a static method that native code calls back; ahead-of-time compilers need it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}

namespace LuaInterface
{
    /// <summary>
    /// The raw Lua calls that the bindings make, over KeraLua's native Lua 5.4.
    /// </summary>
    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr l)
        {
            return KeraLua.Lua.FromIntPtr(l).GetTop();
        }

        public static void lua_pushstring(IntPtr l, string s)
        {
            KeraLua.Lua.FromIntPtr(l).PushString(s);
        }
    }
}
