/*
 * Keeps the list of live bullets and moves them in and out of named pools held by BulletPoolsMgr.
 * AddBulletPool creates a pool once per name and records the name. The GetAn* methods fetch a
 * bullet from a recorded pool and cast it to the wanted subtype, and the caller must pass it to
 * AddBullet before Update will move it. Update ticks every tracked bullet and returns those whose
 * CanRecovery is true. RecycleBullet, RecycleBulletByObj and RecycleAllObj return bullets early,
 * ClearBullet also deletes one pool, and ClearData returns all tracked bullets and deletes every
 * recorded pool.
 */
using System.Collections.Generic;
using UnityEngine;
using Utils;

/// <summary>
/// 飞机发射的子弹
/// </summary>
[SLua.CustomLuaClass]
public class BulletSys
{
    private List<Bullet> listBullets = new List<Bullet>();
    private List<string> listBulletPoolNames = new List<string>();
    /// <summary>
    /// Scratch list for Update, filled and used up inside a single call.
    /// </summary>
    private List<Bullet> recoveryBullet = new List<Bullet>();
    private List<Bullet> recoveryBullet2 = new List<Bullet>();//用于专门回收指定Bullet的子弹, 防止影响正常遍历

    public BulletSys()
    {
        listBullets.Clear();
        listBulletPoolNames.Clear();
        recoveryBullet.Clear();
    }


    public void ClearData()
    {
        for (int i = 0; i < listBullets.Count; i++)
        {
            Bullet bullet = listBullets[i];
            if (bullet.bulletObj != null)
            {
                BulletPoolsMgr.getInstance().RecycleBullet(bullet);
            }
        }

        for (int i = 0; i < recoveryBullet.Count; i++)
        {
            Bullet bullet = recoveryBullet[i];
            if (bullet.bulletObj != null)
            {
                BulletPoolsMgr.getInstance().RecycleBullet(bullet);
            }
        }

        for (int i = 0; i < listBulletPoolNames.Count; i++)
        {
            BulletPoolsMgr.getInstance().DeletePool(listBulletPoolNames[i]);
        }

        listBullets.Clear();
        listBulletPoolNames.Clear();
        recoveryBullet.Clear();
    }


    public void AddBulletPool(string name, string bulletType, GameObject prefab, Transform tfRoot, int count, bool bCreatePerFrame)
    {
        // A name that is already recorded is ignored, so the prefab, root, count and flag from the
        // first call stay in force.
        if (IsBulletPoolCreated(name))
        {
            return;
        }
        BulletPoolsMgr.getInstance().InitPool(name, bulletType, prefab, tfRoot, count, bCreatePerFrame);
        listBulletPoolNames.Add(name);
    }

    public Bullet GetAnBulletObject(string name)
    {
        // Returns null for a name not created through AddBulletPool, without asking the manager.
        if (IsBulletPoolCreated(name))
        {
            return BulletPoolsMgr.getInstance().GetBullet(name);
        }
        return null;
    }

    public FollowBullet GetAnFollowBullet(string name)
    {
        Bullet bullet = GetAnBulletObject(name);
        if (bullet != null)
        {
            // The as cast gives null when the pooled bullet is another subtype, so a null from any
            // GetAn* method means either an unknown pool name or a wrong type.
            return bullet as FollowBullet;
        }
        return null;
    }

    public LineBullet GetAnLineBullet(string name)
    {
        Bullet bullet = GetAnBulletObject(name);
        if (bullet != null)
        {
            return bullet as LineBullet;
        }
        return null;
    }

    public MainPlaneBullet GetAnMainPlaneBullet(string name)
    {
        Bullet bullet = GetAnBulletObject(name);
        if (bullet != null)
        {
            return bullet as MainPlaneBullet;
        }
        return null;
    }

    public MonsterBullet GetAnMonsterBullet(string name)
    {
        Bullet bullet = GetAnBulletObject(name);
        if (bullet != null)
        {
            return bullet as MonsterBullet;
        }
        return null;
    }

    public RangeBullet GetAnRangeBullet(string name)
    {
        Bullet bullet = GetAnBulletObject(name);
        if (bullet != null)
        {
            return bullet as RangeBullet;
        }
        return null;
    }

    public SkillStageBullet GetAnSkillStageBullet(string name)
    {
        Bullet bullet = GetAnBulletObject(name);
        if (bullet != null)
        {
            return bullet as SkillStageBullet;
        }
        return null;
    }

    public SkillTerranMainPlaneBullet GetAnSkillTerranMainPlaneBullet(string name)
    {
        Bullet bullet = GetAnBulletObject(name);
        if (bullet != null)
        {
            return bullet as SkillTerranMainPlaneBullet;
        }
        return null;
    }

    /// <summary>
    /// Only bullets added here are moved by Update and found by the recycle methods.
    /// </summary>
    public void AddBullet(Bullet bullet)
    {
        listBullets.Add(bullet);
    }

    public bool IsBulletPoolCreated(string name)
    {
        return listBulletPoolNames.Contains(name);
    }

    /// <summary>
    /// A bullet found in listBullets is removed from the list; tracked or not, it goes back to
    /// BulletPoolsMgr.
    /// </summary>
    public void RecycleBullet(Bullet bullet)
    {
        for (int i = 0; i < listBullets.Count; i++)
        {
            if (listBullets[i] == bullet)
            {
                listBullets.RemoveAt(i);
                break;
            }
        }

        BulletPoolsMgr.getInstance().RecycleBullet(bullet);
    }

    public void RecycleBulletByObj(string bulletName, GameObject bulletObj)
    {
        // Matches on the GameObject and removes only the first match; an object not in the list is
        // handed to the manager by name instead.
        for (int i = 0; i < listBullets.Count; i++)
        {
            Bullet bullet = listBullets[i];
            if (bullet.bulletObj == bulletObj)
            {
                BulletPoolsMgr.getInstance().RecycleBullet(bullet);
                listBullets.RemoveAt(i);
                return;
            }
        }

        BulletPoolsMgr.getInstance().RecycleBulletByObj(bulletName, bulletObj);
    }

    /// <summary>
    /// 专门回收所有指定bullet的子弹
    /// </summary>
    /// <param name="bulletName"></param>
    public void RecycleAllObj(string bulletName)
    {
        recoveryBullet2.Clear();
        // Matching uses each bullet's bulletName field, and matches are gathered first so
        // listBullets is not changed while it is being walked.
        for (int i = 0; i < listBullets.Count; i++)
        {
            if (listBullets[i].bulletName == bulletName)
            {
                recoveryBullet2.Add(listBullets[i]);
            }
        }
        for (int i = 0; i < recoveryBullet2.Count; i++)
        {
            Bullet bullet = recoveryBullet2[i];
            // A match whose bulletObj is null stays in listBullets; returning the pooled bullets
            // for the whole name is left to RecycleAllBullet below.
            if (bullet.bulletObj != null)
            {
                listBullets.Remove(bullet);
            }
        }
        recoveryBullet2.Clear();

        BulletPoolsMgr.getInstance().RecycleAllBullet(bulletName);
    }

    public void ClearBullet(string bulletName)
    {
        // Bullets are recycled before the pool is deleted, and dropping the name makes later
        // GetAn* and AddBulletPool calls treat it as unknown.
        RecycleAllObj(bulletName);
        BulletPoolsMgr.getInstance().DeletePool(bulletName);
        listBulletPoolNames.Remove(bulletName);
    }

    public void Update(float dt)
    {
        // Cleared at the start as well as the end, so the list only ever holds bullets that
        // finished in this call.
        recoveryBullet.Clear();
        for (int i = 0; i < listBullets.Count; i++)
        {
            Bullet bullet = listBullets[i];
            bullet.onUpdate(dt);
            // Each bullet is checked right after its own update, so one that finishes this frame
            // is returned in this same call.
            if (bullet.CanRecovery())
            {
                recoveryBullet.Add(bullet);
            }
        }

        // Recycling waits until after the loop because removing during it would shift the indexes
        // and skip bullets.
        for (int i = 0; i < recoveryBullet.Count; i++)
        {
            Bullet bullet = recoveryBullet[i];
            BulletPoolsMgr.getInstance().RecycleBullet(bullet);
            listBullets.Remove(bullet);
        }

        recoveryBullet.Clear();
    }
}
