using UnityEngine;

/// <summary>
/// Base of every bullet: a pooled GameObject and the flight state the bullet kinds share.
/// </summary>
[SLua.CustomLuaClass]
public abstract class Bullet
{
    public string bulletName;
    public GameObject bulletObj;
    /// <summary>
    /// Set when the bullet is done and may go back to its pool.
    /// </summary>
    public bool bRecovery;
    public float passTime;
    public float angelTime;
    public bool isLock;
    public bool lf;
    public float speed;
    public Plane firer;
    public PlaneType bulletType;
    public Plane target;
    public Vector3 dir;
    public float angelSpeed;
    public float scaleSpeed;
    public float startScale;

    public abstract void onUpdate(float dt);

    public virtual bool CanRecovery()
    {
        return bRecovery;
    }

    /// <summary>
    /// Readies the bullet for a new shot by firer at target.
    /// </summary>
    protected void Launch(Plane firer, PlaneType type, float speed, Plane target)
    {
        this.firer = firer;
        this.bulletType = type;
        this.speed = speed;
        this.target = target;
        bRecovery = false;
    }

    /// <summary>
    /// True while the target can still be hit: there, alive and not going away.
    /// </summary>
    protected bool TargetInPlay()
    {
        return target != null && !target.Dead() && target.planeState != PlaneState.GoAway;
    }

    /// <summary>
    /// The target's position in the plane parent, where the flying bullets are.
    /// </summary>
    protected Vector3 TargetLocalPos()
    {
        Transform planeTemp = BattleManager.Instance.planeSys.planeTemp;
        planeTemp.position = target.PlaneObj.transform.position;
        Vector3 pos = planeTemp.localPosition;
        pos.z = 0f;
        return pos;
    }

    /// <summary>
    /// Hits the target once the bullet is within its radius: the firer's damage, or the miss
    /// effect when the shot is dodged. True when the bullet is spent.
    /// </summary>
    protected bool HitTarget()
    {
        if (!TargetInPlay())
            return false;
        if (Vector2.Distance(bulletObj.transform.localPosition, TargetLocalPos()) >= target.GetRealRadius())
            return false;
        bool bHurt, bCrit;
        BigNumber hurt = firer.GetHurt(target, bulletType, out bHurt, out bCrit);
        if (bHurt)
            target.BeAttack(hurt, firer.PlaneId, bCrit);
        else
            BattleManager.Instance.boomEffectSys.PlayBoom(bulletObj.transform.localPosition, "BOSS_baohuzhaoshouji", target.scale);
        return true;
    }

    /// <summary>
    /// True when the local position lies outside the screen, which is centred on the parent.
    /// </summary>
    public bool IsOutScreen()
    {
        Vector2 screenSize = UtilTools.GetScreenSize();
        Vector3 pos = bulletObj.transform.localPosition;
        return pos.x < -screenSize.x / 2 || pos.x > screenSize.x / 2 || pos.y < -screenSize.y / 2 || pos.y > screenSize.y / 2;
    }
}
