/*
 * Builds by hand the battle scene the engine would normally load, hands the main plane's parts to
 * a Lua battle script, then steps frames and reports the outcome. RunBattle clears and initialises
 * the battle, then wires up the parents, bullet and effect pools, sub planes, monsters and a coin
 * action. Only after that does it open a Lua state with those objects as globals and run the
 * script once. Each frame taps the screen, sometimes fires a monster bullet, spawns coins for dead
 * monsters, advances the engine and samples monster hit points.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SLua;
using UI.Controller;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds what the scene would hold, starts Lua with the bindings, runs
/// the battle script, then runs frames, tapping the screen and firing monster bullets, and prints
/// what happened.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // With no argument the script is battle.lua next to the program; 720 frames at 1/60 s is
        // twelve seconds of battle.
        string script = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "battle.lua");
        RunBattle(script, 720);
        return 0;
    }

    /// <summary>
    /// Runs frames of 1/60 s and gives back each monster's hit points, the guard's hit points and
    /// the coins that arrived at the bar.
    /// </summary>
    public static string[] RunBattle(string script, int frames)
    {
        EngineHost.SetScreenSize(720, 1280);
        BattleManager battle = BattleManager.Instance;
        battle.ClearAllData();
        battle.Init();
        // Like a UI canvas, the parents scale screen pixels down to small world units.
        Transform planeParent = new GameObject("Planes").transform;
        // At 0.01 a local position of (0, -400) sits at world (0, -4, 0), and the effect parent
        // gets the same scale so both kinds of position line up.
        planeParent.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        Transform effectParent = new GameObject("Effects").transform;
        effectParent.localScale = planeParent.localScale;
        // Must be set before InitGoldCoin below, which reads UIManager.uiRoot.transform.
        UIManager.uiRoot = new GameObject("UIRoot");
        battle.SetParent(planeParent, effectParent);

        GameObject bullet = new GameObject("Bullet");
        GameObject protossBullet = new GameObject("ProtossBullet");
        // Gives the protoss prefab a Particle System/Penhuo child, so every copy made from it
        // carries that hierarchy.
        new GameObject("Penhuo").transform.SetParent(Child(protossBullet, "Particle System"));
        battle.bulletSys.AddBulletPool("zergBullet", "MainPlaneBullet", bullet, planeParent, 20, false);
        battle.bulletSys.AddBulletPool("protossBullet", "MainPlaneBullet", protossBullet, planeParent, 20, false);
        battle.bulletSys.AddBulletPool("terranBullet", "MainPlaneBullet", bullet, planeParent, 20, false);
        battle.bulletSys.AddBulletPool("lineBullet", "LineBullet", bullet, planeParent, 10, true);
        battle.bulletSys.AddBulletPool("followBullet", "FollowBullet", bullet, planeParent, 10, true);
        battle.bulletSys.AddBulletPool("monsterBullet", "MonsterBullet", bullet, planeParent, 5, false);
        foreach (string effect in new[] { "zhuijikaihuo", "liaojikaihuo", "BOSS_baohuzhaoshouji", "baohuzhaoshouji" })
            battle.boomEffectSys.InitBoomPool(effect, new GameObject(effect), effectParent, 10, 0, 0.5f);

        GameObject planeObject = Place(planeParent, "MainPlane", 0, -400);
        BigNumber attack = BigNumber.New("100");
        // planeParent.Find works here because C# evaluates arguments left to right, so the Place
        // call just before has already parented SubPlane1; the Vector2 repeats its position.
        SubPlane line = SubPlane.Create(1, PlaneType.Zerg, PlaneType.Protoss, BulletType.Line, "lineBullet", BigNumber.New("40"), 600, 0.5f, 0, 0.1f, 1.5f,
            Place(planeParent, "SubPlane1", -120, -420), Child(planeParent.Find("SubPlane1").gameObject, "Fire"), new Vector2(-120, -420), 20, 40);
        SubPlane follow = SubPlane.Create(2, PlaneType.Terran, PlaneType.Zerg, BulletType.Follow, "followBullet", BigNumber.New("40"), 600, 0.7f, 0, 0.1f, 1.5f,
            Place(planeParent, "SubPlane2", 120, -420), Child(planeParent.Find("SubPlane2").gameObject, "Fire"), new Vector2(120, -420), 20, 40);
        battle.subPlaneSys.AddSubPlane(line);
        battle.subPlaneSys.AddSubPlane(follow);

        // Hit radius is half the larger side times scale: 60 for the 120×120 monster, 100 for the
        // 200×200 boss.
        List<MonsterPlane> monsters = new List<MonsterPlane>
        {
            MonsterPlane.Create(101, PlaneType.Protoss, BigNumber.New("2000"), false, Place(planeParent, "Monster", -150, 350), new Vector2(120, 120), 1f),
            MonsterPlane.Create(102, PlaneType.Terran, BigNumber.New("4000"), true, Place(planeParent, "Boss", 150, 400), new Vector2(200, 200), 1f),
        };
        foreach (MonsterPlane m in monsters)
            battle.monsterPlaneSys.AddPlane(m);
        // The boss's world position is taken once, so every later shot starts there even after the
        // boss is gone. (150, 400) under the 0.01 parent gives (1.5, 4, 0).
        Vector2 bossPos = monsters[1].PlaneObj.transform.position;

        int coins = 0, hits = 0;
        string[] lastHp = new string[monsters.Count];
        GameObject coin = new GameObject("Coin");
        Child(coin, "Icon");
        // Reuses an existing "coins" action if there is one, so a second run does not add another.
        GoldCoinAction coinAction = GoldCoinManager.Instance.GetCoinAction("coins") ?? GoldCoinManager.Instance.AddCoinAction("coins", true);
        coinAction.InitSpeed(300f, 300f);
        coinAction.InitGoldCoin(coin.transform, UIManager.uiRoot.transform, 5, (obj, iParam, sParam) =>
        {
            coins++;
            // The message treats iParam as the monster id that CoinBorn below is given.
            Console.WriteLine("Coin " + coins + " from monster " + iParam + " arrived at the bar");
        });
        coinAction.SetEndPos(new Vector3(300, 600, 0));

        using (LuaState lua = new LuaState(LuaBinder.GetBindList()))
        {
            lua.SetGlobal("mainPlaneSys", battle.mainPlaneSys);
            lua.SetGlobal("planeObject", planeObject);
            lua.SetGlobal("zergFirePos", Child(planeObject, "ZergFire"));
            lua.SetGlobal("protossFirePos1", Child(planeObject, "ProtossFire1"));
            lua.SetGlobal("protossFirePos2", Child(planeObject, "ProtossFire2"));
            lua.SetGlobal("terranFirePos", Child(planeObject, "TerranFire"));
            lua.SetGlobal("guard", Place(planeParent, "Guard", 0, -300).transform);
            lua.SetGlobal("attack", attack);
            // Only the line sub plane is exposed to Lua.
            lua.SetGlobal("subPlane", line);
            // The script runs once here; everything after is driven by RunFrame.
            lua.DoFile(script);

            for (int frame = 1; frame <= frames; frame++)
            {
                // Taps the centre of the 720×1280 screen three times a second, 36 taps over 720
                // frames.
                if (frame % 20 == 0)
                    EngineHost.PressMouse(new Vector2(360, 640));
                // Every two seconds, six tries over 720 frames; the monster pool holds only five
                // bullets, so the null check skips a try while none is idle.
                if (frame % 120 == 0)
                {
                    MonsterBullet shot = battle.bulletSys.GetAnMonsterBullet("monsterBullet");
                    if (shot != null)
                    {
                        shot.bulletObj.SetActive(true);
                        shot.Init(50, bossPos, new Vector2(0, -300), 1200f);
                        battle.bulletSys.AddBullet(shot);
                    }
                }
                foreach (MonsterPlane m in monsters)
                {
                    // A destroyed Unity object compares equal to null, so coins are spawned only
                    // while a dead monster's object still exists.
                    if (m.Dead() && m.PlaneObj != null)
                    {
                        Console.WriteLine("Monster " + m.PlaneId + " destroyed at frame " + frame);
                        // Three coins per kill, aimed 80 up and at x offsets -40, 0 and +40 (i =
                        // 0, 1, 2).
                        for (int i = 0; i < 3; i++)
                            coinAction.CoinBorn(m.PlaneObj.transform.localPosition, m.PlaneObj.transform.localPosition + new Vector3(40 * i - 40, 80, 0), 0.2f, m.PlaneId, "gold");
                    }
                }
                // Input and spawns come first so this frame's update handles them; hit points are
                // read afterwards.
                EngineHost.RunFrame(1f / 60f);
                for (int i = 0; i < monsters.Count; i++)
                {
                    // GetCurrentHp returns the same BigNumber that Sub changes in place, so a
                    // string snapshot is what lets a change be seen.
                    string hp = monsters[i].GetCurrentHp().ToString();
                    // The first frame only records a baseline; several hits on one monster in the
                    // same frame count as one.
                    hits += lastHp[i] != null && hp != lastHp[i] ? 1 : 0;
                    lastHp[i] = hp;
                }
            }

            List<string> report = new List<string>();
            foreach (MonsterPlane m in monsters)
                report.Add("Monster " + m.PlaneId + " hit points: " + m.GetCurrentHp());
            report.Add("Hits on monsters: " + hits);
            report.Add("Guard hit points: " + battle.mainPlaneSys.GetCurrentHp() + " of " + battle.mainPlaneSys.GetTotalHp());
            report.Add("Coins arrived: " + coins);
            foreach (string entry in report)
                Console.WriteLine(entry);
            // Returning inside the using block disposes the Lua state once the report is built.
            return report.ToArray();
        }
    }

    /// <summary>
    /// Position is in the parent's local units with z at 0.
    /// </summary>
    static GameObject Place(Transform parent, string name, float x, float y)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static Transform Child(GameObject parent, string name)
    {
        // A new empty child at the parent's origin, used as a named mount point.
        return Place(parent.transform, name, 0, 0).transform;
    }
}
