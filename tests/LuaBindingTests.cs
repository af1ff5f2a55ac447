/*
 * Drives the main and sub plane types from Lua through the SLua bindings listed by
 * LuaBinder.GetBindList. The test sets globals for the plane objects, fire points, attack values
 * and a Terran monster, runs one script, and checks its twenty results in order. The first
 * fourteen are property, method and hurt values. The last six are pcall results that show wrong
 * argument types, wrong counts, too few arguments and a call without self all fail as Lua errors.
 */
using SLua;
using UnityEngine;
using Xunit;

public class LuaBindingTests
{
    /// <summary>
    /// Lua tables are 1-based, so bulletNames[2] is the second name and bulletCount[3] the third
    /// count; tables with x and y are passed where the vectors go.
    /// </summary>
    const string Script = @"
local plane = MainPlane.Create(1, 0, 'zerg', 'protoss', 'terran', 2, 2, 2, 1, 0, 0, attack, attack, attack, attack,
    0, 0, 0, 0, 2, 2, 2, 2, 800, 800, 800, 800, 0, 0, 0, 0, 0.5,
    planeObject, zergFire, protossFire1, protossFire2, terranFire, { x = 0, y = -400 }, 30, 60)
mainPlaneSys:SetMainPlane(plane)
mainPlaneSys:SetGuardData(guard, { x = 0, y = -300 }, 500, 100)
plane.bulletCount = { 3, 4, 5 }
local sub = SubPlane.Create(1, 1, 2, 0, 'line', subAttack, 600, 0.5, 0, 0, 2, subObject, subFire, { x = -100, y = -400 }, 20, 40)
sub.dataSubPlaneHurt1 = sub.dataSubPlaneHurt2
local subHurt, subHit, subCrit = sub:GetHurt(monster, 1, false, false)
local mainHurt, mainHit = plane:GetHurt(monster, 1, false, false)
local mainSimulated = tostring(plane:GetHurt(1))
plane.additionFromSubPlane = 0.25
local wrongType, typeError = pcall(function() return plane:GetBulletSpeed('fast') end)
local wrongCount, countError = pcall(function() return plane:GetHurt(1, 2) end)
local tooFew = pcall(MainPlane.Create, 1, 0)
local noSelf = pcall(function() return plane.GetBulletType() end)
return plane:GetBulletType(), plane.bulletNames[2], plane.additionFromSubPlane, plane.bulletCount[3],
    mainPlaneSys:GetBulletSpeed(1), mainPlaneSys:GetCurrentHp(), mainPlaneSys:RaySphere({ x = 0, y = 0 }, { x = 0, y = -1 }).y,
    tostring(sub:GetHurt()), tostring(subHurt), subHit, tostring(mainHurt), mainHit, mainSimulated,
    MainPlaneSys():GetPatrolRadius(), wrongType, typeError, wrongCount, countError, tooFew, noSelf";

    [Fact]
    public void ScriptDrivesPlanesThroughTheRegisteredBindings()
    {
        BattleManager battle = Scene.Reset();
        GameObject planeObject = Scene.Place("MainPlane", 0, -400);
        GameObject subObject = Scene.Place("Sub", -100, -400);
        using (LuaState lua = new LuaState(LuaBinder.GetBindList()))
        {
            lua.SetGlobal("mainPlaneSys", battle.mainPlaneSys);
            lua.SetGlobal("attack", BigNumber.New("1000"));
            lua.SetGlobal("subAttack", BigNumber.New("200"));
            lua.SetGlobal("planeObject", planeObject);
            // All four fire point globals share the plane's own transform.
            lua.SetGlobal("zergFire", planeObject.transform);
            lua.SetGlobal("protossFire1", planeObject.transform);
            lua.SetGlobal("protossFire2", planeObject.transform);
            lua.SetGlobal("terranFire", planeObject.transform);
            lua.SetGlobal("guard", Scene.Place("Guard", 0, -300).transform);
            lua.SetGlobal("subObject", subObject);
            lua.SetGlobal("subFire", subObject.transform);
            lua.SetGlobal("monster", Scene.Monster(type: PlaneType.Terran));

            // DoString returns the script's multiple results as one array, in order.
            object[] r = lua.DoString(Script);

            // Lua integers come back as long and other numbers as double, hence 1L, 5L and 800.0.
            Assert.Equal(1L, r[0]);
            Assert.Equal("protoss", r[1]);
            Assert.Equal(0.25, r[2]);
            Assert.Equal(5L, r[3]);
            Assert.Equal(800.0, r[4]);
            // The current hit points are the 100 passed last to SetGuardData.
            Assert.Equal(100L, r[5]);
            // A ray from the origin straight down meets the guard circle at y -300; compared to
            // three decimals.
            Assert.Equal(-300.0, (double)r[6], 3);
            // Hurt values come back as strings through tostring, and a MainPlaneSys built fresh in
            // Lua reports a patrol radius of 0, unlike the battle's.
            Assert.Equal(new object[] { "200", "200", true, "1000", true, "1000", 0.0 }, new[] { r[7], r[8], r[9], r[10], r[11], r[12], r[13] });
            // SetMainPlane called from Lua stored the very object passed as planeObject.
            Assert.Same(planeObject, battle.mainPlaneSys.GetMianPlane());

            // Each failed pcall gives false and a message. With the colon call, self is argument
            // 1, so the bad string is argument 2. An extra argument finds no overload.
            Assert.Equal(false, r[14]);
            Assert.Contains("argument 2", (string)r[15]);
            Assert.Equal(false, r[16]);
            Assert.Contains("No matched override function to call", (string)r[17]);
            Assert.Equal(false, r[18]);
            Assert.Equal(false, r[19]);
        }
    }
}
