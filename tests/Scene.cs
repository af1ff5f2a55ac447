using System;
using System.Collections.Generic;
using System.IO;
using UI.Controller;
using UnityEngine;
using Xunit;

// The battle is a set of engine singletons: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scene that the engine would hold and plays the host's part in tests.
/// </summary>
static class Scene
{
    public static BattleManager Battle { get { return BattleManager.Instance; } }
    public static Transform Planes;
    public static Transform Effects;

    /// <summary>
    /// A fresh battle: cleared, initialised, with parents, a UI root, the effect pools and the
    /// main plane's bullet pools.
    /// </summary>
    public static BattleManager Reset()
    {
        EngineHost.SetScreenSize(720, 1280);
        Battle.ClearAllData();
        Battle.Init();
        // Calls come from within frames, as in the engine, so Time.deltaTime holds a frame's time.
        Frames(1);
        // Like a UI canvas, the parents scale screen pixels down to small world units.
        Planes = new GameObject("Planes").transform;
        Planes.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        Effects = new GameObject("Effects").transform;
        Effects.localScale = Planes.localScale;
        Battle.SetParent(Planes, Effects);
        UIManager.uiRoot = new GameObject("UIRoot");
        foreach (string effect in new[] { "zhuijikaihuo", "liaojikaihuo", "BOSS_baohuzhaoshouji", "baohuzhaoshouji" })
            Battle.boomEffectSys.InitBoomPool(effect, new GameObject(effect), Effects, 10, 0, 5f);
        foreach (string name in new[] { "zerg", "protoss", "terran" })
            Battle.bulletSys.AddBulletPool(name, "MainPlaneBullet", new GameObject(name), Planes, 10, false);
        return Battle;
    }

    public static GameObject Place(string name, float x, float y, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent ?? Planes);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>
    /// A main plane at (0, -400) with every race at the same base values, set as the battle's.
    /// </summary>
    public static MainPlane MainPlane(float zergPro = 1f, float protossPro = 0f, string attack = "1000", float critPro = 0f, float crit = 2f,
                                      float penetrate = 0f, float attackSpeed = 0.5f, int count = 2)
    {
        GameObject obj = Place("MainPlane", 0, -400);
        BigNumber a = BigNumber.New(attack);
        MainPlane plane = global::MainPlane.Create(1, BulletType.Line, "zerg", "protoss", "terran", count, count, count, zergPro, protossPro, 0f,
            a, a, a, a, critPro, critPro, critPro, critPro, crit, crit, crit, crit, 800, 800, 800, 800, penetrate, penetrate, penetrate, penetrate,
            attackSpeed, obj, Place("Zerg", -10, 0, obj.transform).transform, Place("Protoss1", -20, 0, obj.transform).transform,
            Place("Protoss2", 20, 0, obj.transform).transform, Place("Terran", 10, 0, obj.transform).transform, new Vector2(0, -400), 30, 60);
        Battle.mainPlaneSys.SetMainPlane(plane);
        return plane;
    }

    public static MonsterPlane Monster(int id = 101, float x = 0, float y = 300, string hp = "100000", PlaneType type = PlaneType.Protoss, bool boss = false)
    {
        MonsterPlane monster = MonsterPlane.Create(id, type, BigNumber.New(hp), boss, Place("Monster" + id, x, y), new Vector2(100, 100), 1f);
        Battle.monsterPlaneSys.AddPlane(monster);
        return monster;
    }

    public static SubPlane Sub(int id = 1, PlaneType type = PlaneType.Zerg, BulletType fly = BulletType.Line, string attack = "200", float attackSpeed = 0.5f)
    {
        GameObject obj = Place("Sub" + id, -100, -400);
        SubPlane plane = SubPlane.Create(id, type, PlaneType.Protoss, fly, fly == BulletType.Line ? "line" : "follow", BigNumber.New(attack),
            600, attackSpeed, 0f, 0f, 2f, obj, Place("Fire", 0, 20, obj.transform).transform, new Vector2(-100, -400), 20, 40);
        Battle.subPlaneSys.AddSubPlane(plane);
        return plane;
    }

    public static bool Near(Vector3 expected, Vector3 actual)
    {
        return Vector3.Distance(expected, actual) < 1e-3f;
    }

    public static void Frames(int count, float dt = 1f / 60f)
    {
        for (int i = 0; i < count; i++)
            EngineHost.RunFrame(dt);
    }

    /// <summary>
    /// What the code logs to the console while action runs.
    /// </summary>
    public static string Log(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return log.ToString();
    }

    /// <summary>
    /// How many copies of an effect pool of that size are out, playing.
    /// </summary>
    public static int EffectsOut(string name, int size = 10)
    {
        List<GameObject> idle = new List<GameObject>();
        for (GameObject go = ObjectPools.Instance.GetObj(name); go != null; go = ObjectPools.Instance.GetObj(name))
            idle.Add(go);
        foreach (GameObject go in idle)
            ObjectPools.Instance.RecycleObj(name, go);
        return size - idle.Count;
    }

    /// <summary>
    /// How many bullets of a pool of that size are out.
    /// </summary>
    public static int BulletsOut(string name, int size = 10)
    {
        List<Bullet> idle = new List<Bullet>();
        for (Bullet b = BulletPoolsMgr.Instance.GetBullet(name); b != null; b = BulletPoolsMgr.Instance.GetBullet(name))
            idle.Add(b);
        foreach (Bullet b in idle)
            BulletPoolsMgr.Instance.RecycleBullet(b);
        return size - idle.Count;
    }
}
