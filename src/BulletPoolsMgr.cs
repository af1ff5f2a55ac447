using System;
using System.Collections.Generic;
using UnityEngine;
using Utils;

/// <summary>
/// Named pools of bullets. Each copy of the prefab is wrapped by the static Create(name, obj) of the
/// Bullet class that the pool's bullet type names. A pool has a fixed size: GetBullet gives null
/// while none is idle.
/// </summary>
public class BulletPoolsMgr : Singleton<BulletPoolsMgr>
{
    private class Pool
    {
        public string bulletType;
        public GameObject prefab;
        public Transform root;
        public int toCreate;
        public List<Bullet> all = new List<Bullet>();
        public List<Bullet> idle = new List<Bullet>();
    }

    private Dictionary<string, Pool> pools = new Dictionary<string, Pool>();

    /// <summary>
    /// Makes count bullets of the class named by bulletType, all at once, or one a frame over the
    /// next frames when bCreatePerFrame is set.
    /// </summary>
    public void InitPool(string name, string bulletType, GameObject prefab, Transform root, int count, bool bCreatePerFrame)
    {
        if (Type.GetType(bulletType) == null)
        {
            Debug.LogError("InitPool: no bullet class " + bulletType);
            return;
        }
        Pool pool = new Pool { bulletType = bulletType, prefab = prefab, root = root, toCreate = count };
        pools[name] = pool;
        while (!bCreatePerFrame && pool.toCreate > 0)
            CreateBullet(name, pool);
    }

    private void CreateBullet(string name, Pool pool)
    {
        GameObject obj = UnityEngine.Object.Instantiate(pool.prefab, pool.root);
        obj.SetActive(false);
        Bullet bullet = (Bullet)Type.GetType(pool.bulletType).GetMethod("Create").Invoke(null, new object[] { name, obj });
        pool.all.Add(bullet);
        pool.idle.Add(bullet);
        pool.toCreate--;
    }

    /// <summary>
    /// An idle bullet, still inactive; null for an unknown name or while none is idle.
    /// </summary>
    public Bullet GetBullet(string name)
    {
        Pool pool;
        if (!pools.TryGetValue(name, out pool) || pool.idle.Count == 0)
            return null;
        Bullet bullet = pool.idle[pool.idle.Count - 1];
        pool.idle.RemoveAt(pool.idle.Count - 1);
        return bullet;
    }

    /// <summary>
    /// Deactivates a bullet and takes it back into its pool.
    /// </summary>
    public void RecycleBullet(Bullet bullet)
    {
        bullet.bulletObj.SetActive(false);
        Pool pool;
        if (pools.TryGetValue(bullet.bulletName, out pool) && pool.all.Contains(bullet) && !pool.idle.Contains(bullet))
            pool.idle.Add(bullet);
    }

    public void RecycleBulletByObj(string name, GameObject obj)
    {
        Pool pool;
        if (!pools.TryGetValue(name, out pool))
            return;
        for (int i = 0; i < pool.all.Count; i++)
        {
            if (pool.all[i].bulletObj == obj)
            {
                RecycleBullet(pool.all[i]);
                return;
            }
        }
    }

    /// <summary>
    /// Takes back every bullet of the pool that is out.
    /// </summary>
    public void RecycleAllBullet(string name)
    {
        Pool pool;
        if (!pools.TryGetValue(name, out pool))
            return;
        foreach (Bullet bullet in pool.all)
            RecycleBullet(bullet);
    }

    /// <summary>
    /// Destroys a pool with all its bullets; an unknown name is ignored.
    /// </summary>
    public void DeletePool(string name)
    {
        Pool pool;
        if (!pools.TryGetValue(name, out pool))
            return;
        foreach (Bullet bullet in pool.all)
            UnityEngine.Object.Destroy(bullet.bulletObj);
        pools.Remove(name);
    }

    public void ClearData()
    {
        foreach (string name in new List<string>(pools.Keys))
            DeletePool(name);
    }

    // The engine calls this every frame: pools made with bCreatePerFrame grow by one bullet.
    private void Update()
    {
        foreach (KeyValuePair<string, Pool> pair in new List<KeyValuePair<string, Pool>>(pools))
        {
            if (pair.Value.toCreate > 0)
                CreateBullet(pair.Key, pair.Value);
        }
    }
}
