using System.Collections.Generic;
using UnityEngine;
using Utils;

/// <summary>
/// Named pools of inactive copies of a prefab. A pool has the size it was made with: when every
/// copy is out GetObj gives null, and a copy handed back makes it give one again.
/// </summary>
public class ObjectPools : Singleton<ObjectPools>
{
    private Dictionary<string, List<GameObject>> allObjs = new Dictionary<string, List<GameObject>>();
    private Dictionary<string, List<GameObject>> idleObjs = new Dictionary<string, List<GameObject>>();

    /// <summary>
    /// Makes count inactive copies of prefab under root. A name already in use keeps its pool.
    /// </summary>
    public void InitObj(string name, GameObject prefab, Transform root, int count)
    {
        if (allObjs.ContainsKey(name))
            return;
        List<GameObject> all = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            GameObject obj = Object.Instantiate(prefab, root);
            obj.SetActive(false);
            all.Add(obj);
        }
        allObjs[name] = all;
        idleObjs[name] = new List<GameObject>(all);
    }

    /// <summary>
    /// An idle copy, still inactive; null for an unknown name or when every copy is out.
    /// </summary>
    public GameObject GetObj(string name)
    {
        List<GameObject> idle;
        if (!idleObjs.TryGetValue(name, out idle) || idle.Count == 0)
            return null;
        GameObject obj = idle[idle.Count - 1];
        idle.RemoveAt(idle.Count - 1);
        return obj;
    }

    /// <summary>
    /// Deactivates a copy and takes it back into its pool.
    /// </summary>
    public void RecycleObj(string name, GameObject obj)
    {
        obj.SetActive(false);
        List<GameObject> idle;
        if (idleObjs.TryGetValue(name, out idle) && allObjs[name].Contains(obj) && !idle.Contains(obj))
            idle.Add(obj);
    }

    /// <summary>
    /// Destroys a pool with all its copies; an unknown name is ignored.
    /// </summary>
    public void DeleteObj(string name)
    {
        List<GameObject> all;
        if (!allObjs.TryGetValue(name, out all))
            return;
        for (int i = 0; i < all.Count; i++)
            Object.Destroy(all[i]);
        allObjs.Remove(name);
        idleObjs.Remove(name);
    }

    public void ClearData()
    {
        foreach (string name in new List<string>(allObjs.Keys))
            DeleteObj(name);
    }
}
