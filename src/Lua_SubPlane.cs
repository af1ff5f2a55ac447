/*
 * Exposes the SubPlane game type to Lua scripts through SLua: each static callback reads its
 * arguments from the Lua stack l, calls the matching SubPlane member, and pushes a leading true
 * status flag followed by any results. Instance callbacks take the object from stack slot 1
 * through checkSelf and read their arguments from slot 2 onward. Create_s has no self and reads
 * from slot 1. reg must run against a live Lua state: it builds the SubPlane type table, attaches
 * every method and property callback to it, and then creates the metatable with Plane named as the
 * parent type. Every callback traps exceptions and hands them to error instead of letting them
 * propagate back into native Lua code.
 */
using System;
using SLua;
using LuaInterface;

/// <summary>
/// Holds only static members and adds no state of its own; deriving from LuaObject supplies the
/// stack helpers used throughout (pushValue, checkType, checkEnum, checkValueType, checkSelf,
/// error). Each callback's int result is the number of values it left on the Lua stack, and that
/// count includes the leading status flag.
/// </summary>
public class Lua_SubPlane : LuaObject {
    /// <summary>
    /// The MonoPInvokeCallback attribute lets this static method be handed to native Lua code as a
    /// LuaCSFunction under ahead-of-time compilation; every callback below carries it for the same
    /// reason.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int constructor(IntPtr l) {
        try {
            // Any Lua arguments are ignored and the parameterless constructor is always used, so a
            // new object starts with whatever defaults SubPlane sets itself.
            var o = new SubPlane();
            pushValue(l, true);
            pushValue(l, o);
            // Two results: the true flag and the new object.
            return 2;
        }
        catch (Exception e) {
            // The result count of this path is whatever error returns, not the fixed counts of the
            // success path.
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetHurt(IntPtr l) {
        try {
            // lua_gettop counts every value on the stack, and that includes self. A plain
            // obj:GetHurt() call therefore gives a count of 1 and takes the no-argument overload.
            int count = LuaDLL.lua_gettop(l);
            if (count == 1) {
                var self = (SubPlane)checkSelf(l);
                var ret = self.GetHurt();
                pushValue(l, true);
                pushValue(l, ret);
                return 2;
            }
            else if (count == 5) {
                var self = (SubPlane)checkSelf(l);
                Plane a1;
                checkType(l, 2, out a1);
                PlaneType a2;
                // checkEnum converts the Lua value in slot 3 into the PlaneType enum; a value it
                // cannot convert ends in the catch below.
                checkEnum(l, 3, out a2);
                // a3 and a4 start unassigned and are filled only by GetHurt's out parameters.
                // Whatever Lua passed in slots 4 and 5 has no effect on them.
                bool a3;
                bool a4;
                var ret = self.GetHurt(a1, a2, out a3, out a4);
                pushValue(l, true);
                pushValue(l, ret);
                pushValue(l, a3);
                pushValue(l, a4);
                // Four results in this order: true, the hurt value, then the two out flags in
                // parameter order. A Lua caller therefore receives the hurt value and both flags
                // as separate return values.
                return 4;
            }
            // Any other count, such as 2 or 3, reports failure as false plus a message rather than
            // throwing, so the caller gets a normal two-value result with false first.
            pushValue(l, false);
            LuaDLL.lua_pushstring(l, "No matched override function to call");
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Like the other no-argument getters below, this casts slot 1 to SubPlane. If slot 1 holds an
    /// object of another type, the cast throws and the catch reports the error through error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetCritPro(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            var ret = self.GetCritPro();
            pushValue(l, true);
            // The method's return value goes back to Lua after the status flag, giving two
            // results.
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Uses the same self-only pattern as GetCritPro: no stack slot beyond 1 is read, and any extra
    /// Lua arguments are ignored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetPenetrate(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            var ret = self.GetPenetrate();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetCrit(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            var ret = self.GetCrit();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Follows the same read-self, call, push-true-and-result sequence. Nothing is cached between
    /// calls, so each Lua call re-runs GetFireSpeed on the object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetFireSpeed(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            var ret = self.GetFireSpeed();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Unlike the other getters, this one needs an argument: a PlaneType read from slot 2, right
    /// after self.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetRestrain(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            PlaneType a1;
            // If slot 2 is missing or is not convertible to PlaneType, checkEnum fails and the
            // catch turns that into a Lua-side error instead of a result.
            checkEnum(l, 2, out a1);
            var ret = self.GetRestrain(a1);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Uses the self-only getter pattern. The value comes from the object's GetAdditionBossHurt
    /// call, not from the additionBossAtk field exposed further down.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetAdditionBossHurt(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            var ret = self.GetAdditionBossHurt();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetBulletSpeed(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            var ret = self.GetBulletSpeed();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// The only instance method here that returns nothing to Lua besides the status flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int onUpdate(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single a1;
            // The single argument arrives as a Lua number and is read into a System.Single (float)
            // from slot 2.
            checkType(l, 2, out a1);
            self.onUpdate(a1);
            pushValue(l, true);
            // One result: only the true flag, because onUpdate is void.
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Static factory wrapper: there is no self, so it never calls checkSelf and the object comes
    /// from SubPlane.Create instead.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int Create_s(IntPtr l) {
        try {
            System.Int32 a1;
            // Arguments start at slot 1 and run through slot 16. They are read in strict
            // positional order: an int, two PlaneType values, a BulletType, a string, a BigNumber,
            // five floats, a GameObject, a Transform, a Vector2 and two floats. A Lua caller must
            // supply all sixteen in that order.
            checkType(l, 1, out a1);
            PlaneType a2;
            checkEnum(l, 2, out a2);
            PlaneType a3;
            checkEnum(l, 3, out a3);
            BulletType a4;
            checkEnum(l, 4, out a4);
            System.String a5;
            checkType(l, 5, out a5);
            BigNumber a6;
            checkType(l, 6, out a6);
            System.Single a7;
            checkType(l, 7, out a7);
            System.Single a8;
            checkType(l, 8, out a8);
            System.Single a9;
            checkType(l, 9, out a9);
            System.Single a10;
            checkType(l, 10, out a10);
            System.Single a11;
            checkType(l, 11, out a11);
            // The Unity engine objects and the Vector2 are read with the same checkType helper as
            // the numbers. A wrong type at any of these slots aborts the call before Create runs.
            UnityEngine.GameObject a12;
            checkType(l, 12, out a12);
            UnityEngine.Transform a13;
            checkType(l, 13, out a13);
            UnityEngine.Vector2 a14;
            checkType(l, 14, out a14);
            System.Single a15;
            checkType(l, 15, out a15);
            System.Single a16;
            checkType(l, 16, out a16);
            // Create runs only after all sixteen reads succeed, so a bad value in a late slot such
            // as 16 still prevents any object from being made.
            var ret = SubPlane.Create(a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15, a16);
            pushValue(l, true);
            pushValue(l, ret);
            // Two results: the true flag and whatever SubPlane.Create returned.
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Property getters share one shape: read self, then push true and the field value, giving two
    /// results. The setters below instead return one result, only the flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_dataSubPlaneHurt1(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.dataSubPlaneHurt1);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_dataSubPlaneHurt1(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            SubPlaneHurtData v;
            // The new value sits in slot 2 because slot 1 is the object. This field is read with
            // checkValueType, unlike the float and BigNumber setters further down, which use
            // checkType.
            checkValueType(l, 2, out v);
            // The value is assigned to the field directly with no checks, so anything
            // SubPlaneHurtData accepts from checkValueType is stored as is.
            self.dataSubPlaneHurt1 = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Second hurt-data property, with the same getter shape as dataSubPlaneHurt1 but reading a
    /// separate field.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_dataSubPlaneHurt2(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.dataSubPlaneHurt2);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_dataSubPlaneHurt2(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            SubPlaneHurtData v;
            // Uses the same checkValueType read as set_dataSubPlaneHurt1, and it writes only
            // dataSubPlaneHurt2.
            checkValueType(l, 2, out v);
            self.dataSubPlaneHurt2 = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// BaseAttack is the only BigNumber property; the value pushed is whatever the field holds at
    /// the moment of the call.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_BaseAttack(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.BaseAttack);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_BaseAttack(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            BigNumber v;
            // BigNumber is read with checkType, the same helper Create_s uses for its slot-6
            // argument.
            checkType(l, 2, out v);
            self.BaseAttack = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// From here, additionBossAtk through additionAttackSpeedPro are plain float properties. Each
    /// has an identical get/set pair that touches only its own field.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionBossAtk(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionBossAtk);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionBossAtk(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            // No range check or clamping happens here: the float from slot 2 is stored directly,
            // so any limits must live in SubPlane's own code.
            checkType(l, 2, out v);
            self.additionBossAtk = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Uses the same float getter shape, but reads additionRestrain, which is distinct from
    /// additionBuffRestrain further down.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionRestrain(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionRestrain);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionRestrain(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionRestrain = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Reads only the additionAtk field. Whatever GetHurt or the other computed getters derive from
    /// it is computed inside SubPlane, not here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionAtk(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionAtk);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionAtk(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionAtk = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Float getter for additionPenetrate. It does not call GetPenetrate, so it returns only the
    /// raw field and not the computed value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionPenetrate(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionPenetrate);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionPenetrate(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionPenetrate = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// additionCritPro and additionCrit are separate fields, each with its own get/set pair, and
    /// nothing here ties them together.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionCritPro(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionCritPro);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionCritPro(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionCritPro = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionCrit(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionCrit);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// A setter for a float field; on success it returns one result, the true flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionCrit(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionCrit = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Float getter for additionBulletSpeed. The separate additionBulletSpeedPro property has its
    /// own field and accessors.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionBulletSpeed(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionBulletSpeed);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionBulletSpeed(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionBulletSpeed = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Float getter for additionAttackSpeed; the companion additionAttackSpeedPro is a separate
    /// field.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionAttackSpeed(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionAttackSpeed);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionAttackSpeed(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionAttackSpeed = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// The ...Pro variants are ordinary float fields with the same accessor shape as the plain
    /// ones.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionBulletSpeedPro(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionBulletSpeedPro);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionBulletSpeedPro(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionBulletSpeedPro = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionAttackSpeedPro(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionAttackSpeedPro);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionAttackSpeedPro(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionAttackSpeedPro = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// The additionBuff group from here to the end mirrors the addition group one for one. The
    /// fields are separate, and nothing in this binding adds one group to the other.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionBuffBossAtk(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionBuffBossAtk);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionBuffBossAtk(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionBuffBossAtk = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionBuffRestrain(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionBuffRestrain);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionBuffRestrain(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionBuffRestrain = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Float getter for additionBuffAtk, separate from additionAtk.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionBuffAtk(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionBuffAtk);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionBuffAtk(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionBuffAtk = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionBuffPenetrate(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionBuffPenetrate);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionBuffPenetrate(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionBuffPenetrate = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionBuffCritPro(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionBuffCritPro);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionBuffCritPro(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionBuffCritPro = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Float getter for additionBuffCrit, which sits next to additionBuffCritPro as a separate
    /// property.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionBuffCrit(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionBuffCrit);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionBuffCrit(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionBuffCrit = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Float getter for additionBuffBulletSpeed, separate from additionBuffBulletSpeedPro.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionBuffBulletSpeed(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionBuffBulletSpeed);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionBuffBulletSpeed(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionBuffBulletSpeed = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionBuffAttackSpeed(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionBuffAttackSpeed);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionBuffAttackSpeed(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionBuffAttackSpeed = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// One of the last buff properties; its field is separate from additionBulletSpeedPro.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionBuffBulletSpeedPro(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionBuffBulletSpeedPro);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionBuffBulletSpeedPro(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionBuffBulletSpeedPro = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_additionBuffAttackSpeedPro(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.additionBuffAttackSpeedPro);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// The last setter in the file; it has the same one-result success path and error path as every
    /// other float setter here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_additionBuffAttackSpeedPro(IntPtr l) {
        try {
            var self = (SubPlane)checkSelf(l);
            System.Single v;
            checkType(l, 2, out v);
            self.additionBuffAttackSpeedPro = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    /// <summary>
    /// Registers every callback above on the Lua state l. It runs once per state so that Lua code
    /// can construct SubPlane objects and reach their members.
    /// </summary>
    static public void reg(IntPtr l) {
        // Opens the SubPlane type table. The addMember calls that follow fill it, and
        // createTypeMetatable at the end completes the type, so this call has to come first.
        getTypeTable(l, "SubPlane");
        // Methods are registered by delegate alone, with no name string, unlike the property
        // registrations further down.
        addMember(l, GetHurt);
        addMember(l, GetCritPro);
        addMember(l, GetPenetrate);
        addMember(l, GetCrit);
        addMember(l, GetFireSpeed);
        addMember(l, GetRestrain);
        addMember(l, GetAdditionBossHurt);
        addMember(l, GetBulletSpeed);
        addMember(l, onUpdate);
        // Create_s is registered the same way as the instance methods, even though it reads no
        // self.
        addMember(l, Create_s);
        // Each property pairs its getter and setter under a name string that must match the key
        // Lua code uses. Every property here is registered with the same true flag.
        addMember(l, "dataSubPlaneHurt1", get_dataSubPlaneHurt1, set_dataSubPlaneHurt1, true);
        addMember(l, "dataSubPlaneHurt2", get_dataSubPlaneHurt2, set_dataSubPlaneHurt2, true);
        // BaseAttack is registered with the same get/set pair shape as the float fields, even
        // though its setter reads a BigNumber.
        addMember(l, "BaseAttack", get_BaseAttack, set_BaseAttack, true);
        // The addition properties are registered in the same order as their accessors above. Only
        // the name-to-delegate pairing matters for lookups, so a mismatch here would route a Lua
        // name to the wrong field.
        addMember(l, "additionBossAtk", get_additionBossAtk, set_additionBossAtk, true);
        addMember(l, "additionRestrain", get_additionRestrain, set_additionRestrain, true);
        addMember(l, "additionAtk", get_additionAtk, set_additionAtk, true);
        addMember(l, "additionPenetrate", get_additionPenetrate, set_additionPenetrate, true);
        addMember(l, "additionCritPro", get_additionCritPro, set_additionCritPro, true);
        addMember(l, "additionCrit", get_additionCrit, set_additionCrit, true);
        addMember(l, "additionBulletSpeed", get_additionBulletSpeed, set_additionBulletSpeed, true);
        addMember(l, "additionAttackSpeed", get_additionAttackSpeed, set_additionAttackSpeed, true);
        addMember(l, "additionBulletSpeedPro", get_additionBulletSpeedPro, set_additionBulletSpeedPro, true);
        addMember(l, "additionAttackSpeedPro", get_additionAttackSpeedPro, set_additionAttackSpeedPro, true);
        // The buff properties follow, again each with a name matching its field.
        addMember(l, "additionBuffBossAtk", get_additionBuffBossAtk, set_additionBuffBossAtk, true);
        addMember(l, "additionBuffRestrain", get_additionBuffRestrain, set_additionBuffRestrain, true);
        addMember(l, "additionBuffAtk", get_additionBuffAtk, set_additionBuffAtk, true);
        addMember(l, "additionBuffPenetrate", get_additionBuffPenetrate, set_additionBuffPenetrate, true);
        addMember(l, "additionBuffCritPro", get_additionBuffCritPro, set_additionBuffCritPro, true);
        addMember(l, "additionBuffCrit", get_additionBuffCrit, set_additionBuffCrit, true);
        addMember(l, "additionBuffBulletSpeed", get_additionBuffBulletSpeed, set_additionBuffBulletSpeed, true);
        addMember(l, "additionBuffAttackSpeed", get_additionBuffAttackSpeed, set_additionBuffAttackSpeed, true);
        addMember(l, "additionBuffBulletSpeedPro", get_additionBuffBulletSpeedPro, set_additionBuffBulletSpeedPro, true);
        addMember(l, "additionBuffAttackSpeedPro", get_additionBuffAttackSpeedPro, set_additionBuffAttackSpeedPro, true);
        // Runs last, after the table holds every member. It passes constructor as the Lua-side
        // constructor and names SubPlane as the type with Plane as its parent type.
        createTypeMetatable(l, constructor, typeof(SubPlane), typeof(Plane));
    }
}
