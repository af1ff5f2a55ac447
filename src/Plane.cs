using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every plane: the main plane, its sub planes and the monsters.
/// </summary>
[SLua.CustomLuaClass]
public abstract class Plane
{
    private static System.Random random = new System.Random();

    public int planeId;
    public PlaneType planeType;
    /// <summary>
    /// The race this plane has the advantage over.
    /// </summary>
    public PlaneType restrainType;
    public string bulletName;
    public BulletType bulletFlyType;
    public GameObject _obj;
    public Transform firePos;
    public Vector2 originPos;
    public float patrolRadius;
    public float patrolSpeed;
    public bool bPatrolComplete;
    public Vector2 curPatrolPoint;
    public PlaneState planeState;
    /// <summary>
    /// Width and height of the plane's picture, before scale.
    /// </summary>
    public Vector2 planeSize;
    public float scale = 1f;
    private Dictionary<BuffType, float> buffValues = new Dictionary<BuffType, float>();

    public int PlaneId
    {
        get { return planeId; }
    }

    public GameObject PlaneObj
    {
        get { return _obj; }
    }

    /// <summary>
    /// A random offset from the origin, no farther than patrolRadius.
    /// </summary>
    public Vector2 PatrolPoint()
    {
        double angle = random.NextDouble() * 2 * Math.PI;
        float distance = (float)random.NextDouble() * patrolRadius;
        return new Vector2((float)Math.Cos(angle) * distance, (float)Math.Sin(angle) * distance);
    }

    /// <summary>
    /// Damage this plane deals to enemy with bullets of bulletType. A plane without weapons deals
    /// none.
    /// </summary>
    public virtual BigNumber GetHurt(Plane enemy, PlaneType bulletType, out bool isHurt, out bool isCrit)
    {
        isHurt = false;
        isCrit = false;
        return BigNumber.New("0");
    }

    public virtual void onUpdate(float dt)
    {
    }

    /// <summary>
    /// The value of a buff on this plane, 0 when it has none.
    /// </summary>
    public float GetBuffValue(BuffType type)
    {
        float value;
        buffValues.TryGetValue(type, out value);
        return value;
    }

    /// <summary>
    /// Puts a buff on this plane; 0 takes it off.
    /// </summary>
    public void SetBuffValue(BuffType type, float value)
    {
        buffValues[type] = value;
    }

    public virtual bool Dead()
    {
        return false;
    }

    public virtual bool IsBoss()
    {
        return false;
    }

    /// <summary>
    /// Takes a hit of hurt from the plane attackerId. A plane without hit points of its own takes
    /// nothing.
    /// </summary>
    public virtual void BeAttack(BigNumber hurt, int attackerId, bool crit)
    {
    }

    /// <summary>
    /// Radius within which a bullet hits: half the larger side of the picture, scaled.
    /// </summary>
    public float GetRealRadius()
    {
        return Mathf.Max(planeSize.x, planeSize.y) / 2f * scale;
    }
}
