// Replacement for SLua's start-up: opens a real Lua 5.4 state through KeraLua, runs the project's
// registration list, runs Lua files and strings, and calls Lua functions from C#. Written for this
// project's host and UIManager, not SLua itself.
using System;
using System.Collections.Generic;
using KeraLua;

namespace SLua
{
    /// <summary>
    /// A running Lua state with the bindings registered.
    /// </summary>
    public class LuaState : IDisposable
    {
        // Helpers the bindings use to build classes; wrap turns a callback's success flag into its
        // results or a Lua error, raised on the Lua side so that no error jumps through C# frames.
        const string Prelude = @"
local classes = {}
local H = {}
function H.wrap(f)
  return function(...)
    local r = table.pack(f(...))
    if r[1] then return table.unpack(r, 2, r.n) end
    error(r[2], 2)
  end
end
function H.newtype(name)
  return { name = name, methods = {}, getters = {}, setters = {}, statics = {} }
end
local function find(fullname, part, key)
  while fullname do
    local c = classes[fullname]
    if c == nil then return nil end
    local v = c[part][key]
    if v ~= nil then return v end
    fullname = c.parent
  end
end
function H.class(t, ctor, fullname, parent)
  t.parent = parent
  classes[fullname] = t
  local mt = { __cs = true, __name = t.name }
  mt.__index = function(self, key)
    local m = find(fullname, 'methods', key)
    if m ~= nil then return m end
    local g = find(fullname, 'getters', key)
    if g ~= nil then return g(self) end
  end
  mt.__newindex = function(self, key, value)
    local s = find(fullname, 'setters', key)
    if s == nil then error(t.name .. ' has no property ' .. tostring(key), 2) end
    s(self, value)
  end
  _G[t.name] = setmetatable(t.statics, { __call = function(_, ...) return ctor(...) end })
  return mt
end
return H";

        /// <summary>
        /// The state that C# calls into Lua use; the last one started.
        /// </summary>
        public static LuaState main;

        Lua lua;

        /// <summary>
        /// Opens a state with the standard libraries and runs each reg function of the list.
        /// </summary>
        public LuaState(Action<IntPtr>[] bindList)
        {
            lua = new Lua();
            Check(lua.LoadString(Prelude, "slua"));
            Check(lua.PCall(0, 1, 0));
            lua.SetField((int)LuaRegistry.Index, "slua.helpers");
            lua.NewTable();
            lua.NewTable();
            lua.PushString("v");
            lua.SetField(-2, "__mode");
            lua.SetMetaTable(-2);
            lua.SetField((int)LuaRegistry.Index, "slua.cache");
            lua.NewTable();
            lua.PushBoolean(true);
            lua.SetField(-2, "__cs");
            LuaObject.SetObjectMetamethods(lua);
            lua.SetField((int)LuaRegistry.Index, "slua.mt.*");
            foreach (Action<IntPtr> reg in bindList)
                reg(lua.Handle);
            main = this;
        }

        /// <summary>
        /// Runs Lua source and gives back what it returns.
        /// </summary>
        public object[] DoString(string code, string chunkName = "chunk")
        {
            int top = lua.GetTop();
            Check(lua.LoadString(code, chunkName));
            return Run(top, 0);
        }

        public object[] DoFile(string path)
        {
            int top = lua.GetTop();
            Check(lua.LoadFile(path));
            return Run(top, 0);
        }

        /// <summary>
        /// Calls table.func(table, args...) on a global table, as Lua's table:func(args...) does.
        /// </summary>
        public object[] CallMethod(string table, string func, params object[] args)
        {
            int top = lua.GetTop();
            if (lua.GetGlobal(table) != LuaType.Table)
            {
                lua.SetTop(top);
                throw new InvalidOperationException("no Lua table " + table);
            }
            if (lua.GetField(-1, func) != LuaType.Function)
            {
                lua.SetTop(top);
                throw new InvalidOperationException("no Lua function " + table + ":" + func);
            }
            lua.Rotate(-2, 1);
            foreach (object a in args)
                LuaObject.pushValue(lua.Handle, a);
            return Run(top, args.Length + 1);
        }

        /// <summary>
        /// Sets a global to a C# value.
        /// </summary>
        public void SetGlobal(string name, object value)
        {
            LuaObject.pushValue(lua.Handle, value);
            lua.SetGlobal(name);
        }

        public void Dispose()
        {
            if (main == this)
                main = null;
            lua.Close();
        }

        object[] Run(int top, int argCount)
        {
            Check(lua.PCall(argCount, -1, 0));
            List<object> results = new List<object>();
            for (int i = top + 1; i <= lua.GetTop(); i++)
                results.Add(ToValue(i));
            lua.SetTop(top);
            return results.ToArray();
        }

        object ToValue(int i)
        {
            switch (lua.Type(i))
            {
                case LuaType.Boolean:
                    return lua.ToBoolean(i);
                case LuaType.Number:
                    return lua.IsInteger(i) ? (object)lua.ToInteger(i) : lua.ToNumber(i);
                case LuaType.String:
                    return lua.ToString(i, false);
                case LuaType.UserData:
                    return LuaObject.ToObject(lua, i);
                default:
                    return null;
            }
        }

        void Check(LuaStatus status)
        {
            if (status == LuaStatus.OK)
                return;
            string message = lua.ToString(-1, false);
            lua.Pop(1);
            throw new InvalidOperationException(message);
        }
    }
}
