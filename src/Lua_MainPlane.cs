/*
 * Exposes MainPlane to Lua through SLua. Each static wrapper reads its arguments off the Lua stack
 * at l, calls the matching MainPlane member, and pushes the results back. Every successful wrapper
 * pushes true first, then any results, and returns how many values it pushed, so Lua callers check
 * the leading flag before using what follows. Instance wrappers get the receiver with checkSelf
 * and read their arguments from stack index 2 onward, while the static Create_s reads from index
 * 1. Exceptions are handed to error, and reg installs every wrapper and field accessor into the
 * MainPlane type table, which is how Lua reaches them.
 */
using System;
using SLua;
using LuaInterface;
using UnityEngine;
/// <summary>
/// Holds only static callbacks and keeps no state of its own; each call works only on the Lua stack
/// and the MainPlane it finds there.
/// </summary>
public class Lua_MainPlane : LuaObject {
	/// <summary>
	/// Lua-side constructor: builds a MainPlane with its parameterless constructor, reads no
	/// arguments from the stack, and returns two values, the true flag and the new object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l)
	{
		try {
			MainPlane o;
			o=new MainPlane();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			// Whatever error returns becomes this wrapper's result count, so a failed construction
			// gives Lua the error path instead of the true-then-object pair; the same catch
			// pattern closes every wrapper below.
			return error(l,e);
		}
	}
	/// <summary>
	/// Copies a block of 21 values into the plane: one Int32 at index 2, four BigNumber values at
	/// indices 3 to 6, then sixteen Single values at indices 7 to 22. The reads follow the
	/// parameter order of MainPlane.UpdatePlaneBaseData, so a Lua caller must pass them in exactly
	/// that sequence after the receiver.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UpdatePlaneBaseData(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Int32 a1;
			// Index 1 was consumed as the receiver by checkSelf, which is why the first real
			// argument is taken from index 2.
			checkType(l,2,out a1);
			BigNumber a2;
			checkType(l,3,out a2);
			BigNumber a3;
			checkType(l,4,out a3);
			BigNumber a4;
			checkType(l,5,out a4);
			BigNumber a5;
			checkType(l,6,out a5);
			System.Single a6;
			checkType(l,7,out a6);
			System.Single a7;
			checkType(l,8,out a7);
			System.Single a8;
			checkType(l,9,out a8);
			System.Single a9;
			checkType(l,10,out a9);
			System.Single a10;
			checkType(l,11,out a10);
			System.Single a11;
			checkType(l,12,out a11);
			System.Single a12;
			checkType(l,13,out a12);
			System.Single a13;
			checkType(l,14,out a13);
			System.Single a14;
			checkType(l,15,out a14);
			System.Single a15;
			checkType(l,16,out a15);
			System.Single a16;
			checkType(l,17,out a16);
			System.Single a17;
			checkType(l,18,out a17);
			System.Single a18;
			checkType(l,19,out a18);
			System.Single a19;
			checkType(l,20,out a19);
			System.Single a20;
			checkType(l,21,out a20);
			System.Single a21;
			checkType(l,22,out a21);
			// Every argument has already been read at this point, so if any read fails with an
			// exception the catch runs before UpdatePlaneBaseData is reached and the plane is not
			// updated at all.
			self.UpdatePlaneBaseData(a1,a2,a3,a4,a5,a6,a7,a8,a9,a10,a11,a12,a13,a14,a15,a16,a17,a18,a19,a20,a21);
			// Nothing from the call is passed back; Lua receives only the true flag, so the
			// wrapper returns 1.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Reads one PlaneType from index 2 and returns the flag plus what GetBaseAttack yields for
	/// that type. GetBulletSpeed, GetPenetrate, GetCritPro, GetCrit, GetRestrain and
	/// GetAdditionBossHurt below use this same one-enum shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetBaseAttack(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			PlaneType a1;
			// checkEnum turns the Lua value at index 2 into a PlaneType; a value it cannot convert
			// ends in the catch and no attack value is computed.
			checkEnum(l,2,out a1);
			var ret=self.GetBaseAttack(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Takes no arguments beyond the receiver; the call is made for its effect, and Lua gets back
	/// only the true flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FireBullet(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			self.FireBullet();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Returns the bullet type as its integer enum value rather than as an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetBulletType(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			var ret=self.GetBulletType();
			pushValue(l,true);
			// The cast hands pushEnum the underlying number, so if the returned BulletType has the
			// value 3, Lua sees the number 3 after the true flag.
			pushEnum(l,(int)ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Reads a PlaneType at index 2 and an Int32 at index 3, in that order, then returns the flag
	/// and whatever GetFirePos yields for that pair.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetFirePos(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			PlaneType a1;
			checkEnum(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			var ret=self.GetFirePos(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Chooses between two GetHurt overloads by counting the values on the Lua stack, since both
	/// overloads share one Lua name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetHurt(IntPtr l)
	{
		try {
                        // lua_gettop gives the number of stack slots, and that count includes the
                        // receiver at index 1.
                        int argc = LuaDLL.lua_gettop(l);
			// Two slots mean the receiver plus one PlaneType, matching the single-argument
			// overload; it returns the flag and the result, two values.
			if(argc==2){
				MainPlane self=(MainPlane)checkSelf(l);
				PlaneType a1;
				checkEnum(l,2,out a1);
				var ret=self.GetHurt(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(argc==5){
				MainPlane self=(MainPlane)checkSelf(l);
				Plane a1;
				checkType(l,2,out a1);
				PlaneType a2;
				checkEnum(l,3,out a2);
				// These two booleans are filled by the overload's out parameters, not taken from
				// Lua; they come back as the third and fourth values after the flag and the
				// result, four in total.
				System.Boolean a3;
				System.Boolean a4;
				var ret=self.GetHurt(a1,a2,out a3,out a4);
				pushValue(l,true);
				pushValue(l,ret);
				pushValue(l,a3);
				pushValue(l,a4);
				return 4;
			}
			// Any other count, such as 3 or 4, throws nothing: Lua receives false followed by a
			// message string, so callers must check the leading flag to notice the mismatch.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Same shape as GetBaseAttack: one PlaneType at index 2, then the flag plus GetBulletSpeed's
	/// result for that type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetBulletSpeed(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			PlaneType a1;
			checkEnum(l,2,out a1);
			var ret=self.GetBulletSpeed(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// One PlaneType argument in, the flag and GetPenetrate's result for it out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetPenetrate(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			PlaneType a1;
			checkEnum(l,2,out a1);
			var ret=self.GetPenetrate(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Reads the PlaneType at index 2 and returns GetCritPro's value for it after the true flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetCritPro(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			PlaneType a1;
			checkEnum(l,2,out a1);
			var ret=self.GetCritPro(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Follows the same one-enum pattern, forwarding the PlaneType to GetCrit and returning two
	/// values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetCrit(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			PlaneType a1;
			checkEnum(l,2,out a1);
			var ret=self.GetCrit(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// One PlaneType in, the flag and GetRestrain's result out; a wrong type at index 2 goes to
	/// error instead of reaching the plane.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetRestrain(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			PlaneType a1;
			checkEnum(l,2,out a1);
			var ret=self.GetRestrain(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Last of the single-PlaneType queries; it returns the flag and GetAdditionBossHurt's value
	/// for that type, two values in all.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAdditionBossHurt(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			PlaneType a1;
			checkEnum(l,2,out a1);
			var ret=self.GetAdditionBossHurt(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Forwards a Single from index 2 to onUpdate as read, with no checking of sign or range here,
	/// and returns only the flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int onUpdate(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single a1;
			checkType(l,2,out a1);
			self.onUpdate(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Static factory: there is no receiver, so its 40 arguments take stack indices 1 to 40, one
	/// for each parameter of MainPlane.Create. In order they are an Int32, a BulletType enum, three
	/// strings, three Int32 values, three Single values, four BigNumber values, seventeen Single
	/// values, a GameObject, four Transforms, a Vector2 and two final Single values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Create_s(IntPtr l)
	{
		try {
			System.Int32 a1;
			// Reading starts at 1, not 2, because a static call has no self slot; shifting any
			// argument by one index would misread every value after it.
			checkType(l,1,out a1);
			BulletType a2;
			checkEnum(l,2,out a2);
			System.String a3;
			checkType(l,3,out a3);
			System.String a4;
			checkType(l,4,out a4);
			System.String a5;
			checkType(l,5,out a5);
			System.Int32 a6;
			checkType(l,6,out a6);
			System.Int32 a7;
			checkType(l,7,out a7);
			System.Int32 a8;
			checkType(l,8,out a8);
			System.Single a9;
			checkType(l,9,out a9);
			System.Single a10;
			checkType(l,10,out a10);
			System.Single a11;
			checkType(l,11,out a11);
			BigNumber a12;
			checkType(l,12,out a12);
			BigNumber a13;
			checkType(l,13,out a13);
			BigNumber a14;
			checkType(l,14,out a14);
			BigNumber a15;
			checkType(l,15,out a15);
			System.Single a16;
			checkType(l,16,out a16);
			System.Single a17;
			checkType(l,17,out a17);
			System.Single a18;
			checkType(l,18,out a18);
			System.Single a19;
			checkType(l,19,out a19);
			System.Single a20;
			checkType(l,20,out a20);
			System.Single a21;
			checkType(l,21,out a21);
			System.Single a22;
			checkType(l,22,out a22);
			System.Single a23;
			checkType(l,23,out a23);
			System.Single a24;
			checkType(l,24,out a24);
			System.Single a25;
			checkType(l,25,out a25);
			System.Single a26;
			checkType(l,26,out a26);
			System.Single a27;
			checkType(l,27,out a27);
			System.Single a28;
			checkType(l,28,out a28);
			System.Single a29;
			checkType(l,29,out a29);
			System.Single a30;
			checkType(l,30,out a30);
			System.Single a31;
			checkType(l,31,out a31);
			System.Single a32;
			checkType(l,32,out a32);
			// Indices 33 to 38 carry the Unity values, a GameObject, four Transforms and a
			// Vector2, read with the same checkType pattern as the numbers before them.
			UnityEngine.GameObject a33;
			checkType(l,33,out a33);
			UnityEngine.Transform a34;
			checkType(l,34,out a34);
			UnityEngine.Transform a35;
			checkType(l,35,out a35);
			UnityEngine.Transform a36;
			checkType(l,36,out a36);
			UnityEngine.Transform a37;
			checkType(l,37,out a37);
			UnityEngine.Vector2 a38;
			checkType(l,38,out a38);
			System.Single a39;
			checkType(l,39,out a39);
			System.Single a40;
			checkType(l,40,out a40);
			// All 40 values are read before Create runs, so a bad argument anywhere stops the call
			// before any plane is built; on success Lua receives the flag and the returned plane.
			var ret=MainPlane.Create(a1,a2,a3,a4,a5,a6,a7,a8,a9,a10,a11,a12,a13,a14,a15,a16,a17,a18,a19,a20,a21,a22,a23,a24,a25,a26,a27,a28,a29,a30,a31,a32,a33,a34,a35,a36,a37,a38,a39,a40);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Field accessors follow. Each get_ pushes the flag and the field's current value, and each
	/// set_ reads the new value from index 2, after the receiver, assigns it and returns only the
	/// flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionFromSubPlane(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionFromSubPlane);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionFromSubPlane(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single v;
			// additionFromSubPlane is a single Single, the only scalar field exposed here; every
			// other field in this class is an array.
			checkType(l,2,out v);
			self.additionFromSubPlane=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Hands back the bulletNames array itself after the flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_bulletNames(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bulletNames);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_bulletNames(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.String[] v;
			// checkArray reads the value at index 2 as a string array, and the assignment replaces
			// the field's whole array rather than changing entries in place, so a caller updating
			// one name must send the full list.
			checkArray(l,2,out v);
			self.bulletNames=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_bulletCount(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bulletCount);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_bulletCount(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Int32[] v;
			// bulletCount is replaced whole in the same way, read as Int32 values; setting it does
			// nothing to bulletNames.
			checkArray(l,2,out v);
			self.bulletCount=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// additionLabAtk and the addition arrays after it are Single arrays with identical get and set
	/// wrappers; only the field name differs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionLabAtk(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionLabAtk);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionLabAtk(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			// A value at index 2 that is not an array ends in checkArray's failure and the catch,
			// so the assignment below is skipped and the field keeps its old array.
			checkArray(l,2,out v);
			self.additionLabAtk=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionBossAtk(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionBossAtk);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionBossAtk(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			// Like every setter here, this replaces the reference held by the plane; no length
			// check ties additionBossAtk to any other array.
			self.additionBossAtk=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionRestrain(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionRestrain);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionRestrain(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			self.additionRestrain=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// additionAtk is exposed as the same whole-array get and set pair as the arrays above it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionAtk(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionAtk);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionAtk(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			self.additionAtk=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionPenetrate(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionPenetrate);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionPenetrate(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			// The setter returns only the flag; reading the new additionPenetrate back needs a
			// separate get call.
			self.additionPenetrate=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionCritPro(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionCritPro);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionCritPro(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			self.additionCritPro=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionCrit(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionCrit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionCrit(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			self.additionCrit=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// additionBulletSpeed and additionBulletSpeedPro, below, are separate fields, each with its
	/// own accessor pair.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionBulletSpeed(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionBulletSpeed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionBulletSpeed(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			self.additionBulletSpeed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionAttackSpeed(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionAttackSpeed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionAttackSpeed(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			// Assigning an empty array is accepted here as well, since the wrapper checks only
			// that index 2 is readable as an array.
			self.additionAttackSpeed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionBulletSpeedPro(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionBulletSpeedPro);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionBulletSpeedPro(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			self.additionBulletSpeedPro=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionAttackSpeedPro(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionAttackSpeedPro);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionAttackSpeedPro(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			self.additionAttackSpeedPro=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// The additionBuff fields from here to the end match the addition fields above name for name,
	/// except additionLabAtk, which has no buff counterpart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionBuffBossAtk(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionBuffBossAtk);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionBuffBossAtk(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			self.additionBuffBossAtk=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionBuffRestrain(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionBuffRestrain);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionBuffRestrain(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			// Same whole-array replacement as the other buff setters: a new array read from index
			// 2 takes the place of the old one.
			self.additionBuffRestrain=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionBuffAtk(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionBuffAtk);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionBuffAtk(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			self.additionBuffAtk=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionBuffPenetrate(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionBuffPenetrate);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionBuffPenetrate(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			// Like the buff setters before it, this one returns the flag alone after assigning.
			self.additionBuffPenetrate=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionBuffCritPro(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionBuffCritPro);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionBuffCritPro(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			self.additionBuffCritPro=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionBuffCrit(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionBuffCrit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionBuffCrit(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			// additionBuffCrit is replaced as a whole; changing one entry from Lua means sending
			// the full array back through this setter.
			self.additionBuffCrit=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionBuffBulletSpeed(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionBuffBulletSpeed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionBuffBulletSpeed(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			self.additionBuffBulletSpeed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionBuffAttackSpeed(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionBuffAttackSpeed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionBuffAttackSpeed(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			// A failed read at index 2 leaves additionBuffAttackSpeed unchanged, since the
			// assignment comes after checkArray.
			self.additionBuffAttackSpeed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionBuffBulletSpeedPro(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionBuffBulletSpeedPro);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionBuffBulletSpeedPro(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			self.additionBuffBulletSpeedPro=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_additionBuffAttackSpeedPro(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.additionBuffAttackSpeedPro);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_additionBuffAttackSpeedPro(IntPtr l)
	{
		try {
			MainPlane self=(MainPlane)checkSelf(l);
			System.Single[] v;
			checkArray(l,2,out v);
			// Last accessor pair; its getter and setter are registered in reg under the name
			// additionBuffAttackSpeedPro.
			self.additionBuffAttackSpeedPro=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Registers the whole binding in one pass: it opens the type table, adds the 14 method
	/// wrappers and then the 24 field accessor pairs, and finally builds the metatable with the
	/// constructor.
	/// </summary>
	static public void reg(IntPtr l) {
		// Opens the type table under the Lua name MainPlane; every addMember call after it targets
		// that table, so they must stay between this line and createTypeMetatable.
		getTypeTable(l,"MainPlane");
		// Methods are added by delegate alone, with no explicit Lua name, unlike the fields below,
		// which pass their names as strings.
		addMember(l,UpdatePlaneBaseData);
		addMember(l,GetBaseAttack);
		addMember(l,FireBullet);
		addMember(l,GetBulletType);
		addMember(l,GetFirePos);
		addMember(l,GetHurt);
		addMember(l,GetBulletSpeed);
		addMember(l,GetPenetrate);
		addMember(l,GetCritPro);
		addMember(l,GetCrit);
		addMember(l,GetRestrain);
		addMember(l,GetAdditionBossHurt);
		addMember(l,onUpdate);
		// Create_s is registered with the instance methods but takes its arguments from index 1,
		// as it reads no receiver.
		addMember(l,Create_s);
		// Each field is added by its string name with its getter and setter; a new field needs
		// both wrappers above and a line here, or Lua cannot reach it.
		addMember(l,"additionFromSubPlane",get_additionFromSubPlane,set_additionFromSubPlane,true);
		addMember(l,"bulletNames",get_bulletNames,set_bulletNames,true);
		addMember(l,"bulletCount",get_bulletCount,set_bulletCount,true);
		addMember(l,"additionLabAtk",get_additionLabAtk,set_additionLabAtk,true);
		addMember(l,"additionBossAtk",get_additionBossAtk,set_additionBossAtk,true);
		addMember(l,"additionRestrain",get_additionRestrain,set_additionRestrain,true);
		addMember(l,"additionAtk",get_additionAtk,set_additionAtk,true);
		addMember(l,"additionPenetrate",get_additionPenetrate,set_additionPenetrate,true);
		addMember(l,"additionCritPro",get_additionCritPro,set_additionCritPro,true);
		addMember(l,"additionCrit",get_additionCrit,set_additionCrit,true);
		addMember(l,"additionBulletSpeed",get_additionBulletSpeed,set_additionBulletSpeed,true);
		addMember(l,"additionAttackSpeed",get_additionAttackSpeed,set_additionAttackSpeed,true);
		addMember(l,"additionBulletSpeedPro",get_additionBulletSpeedPro,set_additionBulletSpeedPro,true);
		addMember(l,"additionAttackSpeedPro",get_additionAttackSpeedPro,set_additionAttackSpeedPro,true);
		addMember(l,"additionBuffBossAtk",get_additionBuffBossAtk,set_additionBuffBossAtk,true);
		addMember(l,"additionBuffRestrain",get_additionBuffRestrain,set_additionBuffRestrain,true);
		addMember(l,"additionBuffAtk",get_additionBuffAtk,set_additionBuffAtk,true);
		addMember(l,"additionBuffPenetrate",get_additionBuffPenetrate,set_additionBuffPenetrate,true);
		addMember(l,"additionBuffCritPro",get_additionBuffCritPro,set_additionBuffCritPro,true);
		addMember(l,"additionBuffCrit",get_additionBuffCrit,set_additionBuffCrit,true);
		addMember(l,"additionBuffBulletSpeed",get_additionBuffBulletSpeed,set_additionBuffBulletSpeed,true);
		addMember(l,"additionBuffAttackSpeed",get_additionBuffAttackSpeed,set_additionBuffAttackSpeed,true);
		addMember(l,"additionBuffBulletSpeedPro",get_additionBuffBulletSpeedPro,set_additionBuffBulletSpeedPro,true);
		addMember(l,"additionBuffAttackSpeedPro",get_additionBuffAttackSpeedPro,set_additionBuffAttackSpeedPro,true);
		// Comes last so the table built above is complete; it ties the constructor wrapper to the
		// type and passes typeof(MainPlane) together with typeof(Plane).
		createTypeMetatable(l,constructor, typeof(MainPlane),typeof(Plane));
	}
}
