using UnityEngine;

/// <summary>
/// A sub plane's bullet that flies straight at where its target was at launch. It hits the target
/// if that is still there when the bullet reaches it, and otherwise flies on until off screen.
/// </summary>
[SLua.CustomLuaClass]
public class LineBullet : Bullet
{
    public static LineBullet Create(string name, GameObject bulletObj)
    {
        return new LineBullet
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
        dir = (TargetLocalPos() - bulletObj.transform.localPosition).normalized;
        bulletObj.transform.localEulerAngles = new Vector3(0f, 0f, BattleTool.GetAngleByVector3(Vector3.up, dir));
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
        bulletObj.transform.localPosition += dir * speed * dt;
        bRecovery = HitTarget();
    }
}
