/*
 * Exercises the sub-plane system through a shared test scene: each test resets it, adds sub planes
 * and monsters, then checks firing over stepped frames, damage arithmetic, summed stats and
 * per-race hurt totals. Every test calls Scene.Reset first, because bonuses, pools and planes live
 * on the shared Battle and would otherwise carry over between tests. The last tests show that
 * clearing drops planes, totals and lab bonuses together.
 */
using UnityEngine;
using Xunit;

public class SubPlaneTests
{
    /// <summary>
    /// Looked up through Scene on every access rather than stored in a field.
    /// </summary>
    static BattleManager Battle { get { return Scene.Battle; } }

    /// <summary>
    /// Adds two pools of ten under the names "line" and "follow", the same names Scene.BulletsOut
    /// counts in the firing test.
    /// </summary>
    static void AddPools()
    {
        Battle.bulletSys.AddBulletPool("line", "LineBullet", new GameObject("line"), Scene.Planes, 10, false);
        Battle.bulletSys.AddBulletPool("follow", "FollowBullet", new GameObject("follow"), Scene.Planes, 10, false);
    }

    [Fact]
    public void SubPlanesFireLineAndFollowBulletsOnTheirIntervalAndHit()
    {
        Scene.Reset();
        AddPools();
        Scene.Sub(1, PlaneType.Zerg, BulletType.Line, "200", 0.5f);
        Scene.Sub(2, PlaneType.Terran, BulletType.Follow, "200", 0.5f);
        MonsterPlane monster = Scene.Monster(x: 150, y: 300, hp: "100000");
        // No bullet is out after 29 frames and one per pool after 31, so each plane's first shot
        // lands in that window.
        Scene.Frames(29);
        Assert.Equal(0, Scene.BulletsOut("line") + Scene.BulletsOut("follow"));
        Scene.Frames(2);
        Assert.Equal(1, Scene.BulletsOut("line"));
        Assert.Equal(1, Scene.BulletsOut("follow"));
        // The two shots together leave two effects of the checked kind out.
        Assert.Equal(2, Scene.EffectsOut("liaojikaihuo"));

        // 600 units a second cover the 760 to the monster in well under 1.5 s.
        Scene.Frames(90);
        // 100000 less 200 from each of the two bullets gives 99600.
        Assert.Equal("99600", monster.GetCurrentHp().ToString());
        // Once the monster is going away, 120 more frames must see both pools fully returned.
        monster.planeState = PlaneState.GoAway;
        Scene.Frames(120);
        Assert.Equal(0, Scene.BulletsOut("line") + Scene.BulletsOut("follow"));
    }

    [Fact]
    public void HurtFollowsTheWorkedExamples()
    {
        Scene.Reset();
        SubPlane zerg = Scene.Sub(1, PlaneType.Zerg, attack: "200");
        MonsterPlane protossBoss = Scene.Monster(type: PlaneType.Protoss, boss: true);
        MonsterPlane terran = Scene.Monster(102, type: PlaneType.Terran);
        bool hurt, crit;

        // Type advantage 0.3 and boss 0.2 give 1.5: 200 becomes 300.
        Battle.subPlaneSys.AdditionAttribute(0, PlaneType.Protoss, 0.3f);
        Battle.subPlaneSys.AdditionAttribute(9, PlaneType.Zerg, 0.2f);
        Assert.Equal("300", zerg.GetHurt(protossBoss, PlaneType.Zerg, out hurt, out crit).ToString());
        // The Terran monster is neither the boosted race nor a boss, so the base 200 stands.
        Assert.Equal("200", zerg.GetHurt(terran, PlaneType.Zerg, out hurt, out crit).ToString());

        // A sure crit of 2 doubles it.
        Battle.subPlaneSys.AddASubPlaneAttribute(3, 1, 1f);
        Assert.Equal("600", zerg.GetHurt(protossBoss, PlaneType.Zerg, out hurt, out crit).ToString());
        Assert.True(crit);

        // Attack 1.2 and lab 1.1 give 13200 ten-thousandths.
        Battle.subPlaneSys.AdditionAttribute(1, PlaneType.Zerg, 0.2f);
        Battle.subPlaneSys.AdditionAttribute(10, PlaneType.None, 0.1f);
        Battle.subPlaneSys.UpdateSubPlaneBaseAttack(1, BigNumber.New("1000"));
        // The call with no target takes only the plane's own bonuses: 1000 times 13200 over 10000
        // gives 1320.
        Assert.Equal("1320", zerg.GetHurt().ToString());

        // A full guard dodges every shot until penetration covers it.
        terran.SetBuffValue(BuffType.Guard, 1f);
        Assert.Equal("0", zerg.GetHurt(terran, PlaneType.Zerg, out hurt, out crit).ToString());
        Assert.False(hurt);
        Battle.subPlaneSys.AddASubPlaneBuffAttribute(2, 1, 1f);
        // Only the hurt flag is checked here; the damage value is left unasserted.
        zerg.GetHurt(terran, PlaneType.Zerg, out hurt, out crit);
        Assert.True(hurt);
    }

    [Fact]
    public void StatsSumThePlaneAndEveryBonus()
    {
        Scene.Reset();
        SubPlane zerg = Scene.Sub(1, PlaneType.Zerg);
        SubPlaneSys sys = Battle.subPlaneSys;
        // Flat bonuses add; percentages scale only the base: 600 + 2 + 600 * 0.5.
        sys.AddASubPlaneAttribute(5, 1, 2f);
        sys.AdditionBuffAttribute(7, PlaneType.Zerg, 0.5f);
        Assert.Equal(902f, sys.GetBulletSpeed(1));
        // 0.5 s between shots with a 0.25 rate bonus gives 0.4 s.
        sys.AdditionAttribute(8, PlaneType.None, 0.25f);
        Assert.Equal(0.4f, sys.GetFireSpeed(1), 5);
        sys.AddASubPlaneBuffAttribute(2, 1, 0.3f);
        Assert.Equal(0.3f, sys.GetPenetrate(1), 5);
        sys.AdditionBuffAttribute(4, PlaneType.Zerg, 0.5f);
        // 2.5 is the 0.5 race buff on top of the plane's own crit of 2.
        Assert.Equal(2.5f, sys.GetCrit(1), 5);
        sys.AddASubPlaneAttribute(3, 1, 0.2f);
        sys.AdditionAttribute(3, PlaneType.None, 0.1f);
        Battle.planeSys.additionCritPro[1] = 0.1f;
        // Crit chance sums three sources: 0.2 for plane 1, 0.1 for all planes and 0.1 from
        // planeSys.additionCritPro[1].
        Assert.Equal(0.4f, sys.GetCritPro(1), 5);
        sys.AdditionBuffAttribute(0, PlaneType.Terran, 0.3f);
        Assert.Equal(0.3f, zerg.GetRestrain(PlaneType.Terran), 5);
        // Restrain applies only to the race it was added for, so Protoss gets 0.
        Assert.Equal(0f, zerg.GetRestrain(PlaneType.Protoss), 5);
        sys.AddASubPlaneAttribute(9, 1, 0.2f);
        Assert.Equal(0.2f, zerg.GetAdditionBossHurt(), 5);

        // Id 9 was never added, so every getter returns zero instead of failing.
        Assert.Equal(0f, sys.GetBulletSpeed(9));
        Assert.Equal(0f, sys.GetFireSpeed(9));
        Assert.Equal(0f, sys.GetPenetrate(9));
        Assert.Equal(0f, sys.GetCrit(9));
        Assert.Equal(0f, sys.GetCritPro(9));
        Assert.Equal("0", sys.GetHurt(9).ToString());
    }

    [Fact]
    public void TotalHurtSumsEachRaceAndFollowsChanges()
    {
        Scene.Reset();
        SubPlane first = Scene.Sub(1, PlaneType.Zerg, attack: "100");
        Scene.Sub(2, PlaneType.Zerg, attack: "50");
        Scene.Sub(3, PlaneType.Terran, attack: "70");
        SubPlaneSys sys = Battle.subPlaneSys;
        Assert.Equal("150", sys.GetTotalSubPlaneHurt(PlaneType.Zerg).ToString());
        Assert.Equal("70", sys.GetTotalSubPlaneHurt(PlaneType.Terran).ToString());
        sys.UpdateSubPlaneBaseAttack(2, BigNumber.New("80"));
        // Updating plane 2's base attack from 50 to 80 moves the Zerg total from 150 to 180 with
        // no re-adding.
        Assert.Equal("180", sys.GetTotalSubPlaneHurt(PlaneType.Zerg).ToString());
        Assert.Equal("80", sys.GetHurt(2).ToString());
        Assert.Same(first, sys.GetSubPlane(1));
        Assert.Null(sys.GetSubPlane(9));

        sys.ClearData();
        Assert.Null(sys.GetSubPlane(1));
        // ClearData also gets rid of each plane's object; Unity's overloaded == reports a
        // destroyed object as null.
        Assert.True(first.PlaneObj == null);
    }

    [Fact]
    public void ClearsForgetTheOldBattlesTotals()
    {
        Scene.Reset();
        Scene.Sub(1, PlaneType.Protoss, attack: "100");
        Scene.Sub(3, PlaneType.Protoss, attack: "40");
        Scene.Sub(2, PlaneType.Terran, attack: "70");
        SubPlaneSys sys = Battle.subPlaneSys;
        Assert.Equal("140", sys.GetTotalSubPlaneHurt(PlaneType.Protoss).ToString());
        Assert.Equal("70", sys.GetTotalSubPlaneHurt(PlaneType.Terran).ToString());

        sys.AdditionAttribute(10, PlaneType.Normal, 0.5f);
        sys.ClearData();
        // Totals from before the clear are gone, so Terran falls back to 0.
        Assert.Equal("0", sys.GetTotalSubPlaneHurt(PlaneType.Terran).ToString());
        // A new plane under an old id, with the same hurt, is counted alone and without the lab bonus.
        Scene.Sub(1, PlaneType.Protoss, attack: "100");
        Assert.Equal("100", sys.GetTotalSubPlaneHurt(PlaneType.Protoss).ToString());
        sys.AdditionAttribute(10, PlaneType.Normal, 0.5f);
        Battle.ClearDataForShuttle();
        Assert.Equal("0", sys.GetTotalSubPlaneHurt(PlaneType.Protoss).ToString());
        // ClearDataForShuttle zeroes all four lab attack bonuses as well as the totals.
        Assert.Equal(new float[4], sys.additionLabAtk);

        // Another system's planes of the same race have a total of their own.
        SubPlaneSys other = new SubPlaneSys();
        Scene.Sub(1, PlaneType.Protoss, attack: "100");
        Assert.Equal("100", sys.GetTotalSubPlaneHurt(PlaneType.Protoss).ToString());
        // Added straight to the second system rather than through Scene.Sub, so this plane counts
        // only in other's totals.
        other.AddSubPlane(SubPlane.Create(5, PlaneType.Protoss, PlaneType.Protoss, BulletType.Line, "line", BigNumber.New("30"), 600, 0.5f, 0f, 0f, 2f,
            Scene.Place("Other", 0, 0), null, Vector2.zero, 20, 40));
        Assert.Equal("30", other.GetTotalSubPlaneHurt(PlaneType.Protoss).ToString());
        // The first system's Protoss total stays at 100, unchanged by the other system's plane.
        Assert.Equal("100", sys.GetTotalSubPlaneHurt(PlaneType.Protoss).ToString());
    }

    [Fact]
    public void APlanesOwnBuffRestrainAndBossBonusCount()
    {
        Scene.Reset();
        SubPlane zerg = Scene.Sub(1, PlaneType.Zerg);
        // A buff given to plane 1 alone counts toward its boss bonus, just as a system-wide one
        // would.
        Battle.subPlaneSys.AddASubPlaneBuffAttribute(9, 1, 0.2f);
        Assert.Equal(0.2f, zerg.GetAdditionBossHurt(), 5);
        // Set directly on the plane, this restrain is returned for Terran even though no system
        // bonus targets that race.
        zerg.additionBuffRestrain = 0.4f;
        Assert.Equal(0.4f, zerg.GetRestrain(PlaneType.Terran), 5);
    }
}
