/*
 * Checks the main plane on the test scene: volleys and cooldown, fire point positions, the hurt
 * formula, stat getters that sum base, bonus and buff values, bullet flight and recycling, and the
 * guard's hit points. Each test starts from Scene.Reset and Scene.MainPlane. It then drives
 * MainPlaneSys, counts pooled bullets and effects with BulletsOut and EffectsOut, and advances
 * time with Scene.Frames at 1/60 s. Hurt values are BigNumbers compared as strings; in the worked
 * examples a bonus of 0.25 enters the formula as 12500, over a scale of 10000.
 */
using SLua;
using UnityEngine;
using Xunit;

public class MainPlaneTests
{
    /// <summary>
    /// Read through the singleton each time, so it follows the battle that Scene.Reset rebuilds.
    /// </summary>
    static BattleManager Battle { get { return Scene.Battle; } }

    [Fact]
    public void VolleyFiresCountBulletsWithMuzzleEffectThenCoolsDown()
    {
        Scene.Reset();
        Scene.MainPlane(count: 3, attackSpeed: 0.5f);
        // With no monster on the field the volley fires nothing.
        Battle.mainPlaneSys.FireBullet();
        Assert.Equal(0, Scene.BulletsOut("zerg"));

        Scene.Monster();
        Battle.mainPlaneSys.FireBullet();
        // One volley puts out count bullets, here 3, and one muzzle effect; a second call at once
        // is held back by the cooldown.
        Assert.Equal(3, Scene.BulletsOut("zerg"));
        Assert.Equal(1, Scene.EffectsOut("zhuijikaihuo"));
        Battle.mainPlaneSys.FireBullet();
        Assert.Equal(3, Scene.BulletsOut("zerg"));

        // Half the base cooldown comes off with a 0.5 attack-speed bonus.
        Battle.planeSys.additionAttackSpeedPro[0] = 0.5f;
        // At 60 frames a second, 31 frames outlast the 0.5 s cooldown, and the 16 frames below
        // outlast the halved 0.25 s one.
        Scene.Frames(31);
        Battle.mainPlaneSys.FireBullet();
        Assert.Equal(6, Scene.BulletsOut("zerg"));
        Scene.Frames(16);
        Battle.mainPlaneSys.FireBullet();
        Assert.Equal(9, Scene.BulletsOut("zerg"));
    }

    [Fact]
    public void EachKindFiresFromItsOwnMuzzle()
    {
        Scene.Reset();
        Scene.MainPlane();
        // Fire points are world positions: the plane parent scales by 0.01.
        Assert.True(Scene.Near(new Vector2(-0.1f, -4f), Battle.mainPlaneSys.GetFirePos(PlaneType.Zerg, 0)));
        // Muzzles sit at local x -10, -20, 20 and 10 on a plane at (0, -400); scaled by 0.01 they
        // give the world x and y -4 checked here. Protoss has two muzzles, picked by the index.
        Assert.True(Scene.Near(new Vector2(-0.2f, -4f), Battle.mainPlaneSys.GetFirePos(PlaneType.Protoss, 0)));
        Assert.True(Scene.Near(new Vector2(0.2f, -4f), Battle.mainPlaneSys.GetFirePos(PlaneType.Protoss, 1)));
        Assert.True(Scene.Near(new Vector2(0.1f, -4f), Battle.mainPlaneSys.GetFirePos(PlaneType.Terran, 0)));
    }

    [Fact]
    public void HurtFollowsTheWorkedExamples()
    {
        Scene.Reset();
        MainPlane plane = Scene.MainPlane(critPro: 0f, crit: 2f);
        MonsterPlane terran = Scene.Monster(101, type: PlaneType.Terran);
        MonsterPlane protossBoss = Scene.Monster(102, type: PlaneType.Protoss, boss: true);
        bool hurt, crit;

        // A 12500 (bonus 0.25), C 10000: 1000 * 12500 * 10000 / 1e8.
        Battle.mainPlaneSys.AddMainPlaneAttribute(1, PlaneType.Normal, 0.25f);
        // With no crit chance the hit lands without a crit.
        Assert.Equal("1250", plane.GetHurt(terran, PlaneType.Zerg, out hurt, out crit).ToString());
        Assert.True(hurt);
        Assert.False(crit);

        // Type advantage 0.3 and boss 0.2 add up before multiplying: 1250 * 1.5.
        Battle.mainPlaneSys.AddMainPlaneAttribute(0, PlaneType.Protoss, 0.3f);
        Battle.mainPlaneSys.AddMainPlaneAttribute(9, PlaneType.Normal, 0.2f);
        // The sum is 1250 * (1 + 0.3 + 0.2).
        Assert.Equal("1875", plane.GetHurt(protossBoss, PlaneType.Zerg, out hurt, out crit).ToString());
        // Terran has no advantage over Protoss: only the boss bonus counts.
        Assert.Equal("1500", plane.GetHurt(protossBoss, PlaneType.Terran, out hurt, out crit).ToString());

        // A sure crit of 2 and a lab bonus of 0.1 multiply on top: 1250 * 1.5 * 2 * 1.1.
        Battle.mainPlaneSys.AddMainPlaneAttribute(3, PlaneType.Normal, 1f);
        Battle.mainPlaneSys.AddMainPlaneAttribute(10, PlaneType.Normal, 0.1f);
        Assert.Equal("4125", plane.GetHurt(protossBoss, PlaneType.Zerg, out hurt, out crit).ToString());
        Assert.True(crit);

        // The simulated hurt uses only the attack and lab bonuses: 1000 * 12500 * 11000 / 1e8.
        Assert.Equal("1375", Battle.mainPlaneSys.GetHurt(PlaneType.Zerg).ToString());
    }

    [Fact]
    public void EscortShareAddsTheWingmenHurt()
    {
        Scene.Reset();
        MainPlane plane = Scene.MainPlane();
        Scene.Sub(1, PlaneType.Zerg, attack: "200");
        MonsterPlane monster = Scene.Monster(type: PlaneType.Terran);
        // A 0.5 share counts the wingman's 200 attack as half, scaled to 5000, beside the main
        // plane's 1000 at 10000.
        Battle.mainPlaneSys.UpdateSubPlaneAddition(0.5f);
        bool hurt, crit;
        // (1000 * 10000 + 200 * 5000) * 10000 / 1e8
        Assert.Equal("1100", plane.GetHurt(monster, PlaneType.Zerg, out hurt, out crit).ToString());
        // The simulated hurt takes in the same share.
        Assert.Equal("1100", plane.GetHurt(PlaneType.Zerg).ToString());
    }

    [Fact]
    public void StatsSumBaseBonusesAndRoleBonuses()
    {
        Scene.Reset();
        MainPlane plane = Scene.MainPlane(critPro: 0.1f, crit: 2f, penetrate: 0.1f);
        MainPlaneSys sys = Battle.mainPlaneSys;
        sys.AddMainPlaneAttribute(5, PlaneType.Zerg, 100f);
        sys.AddMainPlaneBuffAttribute(7, PlaneType.Normal, 0.5f);
        Battle.planeSys.additionBulletSpeed[0] = 50f;
        // The Zerg flat bonus of 100, the 50 in slot 0 of planeSys and the 0.5 buff percentage
        // together lift the 800 base to 1350.
        Assert.Equal(1350f, sys.GetBulletSpeed(PlaneType.Zerg));

        sys.AddMainPlaneAttribute(2, PlaneType.Normal, 0.1f);
        Battle.planeSys.additionBuffPenetrate[1] = 0.2f;
        // A Normal bonus counts for every race. The planeSys arrays are indexed by race: slot 0
        // reaches all races and slot 1 only Zerg. So Zerg has 0.1 + 0.1 + 0.2 and Terran 0.1 +
        // 0.1.
        Assert.Equal(0.4f, sys.GetPenetrate(PlaneType.Zerg), 5);
        Assert.Equal(0.2f, sys.GetPenetrate(PlaneType.Terran), 5);

        sys.AddMainPlaneBuffAttribute(3, PlaneType.Zerg, 0.2f);
        // Base 0.1 plus the 0.2 Zerg buff.
        Assert.Equal(0.3f, sys.GetCritPro(PlaneType.Zerg), 5);
        sys.AddMainPlaneAttribute(4, PlaneType.Normal, 0.5f);
        // Base 2 plus the 0.5 Normal bonus, so Terran gets it too.
        Assert.Equal(2.5f, sys.GetCrit(PlaneType.Terran), 5);

        sys.AddMainPlaneBuffAttribute(0, PlaneType.Terran, 0.3f);
        Battle.planeSys.additionRestrain[0] = 0.1f;
        // The 0.3 Terran buff plus 0.1 from planeSys slot 0.
        Assert.Equal(0.4f, plane.GetRestrain(PlaneType.Terran), 5);
        sys.AddMainPlaneBuffAttribute(9, PlaneType.Zerg, 0.2f);
        // The boss bonus reaches only the race it was added for.
        Assert.Equal(0.2f, plane.GetAdditionBossHurt(PlaneType.Zerg), 5);
        Assert.Equal(0f, plane.GetAdditionBossHurt(PlaneType.Protoss), 5);

        BigNumber attack = BigNumber.New("5000");
        sys.UpdatePlaneBaseData(2, attack, attack, attack, attack, 0, 0, 0, 0, 1, 1, 1, 1, 100, 100, 100, 100, 0, 0, 0, 0);
        Assert.Same(attack, sys.GetBaseAttack(PlaneType.Protoss));
        // UpdatePlaneBaseData stores the attack object itself and resets base crit chance to 0, so
        // Zerg's chance is the 0.2 buff alone.
        Assert.Equal(0.2f, sys.GetCritPro(PlaneType.Zerg), 5);
        sys.UpdateBullet(PlaneType.Protoss, "protoss2");
        // UpdateBullet swaps only the name in that race's slot.
        Assert.Equal(new[] { "zerg", "protoss2", "terran" }, plane.bulletNames);
    }

    [Fact]
    public void AttributeTypesFillTheirArraysAndShuttleClearsThem()
    {
        Scene.Reset();
        MainPlane p = Scene.MainPlane();
        // Types 0 to 9 fill the Zerg slot, index 1, of one array each. Type 10 from both calls
        // goes to the single lab array.
        for (int type = 0; type <= 10; type++)
        {
            Battle.mainPlaneSys.AddMainPlaneAttribute(type, PlaneType.Zerg, 1f);
            Battle.mainPlaneSys.AddMainPlaneBuffAttribute(type, PlaneType.Zerg, 1f);
        }
        float[][] plain = { p.additionRestrain, p.additionAtk, p.additionPenetrate, p.additionCritPro, p.additionCrit, p.additionBulletSpeed,
                            p.additionAttackSpeed, p.additionBulletSpeedPro, p.additionAttackSpeedPro, p.additionBossAtk };
        float[][] buff = { p.additionBuffRestrain, p.additionBuffAtk, p.additionBuffPenetrate, p.additionBuffCritPro, p.additionBuffCrit,
                           p.additionBuffBulletSpeed, p.additionBuffAttackSpeed, p.additionBuffBulletSpeedPro, p.additionBuffAttackSpeedPro, p.additionBuffBossAtk };
        for (int i = 0; i < plain.Length; i++)
        {
            Assert.Equal(new[] { 0f, 1f, 0f, 0f }, plain[i]);
            Assert.Equal(new[] { 0f, 1f, 0f, 0f }, buff[i]);
        }
        // Type 10 of both kinds goes to the lab bonus.
        Assert.Equal(new[] { 0f, 2f, 0f, 0f }, p.additionLabAtk);

        // The arrays were captured before this call, so the zero checks show they are cleared in
        // place.
        Battle.mainPlaneSys.ClearDataForShuttle();
        foreach (float[] a in plain)
            Assert.Equal(new float[4], a);
        foreach (float[] a in buff)
            Assert.Equal(new float[4], a);
        Assert.Equal(new float[4], p.additionLabAtk);
    }

    [Theory]
    [InlineData(1f, 0f, "zerg", 300f)]
    [InlineData(0f, 1f, "protoss", 300f)]
    [InlineData(0f, 0f, "terran", 300f)]
    [InlineData(0f, 0f, "terran", -300f)]
    public void EachKindOfBulletHitsAndIsRecycled(float zergPro, float protossPro, string pool, float monsterY)
    {
        Scene.Reset();
        // The two rates pick the race: 1 for Zerg, then 1 for Protoss, else Terran, each with its
        // own pool.
        Scene.MainPlane(zergPro, protossPro, count: 2);
        // At -300 the monster is too close for the Terran shot to finish its turn in time.
        MonsterPlane monster = Scene.Monster(x: 100, y: monsterY, hp: "100000");
        Battle.mainPlaneSys.FireBullet();
        Assert.Equal(2, Scene.BulletsOut(pool));
        Scene.Frames(180);
        // Two bullets of 1000 hurt each take 100000 to 98000 within 3 seconds, and both return to
        // the pool.
        Assert.Equal("98000", monster.GetCurrentHp().ToString());
        Assert.Equal(0, Scene.BulletsOut(pool));
    }

    [Theory]
    [InlineData(0.5f, 1f)]
    [InlineData(1f, 0f)]
    public void GuardedOrDodgedShotsOnlyShowTheShieldEffect(float guard, float penetrate)
    {
        Scene.Reset();
        Scene.MainPlane(penetrate: penetrate, count: 1);
        MonsterPlane monster = Scene.Monster(hp: "100000");
        monster.SetBuffValue(BuffType.Guard, guard);
        Battle.mainPlaneSys.FireBullet();
        Scene.Frames(180);
        // Both cases leave hit points whole, yet the bullet is spent and one shield effect plays.
        Assert.Equal("100000", monster.GetCurrentHp().ToString());
        Assert.Equal(1, Scene.EffectsOut("BOSS_baohuzhaoshouji"));
        Assert.Equal(0, Scene.BulletsOut("zerg"));
    }

    [Fact]
    public void BulletsTurnToAnotherMonsterOrFlyAwayWhenTheirsIsGone()
    {
        Scene.Reset();
        Scene.MainPlane(count: 2);
        MonsterPlane first = Scene.Monster(101, 0, 300);
        Battle.mainPlaneSys.FireBullet();
        MonsterPlane second = Scene.Monster(102, 200, 300);
        // The monster leaves after the volley, so both bullets must switch to the second one.
        first.planeState = PlaneState.GoAway;
        Scene.Frames(180);
        Assert.Equal("100000", first.GetCurrentHp().ToString());
        Assert.Equal("98000", second.GetCurrentHp().ToString());

        // 60 frames clear the cooldown. The only monster then leaves, so the bullets find no
        // target and are recycled.
        Scene.Frames(60);
        Battle.mainPlaneSys.FireBullet();
        second.planeState = PlaneState.GoAway;
        Scene.Frames(180);
        Assert.Equal("98000", second.GetCurrentHp().ToString());
        Assert.Equal(0, Scene.BulletsOut("zerg"));
    }

    [Fact]
    public void GuardTakesHitsWithBonusesAndTellsLua()
    {
        Scene.Reset();
        Scene.MainPlane();
        MainPlaneSys sys = Battle.mainPlaneSys;
        Transform guard = Scene.Place("Guard", 0, -300).transform;
        sys.SetGuardData(guard, new Vector2(0, -300), 500, 100);
        // The circle's centre sits one radius, 500, below the guard point.
        Assert.Equal(new Vector2(0, -800), sys.originLocalPos);
        Assert.Equal(new Vector2(0, -300), sys.GetGuardOriginPos());

        // From above, straight down: the ray meets the circle at its top.
        Assert.Equal(new Vector2(0, -300), sys.RaySphere(new Vector2(0, 0), new Vector2(0, -1)));
        // A ray from x 1000, beyond the radius, misses the circle; the result's y is then 10001.
        Assert.Equal(10001f, sys.RaySphere(new Vector2(1000, 0), new Vector2(0, 1)).y);
        // A ray starting inside the circle returns its own start.
        Assert.Equal(new Vector2(0, -700), sys.RaySphere(new Vector2(0, -700), new Vector2(0, 1)));

        using (LuaState lua = new LuaState(LuaBinder.GetBindList()))
        {
            // Defines the Lua handler that the guard calls when hit, counting the calls.
            lua.DoString("Battle = { calls = 0 } function Battle:MainPlaneBeAttack(p) self.calls = self.calls + 1 end");
            sys.BeAttack(30);
            Assert.Equal(70, sys.GetCurrentHp());
            // Current hit points keep their share of the total: 70 of 100 becomes 87.5, read as
            // 88, of 125, and then 105 of 150.
            sys.AdditionGuardHp(0.25f, false);
            Assert.Equal(88, sys.GetCurrentHp());
            Assert.Equal(125, sys.GetTotalHp());
            sys.AdditionGuardHp(0.25f, true);
            Assert.Equal(0.5f, sys.GetAdditionHp());
            Assert.Equal(105, sys.GetCurrentHp());
            sys.BeAttack(200);
            sys.BeAttack(10);
            // Hit points may drop below zero.
            Assert.Equal(-195, sys.GetCurrentHp());
            Assert.Equal(4L, lua.DoString("return Battle.calls")[0]);
        }
        // RenewHp restores the full 150, the 0.5 bonus included.
        sys.RenewHp();
        Assert.Equal(150, sys.GetCurrentHp());
        // Local (0, -400) scaled by 0.01 gives world (0, -4, 0).
        Assert.Equal(new Vector3(0, -4, 0), sys.GetMainPlanePos());
        Assert.Equal("MainPlane", sys.GetMianPlane().name);
        // 30 is the value passed to Create just after the origin position.
        Assert.Equal(30f, sys.GetPatrolRadius());
    }
}
