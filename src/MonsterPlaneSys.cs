using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The monsters of the battle.
/// </summary>
[SLua.CustomLuaClass]
public class MonsterPlaneSys
{
    private System.Random random = new System.Random();
    private List<Plane> listPlanes = new List<Plane>();

    public void AddPlane(Plane plane)
    {
        listPlanes.Add(plane);
    }

    /// <summary>
    /// A random monster that is alive and not going away; null when there is none.
    /// </summary>
    public Plane RandomAPlane()
    {
        List<Plane> targets = new List<Plane>();
        for (int i = 0; i < listPlanes.Count; i++)
        {
            if (!listPlanes[i].Dead() && listPlanes[i].planeState != PlaneState.GoAway)
                targets.Add(listPlanes[i]);
        }
        if (targets.Count == 0)
            return null;
        return targets[random.Next(targets.Count)];
    }

    /// <summary>
    /// The monsters whose position in the plane parent lies in rect, or all of them with allEnemy.
    /// </summary>
    public List<Plane> GetPlaneInRect(Rect rect, bool allEnemy)
    {
        if (allEnemy)
            return new List<Plane>(listPlanes);
        Transform planeTemp = BattleManager.Instance.planeSys.planeTemp;
        List<Plane> inRect = new List<Plane>();
        for (int i = 0; i < listPlanes.Count; i++)
        {
            planeTemp.position = listPlanes[i].PlaneObj.transform.position;
            if (rect.Contains(planeTemp.localPosition))
                inRect.Add(listPlanes[i]);
        }
        return inRect;
    }

    /// <summary>
    /// Drops the dead monsters and destroys their objects.
    /// </summary>
    public void Update(float dt)
    {
        for (int i = listPlanes.Count - 1; i >= 0; i--)
        {
            if (listPlanes[i].Dead())
            {
                Object.Destroy(listPlanes[i].PlaneObj);
                listPlanes.RemoveAt(i);
            }
        }
    }

    public void ClearData()
    {
        for (int i = 0; i < listPlanes.Count; i++)
            Object.Destroy(listPlanes[i].PlaneObj);
        listPlanes.Clear();
    }
}
