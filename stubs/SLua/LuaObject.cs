// Replacement for SLua's LuaObject, written from the bindings that call it: values cross between C#
// and a real Lua 5.4 state through KeraLua. C# objects and structs live in Lua as userdata that
// hold a handle; Vector2 and Vector3 cross as tables {x=, y=, z=}; arrays as sequences.
// Every registered callback returns a success flag first: true hands Lua the remaining results,
// false raises a Lua error with the message that follows (see the prelude in LuaState).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;
using UnityEngine;

namespace SLua
{
    /// <summary>
    /// The by-reference read of a struct. It sits in a base class because C# cannot overload the
    /// out form of LuaObject.checkType and this ref form in one class.
    /// </summary>
    public class LuaRefReader
    {
        public static bool checkType<T>(IntPtr l, int p, ref T v) where T : struct
        {
            v = (T)LuaObject.ReadValue(l, p, typeof(T));
            return true;
        }
    }

    public class LuaObject : LuaRefReader
    {
        const string MetaPrefix = "slua.mt.";
        static Dictionary<int, object> objects = new Dictionary<int, object>();
        static Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        static int nextId;
        // Delegates handed to native code, kept alive for as long as the process runs.
        static List<LuaFunction> keepAlive = new List<LuaFunction>();
        static LuaFunction gcFunction = CollectObject;
        static LuaFunction tostringFunction = ObjectToString;

        /// <summary>
        /// The object that a method is called on: the userdata in slot 1.
        /// </summary>
        public static object checkSelf(IntPtr l)
        {
            object o = ReadValue(l, 1, typeof(object));
            if (o == null)
                throw new ArgumentException("expect an object as self at argument 1; call methods with ':'");
            return o;
        }

        /// <summary>
        /// A number, bool, string, Vector2, or a C# object from its userdata (nil gives null).
        /// </summary>
        public static bool checkType<T>(IntPtr l, int p, out T v)
        {
            v = (T)ReadValue(l, p, typeof(T));
            return true;
        }

        /// <summary>
        /// An enum from a Lua number.
        /// </summary>
        public static bool checkEnum<T>(IntPtr l, int p, out T v) where T : struct, Enum
        {
            v = (T)ReadValue(l, p, typeof(T));
            return true;
        }

        /// <summary>
        /// A new array from a Lua sequence.
        /// </summary>
        public static bool checkArray<T>(IntPtr l, int p, out T[] v)
        {
            v = (T[])ReadValue(l, p, typeof(T[]));
            return true;
        }

        /// <summary>
        /// A struct that pushValue put into a userdata.
        /// </summary>
        public static bool checkValueType<T>(IntPtr l, int p, out T v) where T : struct
        {
            v = (T)ReadValue(l, p, typeof(T));
            return true;
        }

        /// <summary>
        /// Pushes a C# value: bool, numbers, string, Vector2 and Vector3 as tables, arrays as
        /// sequences, enums as numbers, null as nil, anything else as userdata.
        /// </summary>
        public static void pushValue(IntPtr l, object o)
        {
            Lua lua = Lua.FromIntPtr(l);
            if (o == null)
                lua.PushNil();
            else if (o is bool)
                lua.PushBoolean((bool)o);
            else if (o is int || o is long || o is Enum)
                lua.PushInteger(Convert.ToInt64(o));
            else if (o is float || o is double)
                lua.PushNumber(Convert.ToDouble(o));
            else if (o is string)
                lua.PushString((string)o);
            else if (o is Vector2 || o is Vector3)
            {
                Vector3 v = o is Vector2 ? (Vector3)(Vector2)o : (Vector3)o;
                lua.NewTable();
                lua.PushNumber(v.x);
                lua.SetField(-2, "x");
                lua.PushNumber(v.y);
                lua.SetField(-2, "y");
                if (o is Vector3)
                {
                    lua.PushNumber(v.z);
                    lua.SetField(-2, "z");
                }
            }
            else if (o is Array)
            {
                Array a = (Array)o;
                lua.CreateTable(a.Length, 0);
                for (int i = 0; i < a.Length; i++)
                {
                    pushValue(l, a.GetValue(i));
                    lua.RawSetInteger(-2, i + 1);
                }
            }
            else
                PushObject(lua, o);
        }

        public static void pushEnum(IntPtr l, int e)
        {
            Lua.FromIntPtr(l).PushInteger(e);
        }

        /// <summary>
        /// Reports a failed call: pushes false and the message.
        /// </summary>
        public static int error(IntPtr l, Exception e)
        {
            pushValue(l, false);
            pushValue(l, e.Message);
            return 2;
        }

        /// <summary>
        /// Starts the type table of a class; the addMember calls that follow fill it.
        /// </summary>
        public static void getTypeTable(IntPtr l, string name)
        {
            Lua lua = Lua.FromIntPtr(l);
            PushHelper(lua, "newtype");
            lua.PushString(name);
            lua.Call(1, 1);
        }

        /// <summary>
        /// Adds a method under its C# name; a name ending "_s" is a static member without the suffix.
        /// </summary>
        public static void addMember(IntPtr l, LuaCSFunction f)
        {
            string name = f.Method.Name;
            bool isStatic = name.EndsWith("_s");
            Lua lua = Lua.FromIntPtr(l);
            lua.GetField(-1, isStatic ? "statics" : "methods");
            PushWrapped(lua, f);
            lua.SetField(-2, isStatic ? name.Substring(0, name.Length - 2) : name);
            lua.Pop(1);
        }

        /// <summary>
        /// Adds a property read and written through the getter and setter.
        /// </summary>
        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
        {
            Lua lua = Lua.FromIntPtr(l);
            lua.GetField(-1, "getters");
            PushWrapped(lua, get);
            lua.SetField(-2, name);
            lua.Pop(1);
            lua.GetField(-1, "setters");
            PushWrapped(lua, set);
            lua.SetField(-2, name);
            lua.Pop(1);
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self)
        {
            createTypeMetatable(l, con, self, null);
        }

        /// <summary>
        /// Ends the type table: sets the global of the class name (calling it runs the constructor)
        /// and the metatable for objects of the type, which falls back to the parent type's members
        /// where that type is registered.
        /// </summary>
        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
        {
            Lua lua = Lua.FromIntPtr(l);
            PushHelper(lua, "class");
            lua.Rotate(-2, 1);
            PushWrapped(lua, con);
            lua.PushString(self.FullName);
            if (parent == null)
                lua.PushNil();
            else
                lua.PushString(parent.FullName);
            lua.Call(4, 1);
            SetObjectMetamethods(lua);
            lua.SetField((int)LuaRegistry.Index, MetaPrefix + self.FullName);
        }

        /// <summary>
        /// Reads the value at slot p as the given C# type; throws when the Lua value does not fit.
        /// </summary>
        internal static object ReadValue(IntPtr l, int p, Type t)
        {
            Lua lua = Lua.FromIntPtr(l);
            LuaType lt = lua.Type(p);
            if (t == typeof(int) || t.IsEnum)
            {
                long? n = lt == LuaType.Number ? lua.ToIntegerX(p) : null;
                if (n == null)
                    throw Mismatch(lua, p, t);
                return t.IsEnum ? Enum.ToObject(t, n.Value) : (object)(int)n.Value;
            }
            if (t == typeof(float))
            {
                if (lt != LuaType.Number)
                    throw Mismatch(lua, p, t);
                return (float)lua.ToNumber(p);
            }
            if (t == typeof(bool))
            {
                if (lt != LuaType.Boolean)
                    throw Mismatch(lua, p, t);
                return lua.ToBoolean(p);
            }
            if (lt == LuaType.Nil && !t.IsValueType)
                return null;
            if (t == typeof(string))
            {
                if (lt != LuaType.String)
                    throw Mismatch(lua, p, t);
                return lua.ToString(p, false);
            }
            if (t == typeof(Vector2))
            {
                if (lt != LuaType.Table)
                    throw Mismatch(lua, p, t);
                p = lua.AbsIndex(p);
                return new Vector2((float)ReadField(lua, p, "x"), (float)ReadField(lua, p, "y"));
            }
            if (t.IsArray)
            {
                if (lt != LuaType.Table)
                    throw Mismatch(lua, p, t);
                p = lua.AbsIndex(p);
                Array a = Array.CreateInstance(t.GetElementType(), (int)lua.RawLen(p));
                for (int i = 0; i < a.Length; i++)
                {
                    lua.RawGetInteger(p, i + 1);
                    try
                    {
                        a.SetValue(ReadValue(l, -1, t.GetElementType()), i);
                    }
                    finally
                    {
                        lua.Pop(1);
                    }
                }
                return a;
            }
            object o = lt == LuaType.UserData ? ToObject(lua, p) : null;
            if (o == null || !t.IsInstanceOfType(o))
                throw Mismatch(lua, p, t);
            return o;
        }

        static double ReadField(Lua lua, int p, string field)
        {
            LuaType ft = lua.GetField(p, field);
            double v = lua.ToNumber(-1);
            lua.Pop(1);
            if (ft != LuaType.Number)
                throw new ArgumentException("expect a number in field " + field + " at argument " + p);
            return v;
        }

        static Exception Mismatch(Lua lua, int p, Type t)
        {
            object o = lua.Type(p) == LuaType.UserData ? ToObject(lua, p) : null;
            string got = o != null ? o.GetType().Name : lua.TypeName(p);
            return new ArgumentException(string.Format("expect {0} at argument {1}, got {2}", t.Name, p, got));
        }

        /// <summary>
        /// The C# object held by one of our userdata, or null for any other value.
        /// </summary>
        internal static object ToObject(Lua lua, int p)
        {
            if (lua.Type(p) != LuaType.UserData || lua.GetMetaField(p, "__cs") == LuaType.Nil)
                return null;
            lua.Pop(1);
            object o;
            objects.TryGetValue(Marshal.ReadInt32(lua.ToUserData(p)), out o);
            return o;
        }

        static void PushObject(Lua lua, object o)
        {
            int id;
            lua.GetField((int)LuaRegistry.Index, "slua.cache");
            if (ids.TryGetValue(o, out id))
            {
                if (lua.RawGetInteger(-1, id) == LuaType.UserData)
                {
                    lua.Remove(-2);
                    return;
                }
                lua.Pop(1);
            }
            id = ++nextId;
            objects[id] = o;
            ids[o] = id;
            Marshal.WriteInt32(lua.NewUserData(sizeof(int)), id);
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                if (t == null)
                {
                    lua.GetField((int)LuaRegistry.Index, MetaPrefix + "*");
                    break;
                }
                if (lua.GetField((int)LuaRegistry.Index, MetaPrefix + t.FullName) == LuaType.Table)
                    break;
                lua.Pop(1);
            }
            lua.SetMetaTable(-2);
            lua.PushCopy(-1);
            lua.RawSetInteger(-3, id);
            lua.Remove(-2);
        }

        /// <summary>
        /// Gives the metatable on top of the stack the __gc and __tostring of C# objects.
        /// </summary>
        internal static void SetObjectMetamethods(Lua lua)
        {
            lua.PushCFunction(gcFunction);
            lua.SetField(-2, "__gc");
            lua.PushCFunction(tostringFunction);
            lua.SetField(-2, "__tostring");
        }

        // __tostring of every userdata: the object's ToString.
        static int ObjectToString(IntPtr l)
        {
            Lua lua = Lua.FromIntPtr(l);
            object o = ToObject(lua, 1);
            lua.PushString(o == null ? "null" : o.ToString());
            return 1;
        }

        // __gc of every userdata: forgets the object its handle points at.
        static int CollectObject(IntPtr l)
        {
            Lua lua = Lua.FromIntPtr(l);
            int id = Marshal.ReadInt32(lua.ToUserData(1));
            object o;
            if (objects.TryGetValue(id, out o))
            {
                objects.Remove(id);
                int current;
                if (ids.TryGetValue(o, out current) && current == id)
                    ids.Remove(o);
            }
            return 0;
        }

        static void PushHelper(Lua lua, string name)
        {
            lua.GetField((int)LuaRegistry.Index, "slua.helpers");
            lua.GetField(-1, name);
            lua.Remove(-2);
        }

        // Pushes the Lua function that calls f and turns its success flag into results or an error.
        static void PushWrapped(Lua lua, LuaCSFunction f)
        {
            LuaFunction native = new LuaFunction(f.Invoke);
            keepAlive.Add(native);
            PushHelper(lua, "wrap");
            lua.PushCFunction(native);
            lua.Call(1, 1);
        }
    }
}
