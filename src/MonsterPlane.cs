using UnityEngine;

/// <summary>
/// An enemy plane with hit points: every hit takes its hurt off them, and it is dead once none are
/// left.
/// </summary>
public class MonsterPlane : Plane
{
    private static BigNumber bignumber_0 = BigNumber.New("0");

    private BigNumber hp;
    private bool bBoss;

    public static MonsterPlane Create(int id, PlaneType type, BigNumber hp, bool boss, GameObject planeObj, Vector2 planeSize, float scale)
    {
        MonsterPlane plane = new MonsterPlane();
        plane.planeId = id;
        plane.planeType = type;
        plane.hp = BigNumber.Copy(hp);
        plane.bBoss = boss;
        plane._obj = planeObj;
        plane.planeSize = planeSize;
        plane.scale = scale;
        return plane;
    }

    /// <summary>
    /// Hit points left; at or below zero the monster is dead.
    /// </summary>
    public BigNumber GetCurrentHp()
    {
        return hp;
    }

    public override void BeAttack(BigNumber hurt, int attackerId, bool crit)
    {
        hp.Sub(hurt);
    }

    public override bool Dead()
    {
        return hp.Compare(bignumber_0) <= 0;
    }

    public override bool IsBoss()
    {
        return bBoss;
    }
}
