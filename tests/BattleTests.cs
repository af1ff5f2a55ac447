/*
 * Tests the battle manager's lifecycle and the plane and tap behaviour it drives. Each test starts
 * from Scene.Reset or a cleared manager and steps the engine with Scene.Frames. Assertions read
 * plane positions, zerg bullets counted by Scene.BulletsOut and counters kept in a Lua state.
 */
using SLua;
using UnityEngine;
using Xunit;

public class BattleTests
{
    [Fact]
    public void LifecycleInitsOnceKeepsParentsAndPauseStopsSystemsAndTaps()
    {
        BattleManager.Instance.ClearAllData();
        // Destroying the singleton's object and reading Instance again gives a manager before
        // Init. There, a pause set and then cleared by ClearAllData reads back false, and no plane
        // system exists.
        Object.Destroy(BattleManager.Instance.gameObject);
        BattleManager battle = BattleManager.Instance;
        battle.SetBattlePause(true);
        battle.ClearAllData();
        Assert.False(battle.GetBattleState());
        Assert.Null(battle.planeSys);

        Scene.Reset();
        PlaneSys planeSys = battle.planeSys;
        // Calling Init again must keep the existing plane system and the scene's plane and effect
        // parents.
        battle.Init();
        Assert.Same(planeSys, battle.planeSys);
        Assert.Same(Scene.Planes, battle.GetPlaneParent());
        Assert.Same(Scene.Effects, battle.GetEffectParent());

        MainPlane plane = Scene.MainPlane();
        Scene.Monster();
        battle.SetBattlePause(true);
        Assert.True(battle.GetBattleState());
        Vector3 start = plane.PlaneObj.transform.localPosition;
        // While paused, a tap in open space over 30 frames must neither move the main plane nor
        // fire a zerg bullet.
        EngineHost.PressMouse(new Vector2(360, 640));
        Scene.Frames(30);
        Assert.Equal(start, plane.PlaneObj.transform.localPosition);
        Assert.Equal(0, Scene.BulletsOut("zerg"));

        battle.SetBattlePause(false);
        Scene.Frames(30);
        Assert.NotEqual(start, plane.PlaneObj.transform.localPosition);

        battle.ClearAllData();
        Assert.Null(battle.GetPlaneParent());
        Assert.Null(battle.mainPlaneSys.GetMianPlane());
        // The plane object compares equal to null because destroyed engine objects do.
        Assert.True(plane.PlaneObj == null);
    }

    [Fact]
    public void ClearDataForShuttleZeroesBonusesAndDropsSubPlanes()
    {
        BattleManager battle = Scene.Reset();
        MainPlane plane = Scene.MainPlane();
        SubPlane sub = Scene.Sub();
        // Bonuses at index 1 go in through all three systems, so the shuttle clear is checked on
        // each, and on the main plane's own copy.
        battle.planeSys.additionAtk[1] = 1f;
        battle.mainPlaneSys.AddMainPlaneAttribute(1, PlaneType.Zerg, 0.5f);
        battle.subPlaneSys.AdditionAttribute(1, PlaneType.Zerg, 0.5f);

        battle.ClearDataForShuttle();

        Assert.Equal(0f, battle.planeSys.additionAtk[1]);
        Assert.Equal(0f, plane.additionAtk[1]);
        Assert.Equal(0f, battle.subPlaneSys.additionAtk[1]);
        Assert.Null(battle.subPlaneSys.GetSubPlane(1));
        Assert.True(sub.PlaneObj == null);
    }

    [Fact]
    public void TapFiresAndCallsLuaUnlessOverUI()
    {
        BattleManager battle = Scene.Reset();
        Scene.MainPlane();
        Scene.Monster();
        using (LuaState lua = new LuaState(LuaBinder.GetBindList()))
        {
            lua.DoString("Battle = { taps = 0 } function Battle:ClickScreen(param) self.taps = self.taps + 1 end");
            GameObject button = new GameObject("Button");
            // The button covers x 0..200 and y 0..100, so the press at (100, 50) is swallowed. The
            // press at (360, 640) misses it, runs ClickScreen once and fires two zerg bullets. Lua
            // integers come back as long.
            EngineHost.PlaceUI(button, new Rect(0, 0, 200, 100));

            EngineHost.PressMouse(new Vector2(100, 50));
            Scene.Frames(1);
            Assert.Equal(0L, lua.DoString("return Battle.taps")[0]);
            Assert.Equal(0, Scene.BulletsOut("zerg"));

            EngineHost.PressMouse(new Vector2(360, 640));
            Scene.Frames(1);
            Assert.Equal(1L, lua.DoString("return Battle.taps")[0]);
            Assert.Equal(2, Scene.BulletsOut("zerg"));
            Object.Destroy(button);
        }
    }

    [Fact]
    public void PlanesPatrolAroundTheirOriginOnlyWhileFighting()
    {
        BattleManager battle = Scene.Reset();
        MainPlane plane = Scene.MainPlane();
        SubPlane sub = Scene.Sub();
        Scene.Frames(90);
        Vector3 mainPos = plane.PlaneObj.transform.localPosition;
        Vector3 subPos = sub.PlaneObj.transform.localPosition;
        Assert.NotEqual(new Vector3(0, -400, 0), mainPos);
        Assert.NotEqual(new Vector3(-100, -400, 0), subPos);
        // Each plane stays within 30 (main) or 20 (sub) units of its start, with 0.01 slack for
        // float error. The Vector2 conversion drops z.
        Assert.InRange(Vector2.Distance(mainPos, new Vector2(0, -400)), 0f, 30.01f);
        Assert.InRange(Vector2.Distance(subPos, new Vector2(-100, -400)), 0f, 20.01f);

        battle.mainPlaneSys.Shuttle();
        Assert.Equal(new[] { sub.PlaneObj }, battle.subPlaneSys.Shuttle());
        Assert.Equal(PlaneState.Shuttle, sub.planeState);
        Scene.Frames(30);
        Assert.Equal(mainPos, plane.PlaneObj.transform.localPosition);
        Assert.Equal(subPos, sub.PlaneObj.transform.localPosition);

        battle.mainPlaneSys.SetPlaneState(PlaneState.Fighting);
        battle.subPlaneSys.SetPlaneState(1, PlaneState.Fighting);
        Scene.Frames(30);
        Assert.NotEqual(mainPos, plane.PlaneObj.transform.localPosition);
        Assert.NotEqual(subPos, sub.PlaneObj.transform.localPosition);
    }
}
