/*
 * Exposes MainPlaneSys to Lua scripts: each static method here is a Lua-callable entry point that
 * reads its arguments off the Lua stack, calls the matching MainPlaneSys member and pushes the
 * results back. On success every entry point pushes true and then any return value, and the
 * integer it returns is the number of values pushed. Any exception is handed to error instead, so
 * a failure comes back to Lua as a result rather than escaping into native code. reg must run
 * against a Lua state before scripts can reach any of these functions, since it builds the
 * MainPlaneSys type table and attaches the constructor.
 */
using System;
using LuaInterface;
using SLua;

/// <summary>
/// Stateless bridge class: it holds no fields, and every call works only on the Lua state pointer
/// it is given plus the instance found at stack slot 1.
/// </summary>
public class Lua_MainPlaneSys : LuaObject
{
    /// <summary>
    /// Builds a fresh MainPlaneSys with its parameterless constructor and ignores any Lua
    /// arguments, so MainPlaneSys() in Lua yields two values: true and the new object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int constructor(IntPtr l)
    {
        try
        {
            MainPlaneSys obj = new MainPlaneSys();
            // The leading true is the success flag that comes before every returned value in this
            // class; callers read the object from the second slot.
            pushValue(l, true);
            pushValue(l, obj);
            return 2;
        }
        catch (Exception e)
        {
            // Catching here keeps a managed exception from crossing the native callback boundary;
            // the value error returns becomes this function's result count.
            return error(l, e);
        }
    }
    /// <summary>
    /// Passes two Vector2 values, at stack slots 2 and 3, to RaySphere and returns its result after
    /// the success flag, two values in all.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int RaySphere(IntPtr l)
    {
        // Vector2 is read through the ref overload of checkType, so both locals must be definitely
        // assigned first; default gives zero vectors that the reads overwrite.
        UnityEngine.Vector2 p1 = default, p2 = default;
        try
        {
            // Slot 1 holds the receiver, which is why every method's own arguments start at slot
            // 2; a Lua call written as obj:RaySphere(a, b) puts obj at 1, a at 2 and b at 3.
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            checkType(l, 2, ref p1);
            checkType(l, 3, ref p2);
            var ret = self.RaySphere(p1, p2);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads one int from slot 2 and forwards it to BeAttack; with no return value, only the
    /// success flag is pushed and the count is 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int BeAttack(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            self.BeAttack(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Calls ClearData with no arguments, so anything passed after the receiver is ignored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int ClearData(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            self.ClearData();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads a Transform, a Vector2, a float and an int from slots 2 to 5, in that order, and
    /// passes them to SetGuardData; reordering the Lua arguments misreads them or throws inside
    /// checkType.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetGuardData(IntPtr l)
    {
        UnityEngine.Transform a1;
        // Only the Vector2 needs a default, because it goes through the ref overload; the other
        // locals are filled by out parameters.
        UnityEngine.Vector2 a2 = default;
        float a3;
        int a4;
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            checkType(l, 2, out a1);
            checkType(l, 3, ref a2);
            checkType(l, 4, out a3);
            checkType(l, 5, out a4);
            self.SetGuardData(a1, a2, a3, a4);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Returns GetAdditionHp's value after the success flag; no arguments besides the receiver are
    /// read.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetAdditionHp(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            var ret = self.GetAdditionHp();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Arguments are a float at slot 2 followed by a bool at slot 3, forwarded to AdditionGuardHp
    /// in the same order.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int AdditionGuardHp(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            float a1;
            checkType(l, 2, out a1);
            bool a2;
            checkType(l, 3, out a2);
            self.AdditionGuardHp(a1, a2);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads a MainPlane object from slot 2 and hands it to SetMainPlane.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetMainPlane(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            MainPlane a1;
            checkType(l, 2, out a1);
            self.SetMainPlane(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Widest binding in the class: twenty-one arguments at stack slots 2 through 22, made up of
    /// one int, four BigNumber values and sixteen floats, in that order.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int UpdatePlaneBaseData(IntPtr l)
    {
        try
        {
            // Each argument is read before the call is made, so a bad value at any slot throws
            // before UpdatePlaneBaseData runs and the instance is left unchanged by this call.
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            BigNumber a2;
            checkType(l, 3, out a2);
            BigNumber a3;
            checkType(l, 4, out a3);
            BigNumber a4;
            checkType(l, 5, out a4);
            BigNumber a5;
            checkType(l, 6, out a5);
            float a6;
            checkType(l, 7, out a6);
            float a7;
            checkType(l, 8, out a7);
            float a8;
            checkType(l, 9, out a8);
            float a9;
            checkType(l, 10, out a9);
            float a10;
            checkType(l, 11, out a10);
            float a11;
            checkType(l, 12, out a11);
            float a12;
            checkType(l, 13, out a12);
            float a13;
            checkType(l, 14, out a13);
            float a14;
            checkType(l, 15, out a14);
            float a15;
            checkType(l, 16, out a15);
            float a16;
            checkType(l, 17, out a16);
            float a17;
            checkType(l, 18, out a17);
            float a18;
            checkType(l, 19, out a18);
            float a19;
            checkType(l, 20, out a19);
            float a20;
            checkType(l, 21, out a20);
            float a21;
            checkType(l, 22, out a21);
            // The arguments keep their stack order: a1 came from slot 2 and a21 from slot 22, so a
            // call from Lua with x1 to x21 passes x1 as the first parameter and x21 as the last.
            self.UpdatePlaneBaseData(a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15, a16, a17, a18, a19, a20, a21);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// PlaneState is an enum, so slot 2 is read with checkEnum instead of checkType before
    /// SetPlaneState is called.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetPlaneState(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            PlaneState a1;
            checkEnum(l, 2, out a1);
            self.SetPlaneState(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Forwards a single float from slot 2 to UpdateSubPlaneAddition.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int UpdateSubPlaneAddition(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            float a1;
            checkType(l, 2, out a1);
            self.UpdateSubPlaneAddition(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Pushes the success flag and whatever GetMainPlanePos returns, in that order.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetMainPlanePos(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            var ret = self.GetMainPlanePos();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Calls RenewHp with no arguments and returns only the success flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int RenewHp(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            self.RenewHp();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Returns the result of GetGuardOriginPos as the second value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetGuardOriginPos(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            var ret = self.GetGuardOriginPos();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads a PlaneType enum from slot 2 and returns GetBaseAttack's result for it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetBaseAttack(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            PlaneType a1;
            checkEnum(l, 2, out a1);
            var ret = self.GetBaseAttack(a1);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Takes no arguments and returns GetCurrentHp's value after the success flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetCurrentHp(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            var ret = self.GetCurrentHp();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Like GetCurrentHp but returns GetTotalHp's value, so a script can compare the two results
    /// from separate calls.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetTotalHp(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            var ret = self.GetTotalHp();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Calls Shuttle with no arguments and pushes only the success flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Shuttle(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            self.Shuttle();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Exposed under the same spelling as the instance method it calls, so scripts must use
    /// GetMianPlane exactly.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetMianPlane(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            var ret = self.GetMianPlane();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads a PlaneType enum from slot 2 and a string from slot 3, then passes both to
    /// UpdateBullet.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int UpdateBullet(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            PlaneType a1;
            checkEnum(l, 2, out a1);
            string a2;
            checkType(l, 3, out a2);
            self.UpdateBullet(a1, a2);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Calls FireBullet with no arguments and pushes only the success flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int FireBullet(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            self.FireBullet();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Returns GetPatrolRadius's value as the second result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetPatrolRadius(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            var ret = self.GetPatrolRadius();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads a PlaneType enum at slot 2 and an int at slot 3, then returns the position GetFirePos
    /// computes from them.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetFirePos(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            PlaneType a1;
            checkEnum(l, 2, out a1);
            int a2;
            checkType(l, 3, out a2);
            var ret = self.GetFirePos(a1, a2);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads a PlaneType enum from slot 2 and returns GetHurt's result for it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetHurt(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            PlaneType a1;
            checkEnum(l, 2, out a1);
            var ret = self.GetHurt(a1);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads an int, a PlaneType enum and a float from slots 2 to 4; the enum sits between two
    /// numbers, so argument order matters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int AddMainPlaneAttribute(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            PlaneType a2;
            checkEnum(l, 3, out a2);
            float a3;
            checkType(l, 4, out a3);
            self.AddMainPlaneAttribute(a1, a2, a3);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Same argument layout as AddMainPlaneAttribute (int, PlaneType, float), but forwarded to
    /// AddMainPlaneBuffAttribute.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int AddMainPlaneBuffAttribute(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            int a1;
            checkType(l, 2, out a1);
            PlaneType a2;
            checkEnum(l, 3, out a2);
            float a3;
            checkType(l, 4, out a3);
            self.AddMainPlaneBuffAttribute(a1, a2, a3);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Calls ClearDataForShuttle; like ClearData it takes no arguments, yet it is bound as a
    /// separate member.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int ClearDataForShuttle(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            self.ClearDataForShuttle();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads a PlaneType enum from slot 2 and returns GetPenetrate's result for it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetPenetrate(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            PlaneType a1;
            checkEnum(l, 2, out a1);
            var ret = self.GetPenetrate(a1);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads a PlaneType enum from slot 2 and returns GetCritPro's result for it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetCritPro(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            PlaneType a1;
            checkEnum(l, 2, out a1);
            var ret = self.GetCritPro(a1);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Same pattern as GetCritPro, but returns GetCrit's result for the given PlaneType.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetCrit(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            PlaneType a1;
            checkEnum(l, 2, out a1);
            var ret = self.GetCrit(a1);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads a PlaneType enum from slot 2 and returns GetBulletSpeed's result for it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetBulletSpeed(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            PlaneType a1;
            checkEnum(l, 2, out a1);
            var ret = self.GetBulletSpeed(a1);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Forwards one float from slot 2 to Update; this binding only relays the value, so how often
    /// it runs depends on the Lua caller.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Update(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            float a1;
            checkType(l, 2, out a1);
            self.Update(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Property getter for originPos: pushes the success flag and the current value, two results in
    /// all.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_originPos(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.originPos);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Property setter for originPos: the new value comes from slot 2, and only the success flag is
    /// pushed back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_originPos(IntPtr l)
    {
        // Default-initialised because Vector2 is read through the ref overload of checkType.
        UnityEngine.Vector2 v = default;
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            checkType(l, 2, ref v);
            self.originPos = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Getter for the guard Transform; it returns whatever the field currently holds.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_guard(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.guard);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Setter for guard: the Transform at slot 2 replaces the current value directly, with no other
    /// MainPlaneSys logic involved.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_guard(IntPtr l)
    {
        UnityEngine.Transform v;
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            checkType(l, 2, out v);
            self.guard = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Getter for guardRadius; it pushes the stored float after the success flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_guardRadius(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.guardRadius);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Setter for guardRadius: it assigns the float at slot 2 as given, with no range check here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_guardRadius(IntPtr l)
    {
        float v;
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            checkType(l, 2, out v);
            self.guardRadius = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Getter for originLocalPos, a Vector2 kept separate from originPos.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_originLocalPos(IntPtr l)
    {
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.originLocalPos);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Setter for originLocalPos; as with originPos, the Vector2 goes through the ref overload, so
    /// it starts from default.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_originLocalPos(IntPtr l)
    {
        UnityEngine.Vector2 v = default;
        try
        {
            MainPlaneSys self = (MainPlaneSys)checkSelf(l);
            checkType(l, 2, ref v);
            self.originLocalPos = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Registers every binding above with the given Lua state; it must run once per state before
    /// scripts use MainPlaneSys.
    /// </summary>
    public static void reg(IntPtr l)
    {
        // Opens the MainPlaneSys type table; the addMember calls after it attach to that table, so
        // they must follow this call.
        getTypeTable(l, "MainPlaneSys");
        // Methods are added by delegate only, so each one is exposed to Lua under the name of its
        // static function here.
        addMember(l, RaySphere);
        addMember(l, BeAttack);
        addMember(l, ClearData);
        addMember(l, SetGuardData);
        addMember(l, GetAdditionHp);
        addMember(l, AdditionGuardHp);
        addMember(l, SetMainPlane);
        addMember(l, UpdatePlaneBaseData);
        addMember(l, SetPlaneState);
        addMember(l, UpdateSubPlaneAddition);
        addMember(l, GetMainPlanePos);
        addMember(l, RenewHp);
        addMember(l, GetGuardOriginPos);
        addMember(l, GetBaseAttack);
        addMember(l, GetCurrentHp);
        addMember(l, GetTotalHp);
        addMember(l, Shuttle);
        addMember(l, GetMianPlane);
        addMember(l, UpdateBullet);
        addMember(l, FireBullet);
        addMember(l, GetPatrolRadius);
        addMember(l, GetFirePos);
        addMember(l, GetHurt);
        addMember(l, AddMainPlaneAttribute);
        addMember(l, AddMainPlaneBuffAttribute);
        addMember(l, ClearDataForShuttle);
        addMember(l, GetPenetrate);
        addMember(l, GetCritPro);
        addMember(l, GetCrit);
        addMember(l, GetBulletSpeed);
        addMember(l, Update);
        // Properties are registered with a name and a getter and setter pair; the trailing true
        // registers them as instance members, so they are reached through an object and not the
        // type.
        addMember(l, "originPos", get_originPos, set_originPos, true);
        addMember(l, "guard", get_guard, set_guard, true);
        addMember(l, "guardRadius", get_guardRadius, set_guardRadius, true);
        addMember(l, "originLocalPos", get_originLocalPos, set_originLocalPos, true);
        // Closes registration by linking the constructor and the MainPlaneSys type to the table,
        // which is what makes MainPlaneSys() callable from Lua.
        createTypeMetatable(l, constructor, typeof(MainPlaneSys));
    }
}
