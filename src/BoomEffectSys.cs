/*
 * Plays pooled explosion effects and returns them to their pool once they finish. InitBoomPool
 * fills an ObjectPools pool and stores a template BoomData, holding the pool name and the
 * Continued value, under that name. PlayBoom takes an object from the pool, wraps it in a new
 * BoomData built from the template, then places, scales and activates it and adds it to
 * BoomEffect. Update ticks each tracked BoomData and hands back those whose IsRecycle is set, and
 * ClearData returns everything and deletes the pools. InitBoomPool must run for a name before
 * PlayBoom can use it.
 */
using System;
using System.Collections.Generic;
using Utils;
using UI.Controller;
using UnityEngine;

/// <summary>
/// 爆炸系统
/// </summary>
[SLua.CustomLuaClass]
public class BoomEffectSys
{
    /// <summary>
    /// Holds the object most recently taken by PlayBoom; ClearData sets it back to null.
    /// </summary>
    private GameObject enmyobj = null;

    /// <summary>
    /// Holds the BoomData most recently built, either a template in InitBoomPool or a live entry in
    /// PlayBoom.
    /// </summary>
    private BoomData mboomData;

    private List<BoomData> BoomEffect = new List<BoomData>();
    private List<string> listBoomPoolNames = new List<string>();
    private List<BoomData> recoveryBoom = new List<BoomData>();

    /// <summary>
    /// Maps a pool name to its template BoomData; templates have no BoomObj and are never ticked by
    /// Update.
    /// </summary>
    private Dictionary<string, BoomData> _dicBoomData = new Dictionary<string, BoomData>();

    public BoomEffectSys()
    {
        BoomEffect.Clear();
        listBoomPoolNames.Clear();
        recoveryBoom.Clear();
        _dicBoomData.Clear();
    }

    public void ClearData()
    {
        for (int i = 0; i < BoomEffect.Count; i++)
        {
            BoomData boomData = BoomEffect[i];
            if (boomData.BoomObj != null)
            {
                ObjectPools.getInstance().RecycleObj(boomData.PoolName, boomData.BoomObj.gameObject);
            }
        }

        for (int i = 0; i < recoveryBoom.Count; i++)
        {
            BoomData boomData = recoveryBoom[i];
            ObjectPools.getInstance().RecycleObj(boomData.PoolName, boomData.BoomObj.gameObject);
        }

        for (int i = 0; i < listBoomPoolNames.Count; i++)
        {
            ObjectPools.getInstance().DeleteObj(listBoomPoolNames[i]);
        }

        BoomEffect.Clear();
        recoveryBoom.Clear();
        listBoomPoolNames.Clear();
        _dicBoomData.Clear();

        enmyobj = null;
        mboomData = null;
    }

    public void InitBoomPool(string name, GameObject prefab, Transform tfRoot, int count, int nType, float Continued)
    {
        ObjectPools.getInstance().InitObj(name, prefab, tfRoot, count);

        listBoomPoolNames.Add(name);

        mboomData = new BoomData();
        mboomData.Continued = Continued;
        mboomData.PoolName = name;
        _dicBoomData[name] = mboomData;
    }

    public void PlayBoom(Vector3 pos, string name,float Scale)
    {
        // The lookup uses the name given to InitBoomPool; an unknown name only logs an error and
        // plays nothing.
        if (_dicBoomData.ContainsKey(name))
        {
            enmyobj = GetAnBoomObject(_dicBoomData[name].PoolName);
            // A null object from the pool means no effect is shown and nothing is tracked.
            if (enmyobj != null)
            {
                GameObject obj = enmyobj;
                mboomData = new BoomData();
                mboomData.BoomObj = enmyobj.transform;
                mboomData.Continued = _dicBoomData[name].Continued;
                mboomData.PoolName = _dicBoomData[name].PoolName;
                mboomData.IsRecycle = false;

                obj.transform.localScale = new Vector3(Scale, Scale, Scale);
                // pos is applied as localPosition, so it is measured in the parent's space, not in
                // world space.
                obj.transform.localPosition = pos;
                obj.SetActive(true);

                BoomEffect.Add(mboomData);
            }
        }
        else
        {
            Debug.LogError( "SetBoomAtr ++ 未设定对象池属性");
        }
    }

    public GameObject GetAnBoomObject(string name)
    {
        if (IsBoomPoolCreated(name))
        {
            return ObjectPools.getInstance().GetObj(name);
        }
        return null;
    }

    public bool IsBoomPoolCreated(string name)
    {
        return listBoomPoolNames.Contains(name);
    }

    public void Update(float dt)
    {
        // Works in two passes because removing inside this loop would shift the indexes and skip
        // the next entry; finished effects are gathered first, then recycled and removed.
        for (int i = 0; i < BoomEffect.Count; i++)
        {
            BoomData boomData = BoomEffect[i];
            boomData.onUpdate(dt);

            if (boomData.IsRecycle)
            {
                recoveryBoom.Add(boomData);
            }
        }

        for (int i = 0; i < recoveryBoom.Count; i++)
        {
            BoomData boomData = recoveryBoom[i];
            ObjectPools.getInstance().RecycleObj(boomData.PoolName, boomData.BoomObj.gameObject);
            BoomEffect.Remove(boomData);
        }

        recoveryBoom.Clear();
    }
}
