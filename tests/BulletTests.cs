/*
 * Tests the bullet pools and bullet kinds. Each test resets the scene, registers a pool of a named
 * bullet class over a blank prototype, takes bullets, launches them and steps frames.
 * Scene.BulletsOut(name, size) must reach 0 once a test's bullets are done.
 */
using SLua;
using UI.Controller;
using UnityEngine;
using Xunit;

public class BulletTests
{
    static BattleManager Battle { get { return Scene.Battle; } }

    /// <summary>
    /// Every test fires a bullet by activating its pooled object and handing it to the bullet
    /// system.
    /// </summary>
    static void Launch(Bullet bullet)
    {
        bullet.bulletObj.SetActive(true);
        Battle.bulletSys.AddBullet(bullet);
    }

    [Fact]
    public void MonsterBulletFliesToItsPointGrowsAndHurtsTheGuard()
    {
        Scene.Reset();
        Battle.bulletSys.AddBulletPool("monster", "MonsterBullet", new GameObject("monster"), Scene.Planes, 2, false);
        Battle.mainPlaneSys.SetGuardData(Scene.Place("Guard", 0, -300).transform, new Vector2(0, -300), 500, 100);
        MonsterBullet shot = Battle.bulletSys.GetAnMonsterBullet("monster");
        // The shot flies from (0, 3) to the guard at (0, -300), growing from scale 1 to 3. After
        // 15 frames it is at 1.75, three eighths of the way. Its 30 damage lands later, taking the
        // guard from 100 to 70 HP, with one effect of that name and the bullet back.
        shot.Init(30, new Vector2(0, 3), new Vector2(0, -300), 1200f);
        shot.SetScaleAction(1f, 3f);
        Launch(shot);

        Scene.Frames(15);
        Assert.Equal(1.75f, shot.bulletObj.transform.localScale.x, 3);
        Assert.Equal(100, Battle.mainPlaneSys.GetCurrentHp());
        Scene.Frames(20);
        Assert.Equal(70, Battle.mainPlaneSys.GetCurrentHp());
        Assert.Equal(1, Scene.EffectsOut("baohuzhaoshouji"));
        Assert.Equal(0, Scene.BulletsOut("monster", 2));
    }

    [Fact]
    public void PoolsHandOutTheirKindRunDryAndRefill()
    {
        Scene.Reset();
        BulletSys sys = Battle.bulletSys;
        sys.AddBulletPool("line", "LineBullet", new GameObject("line"), Scene.Planes, 2, false);
        // A second pool under the same name changes nothing: still two line bullets and no follow
        // bullet.
        sys.AddBulletPool("line", "FollowBullet", new GameObject("other"), Scene.Planes, 5, false);
        Assert.Null(sys.GetAnLineBullet("unknown"));
        LineBullet bullet = sys.GetAnLineBullet("line");
        LineBullet second = sys.GetAnLineBullet("line");
        Assert.NotNull(bullet);
        Assert.NotNull(second);
        Assert.Null(sys.GetAnLineBullet("line"));

        sys.AddBullet(bullet);
        sys.RecycleBullet(bullet);
        Assert.Same(bullet, sys.GetAnLineBullet("line"));
        sys.RecycleBullet(second);
        Assert.Null(sys.GetAnFollowBullet("line"));

        // Made one a frame.
        sys.AddBulletPool("follow", "FollowBullet", new GameObject("follow"), Scene.Planes, 2, true);
        // With the last flag true the pool starts empty, so the first take fails.
        Assert.Null(sys.GetAnFollowBullet("follow"));
        Scene.Frames(1);
        Assert.Equal(1, Scene.BulletsOut("follow", 2));
        Scene.Frames(1);
        Assert.Equal(0, Scene.BulletsOut("follow", 2));
    }

    [Fact]
    public void RecyclingByObjectByNameAndWhenFinished()
    {
        Scene.Reset();
        BulletSys sys = Battle.bulletSys;
        sys.AddBulletPool("range", "RangeBullet", new GameObject("range"), Scene.Planes, 3, false);
        RangeBullet a = sys.GetAnRangeBullet("range");
        RangeBullet b = sys.GetAnRangeBullet("range");
        RangeBullet c = sys.GetAnRangeBullet("range");
        Launch(a);
        Launch(b);
        // Recycling by object works for launched and never-launched bullets alike. A goes
        // inactive, and after c only b stays out.
        sys.RecycleBulletByObj("range", a.bulletObj);
        Assert.False(a.bulletObj.activeSelf);
        Assert.Equal(2, Scene.BulletsOut("range", 3));
        sys.RecycleBulletByObj("range", c.bulletObj);
        Assert.Equal(1, Scene.BulletsOut("range", 3));

        // A bullet flagged bRecovery is collected on the next frame.
        b.bRecovery = true;
        Scene.Frames(1);
        Assert.Equal(0, Scene.BulletsOut("range", 3));

        Launch(sys.GetAnRangeBullet("range"));
        sys.GetAnRangeBullet("range");
        sys.RecycleAllObj("range");
        Assert.Equal(0, Scene.BulletsOut("range", 3));

        // ClearBullet removes the pool and destroys its objects. ClearData likewise empties the
        // pool manager.
        sys.ClearBullet("range");
        Assert.False(sys.IsBulletPoolCreated("range"));
        Assert.Null(sys.GetAnRangeBullet("range"));
        Assert.True(a.bulletObj == null);

        sys.AddBulletPool("range", "RangeBullet", new GameObject("range"), Scene.Planes, 3, false);
        sys.ClearData();
        Assert.Null(BulletPoolsMgr.Instance.GetBullet("range"));
    }

    [Theory]
    [InlineData(false, "9500", "10000")]
    [InlineData(true, "9500", "9500")]
    public void AreaSkillHitsAfterItsDelayThenSpreadsTheRestInTheRect(bool allEnemy, string insideHp, string outsideHp)
    {
        Scene.Reset();
        Battle.bulletSys.AddBulletPool("range", "RangeBullet", new GameObject("range"), Scene.Planes, 1, false);
        MonsterPlane inside = Scene.Monster(101, 0, 300, "10000");
        MonsterPlane outside = Scene.Monster(102, 300, 300, "10000");
        RangeBullet skill = Battle.bulletSys.GetAnRangeBullet("range");
        // A 200x200 area at (0, 250) does 100 a hit. At 0.125 s a frame, seven frames (0.875 s)
        // leave HP whole, and the eighth (1 s) lands the first 100. By 3 s the monster inside has
        // lost 500. The one at x 300 is hurt only when allEnemy is true.
        skill.Init(BigNumber.New("100"), allEnemy, new Vector2(200, 200), new Vector2(0, 250), 1f, 3f, 5);
        Launch(skill);

        Scene.Frames(7, 0.125f);
        Assert.Equal("10000", inside.GetCurrentHp().ToString());
        Scene.Frames(1, 0.125f);
        Assert.Equal("9900", inside.GetCurrentHp().ToString());
        Scene.Frames(16, 0.125f);
        Assert.Equal(insideHp, inside.GetCurrentHp().ToString());
        Assert.Equal(outsideHp, outside.GetCurrentHp().ToString());
        Assert.Equal(0, Scene.BulletsOut("range", 1));
    }

    [Fact]
    public void SkillStageWaitsMovesThenHandsTheSkillToLua()
    {
        Scene.Reset();
        Battle.bulletSys.AddBulletPool("stage", "SkillStageBullet", new GameObject("stage"), Scene.Planes, 1, false);
        using (LuaState lua = new LuaState(LuaBinder.GetBindList()))
        {
            lua.DoString("Battle = { stages = 0 } function Battle:NextStage(p) self.stages = self.stages + 1 end");
            for (int round = 1; round <= 2; round++)
            {
                SkillStageBullet stage = Battle.bulletSys.GetAnSkillStageBullet("stage");
                // Each round reuses the single pooled bullet with a new tag. It reaches (0, -400),
                // then its tag lands on the UI root, NextStage runs once more and the bullet
                // returns.
                stage.Init(7 + round, 0.5f, new Vector2(0, -4), new Vector2(0, 0), 1200f, "Battle:NextStage");
                Launch(stage);
                Scene.Frames(29);
                Assert.True(Scene.Near(new Vector3(0, -400, 0), stage.bulletObj.transform.localPosition));
                Scene.Frames(30);
                Assert.Equal(7 + round, ComponentData.Get(UIManager.uiRoot).Tag);
                Assert.Equal((long)round, lua.DoString("return Battle.stages")[0]);
                Assert.Equal(0, Scene.BulletsOut("stage", 1));
            }
        }
    }

    [Theory]
    [InlineData(200f, 300f)]
    [InlineData(100f, -320f)]
    public void TerranSkillShotClimbsHomesAndHitsWithItsOwnCopyOfTheHurt(float x, float y)
    {
        Scene.Reset();
        Battle.bulletSys.AddBulletPool("skill", "SkillTerranMainPlaneBullet", new GameObject("skill"), Scene.Planes, 1, false);
        MonsterPlane monster = Scene.Monster(x: x, y: y, hp: "10000");
        SkillTerranMainPlaneBullet shot = Battle.bulletSys.GetAnSkillTerranMainPlaneBullet("skill");
        shot.bulletObj.transform.localPosition = new Vector3(0, -400, 0);
        BigNumber hurt = BigNumber.New("700");
        shot.Init(hurt, 800f, 1);
        // Changing hurt after Init must not change the hit: the monster loses 700, so Init keeps
        // its own copy.
        hurt.SetValue("1");
        Launch(shot);

        // The shot first climbs straight up from (0, -400), and it keeps z at 0 while it homes.
        Scene.Frames(5);
        Assert.Equal(0f, shot.bulletObj.transform.localPosition.x);
        Assert.True(shot.bulletObj.transform.localPosition.y > -400f);
        Scene.Frames(5);
        Assert.Equal(0f, shot.bulletObj.transform.localPosition.z);
        Scene.Frames(115);
        Assert.Equal("9300", monster.GetCurrentHp().ToString());
        Assert.Equal(0, Scene.BulletsOut("skill", 1));
    }
}
