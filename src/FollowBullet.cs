using UnityEngine;

/// <summary>
/// A sub plane's bullet that turns after its target every frame. Once the target is dead or gone it
/// flies on straight until off screen.
/// </summary>
[SLua.CustomLuaClass]
public class FollowBullet : Bullet
{
    public static FollowBullet Create(string name, GameObject bulletObj)
    {
        return new FollowBullet
        {
            bulletName = name,
            bulletObj = bulletObj,
            bRecovery = false
        };
    }

    // 僚机发射子弹的时候初始化
    public void Init(Plane firer, PlaneType type, float speed, Plane target)
    {
        Launch(firer, type, speed, target);
        dir = Vector3.up;
    }

    public override void onUpdate(float dt)
    {
        if (bRecovery)
        {
            return;
        }

        if (IsOutScreen())
        {
            bRecovery = true;
            return;
        }
        if (TargetInPlay())
        {
            Vector3 offset = TargetLocalPos() - bulletObj.transform.localPosition;
            if (offset.magnitude > 0.001f)
                dir = offset.normalized;
        }
        bulletObj.transform.localEulerAngles = new Vector3(0f, 0f, BattleTool.GetAngleByVector3(Vector3.up, dir));
        bulletObj.transform.localPosition += dir * speed * dt;
        bRecovery = HitTarget();
    }
}
