/*
 * A skill bullet with the Terran main plane flight: a short straight run up, then homing on a
 * random monster at angelSpeed degrees per second. Init picks the target and a turn rate before
 * any update. GetAngelLimit replaces an invalid target and raises the rate when the turn would not
 * fit before arrival. Unlike MainPlaneBullet, it has no firer, always deals damage with firer id 0
 * and the crit flag set, skips the Guard check, and keeps turning beyond 90°. With no monster left
 * it drifts toward the top of the screen until it leaves and is recovered.
 */
using UnityEngine;
using System;
using Utils;

[SLua.CustomLuaClass]
public class SkillTerranMainPlaneBullet: Bullet
{
    /// <summary>
    /// A separately seeded generator for the drift offset used once homing is dropped.
    /// </summary>
    System.Random random = new System.Random(Guid.NewGuid().GetHashCode());

    int Index = 0;
    BigNumber hurt;           // 伤害

    float tmpValueF = 0f;     /// 一些临时运算用的变量
    float curValue = 0f;      /// 当前值
    float AngleLerp = 0f;           // 移动值
    float FlyTime = 0f;          // 飞行时间
    float SlerpValue = 0f;           // 移动值
    float CurPositon = 0f;           // 当前值
    float _changeTime = 0f;
    float angle = 0f;
    Vector3 offset = new Vector3();
    bool IsComplete = false; // 是否完成轨迹


    // 0静止 1左 -1右
    int stepType = 0;
    /// <summary>
    /// Builds an unfired bullet; Init must run before onUpdate, since speed and target are set
    /// there.
    /// </summary>
    public static SkillTerranMainPlaneBullet Create(string name, GameObject bulletObj)
    {
        return new SkillTerranMainPlaneBullet {
            bulletName = name,
            bulletObj = bulletObj,
            bRecovery = false,
            passTime = 0f,
            angelTime = 0f,
            isLock = true,
            lf = true,
        };
    }

    //主机发射子弹的时候初始化
    public void Init(BigNumber hurt, float speed, int nIndex)
    {
        this.speed = speed;

        // Target may be null when no monster exists. GetAngelLimit then returns its base rate, and
        // onUpdate drops homing once the straight run ends.
        target = BattleManager.Instance.monsterPlaneSys.RandomAPlane();

        this.hurt = BigNumber.Copy(hurt);

        bRecovery = false;

        passTime = 0f;
        angelTime = 0f;
        isLock = true;
        lf = true;
        InitData(this, nIndex);
    }
    static void InitData(SkillTerranMainPlaneBullet bullet, int nIndex)
    {
        bullet.curValue = 0f;
        bullet.dir = Vector3.up;
        // A straight run of 0.1 × 800 / speed seconds covers 80 units at any speed, for example
        // 0.1 s at 800.
        bullet.FlyTime = 0.1f * (800f / bullet.speed);
        // Called after dir and FlyTime are set, because the limit depends on both.
        bullet.angelSpeed = GetAngelLimit(bullet);
        bullet.bulletObj.transform.localEulerAngles = new Vector3(0f, 0f, bullet.curValue);
    }

   public override bool CanRecovery()
    {
        return bRecovery;
    }

    /// <summary>
    /// The base rate is 100°/s at speed 800 and scales with speed. Example: speed 800 and a target
    /// 400 units away at 60° off give (400 − 80) / 800 = 0.4 s; minus 0.1 leaves 0.3 s, and 60 /
    /// 0.3 = 200°/s replaces the base.
    /// </summary>
    static float GetAngelLimit(SkillTerranMainPlaneBullet bullet)
    {
        float AngelLimit = 100f * (bullet.speed / 800f);
        if (bullet.target == null || bullet.target.Dead() || bullet.target.planeState == PlaneState.GoAway)
        {
            bullet.target = BattleManager.Instance.monsterPlaneSys.RandomAPlane();
        }
        if (bullet.target == null)
        {
            return AngelLimit;
        }
        float time = ((Vector2.Distance(bullet.target.PlaneObj.transform.localPosition, bullet.bulletObj.transform.localPosition) - bullet.FlyTime * bullet.speed) / bullet.speed);
        float angle = Vector3.Angle(bullet.dir, (bullet.target.PlaneObj.transform.localPosition - bullet.bulletObj.transform.localPosition).normalized);
        // With no time left the turn must finish within a frame.
        float turnTime = Mathf.Max(time - bullet.FlyTime, Time.deltaTime);
        if (turnTime * AngelLimit < angle)
        {
            AngelLimit = angle / turnTime;
        }
        return AngelLimit;
    }

    /// <summary>
    /// Same stepping rule as in MainPlaneBullet: -1 when the value decreased, 1 when it increased,
    /// 2 when clamped onto the target, and 0 within 0.01, where nothing moves.
    /// </summary>
    void StepValue(ref float curValue, float targetValue, float stepValue,out int stepType)
    {
        tmpValueF = curValue - targetValue;
        stepType = 0;
        if (tmpValueF > 0.01f)
        {
            curValue -= stepValue;
            stepType = -1;
            if (curValue < targetValue)
            {
                curValue = targetValue;
                stepType = 2;
            }
        }
        else if (tmpValueF < -0.01f)
        {
            curValue += stepValue;
            stepType = 1;

            if (curValue > targetValue)
            {
                curValue = targetValue;
                stepType = 2;
            }
        }
    }

    /// <summary>
    /// Converts degrees to (sin, cos), so 0° is up and 90° is right, with each component rounded to
    /// two decimals.
    /// </summary>
    public Vector2 AngleToDir(float mAngle)
    {
        var angle = 0.017453292f * mAngle;

        float x = System.Convert.ToSingle(Mathf.Sin(angle).ToString("f2"));
        float y = System.Convert.ToSingle(Mathf.Cos(angle).ToString("f2"));

        return new Vector2(x, y);
    }

    /// <summary>
    /// Signed sprite angle, negative when vector3 lies right of self: (1, 0) against up gives −90.
    /// </summary>
    public float GetAngleByDir(Vector3 self, Vector3 vector3)
    {
        float Angles;
        if (vector3.x > self.x)
        {
            Angles = -Vector3.Angle(self, vector3);
        }
        else
        {
            Angles = Vector3.Angle(self, vector3);
        }
        return Angles;
    }

    public override void onUpdate(float dt)
    {
        if (bRecovery)
        {
            return;
        }

        if (IsOutScreen())        ///子弹是否飞出屏幕
        {
            bRecovery = true;
            return;
        }

        // Homing dropped: picks one heading toward half the screen height, within 60 units of
        // center on the bullet's side, then flies straight until off screen.
        if (isLock == false)
        {
            if (lf)
            {
                Vector2 screenSize = UtilTools.GetScreenSize();
                int offsetX = bulletObj.transform.localPosition.x > 0f ? random.Next(0, 60) : random.Next(-60, 0);
                Vector3 pos = new Vector3(offsetX, screenSize.y / 2, 0f);
                offset = (pos - bulletObj.transform.localPosition).normalized;
                bulletObj.transform.localEulerAngles = new Vector3(0f, 0f, BattleTool.GetAngleByVector3(Vector3.up, offset.normalized));
                lf = false;
            }
            bulletObj.transform.localPosition += offset * speed * Time.deltaTime;
            return;
        }
        IsComplete = TerranFlyTrajectory();
        if (IsComplete)
        {
            if (target != null && !target.Dead() && target.planeState != PlaneState.GoAway)
            {
                // The shared scratch transform converts the target's world position into
                // planeTemp's parent space.
                BattleManager.Instance.planeSys.planeTemp.position = target.PlaneObj.transform.position;
                // z is the bullet's own, so the offset and the turn stay in the 2D plane.
                Vector3 targetPos = new Vector3(BattleManager.Instance.planeSys.planeTemp.localPosition.x, BattleManager.Instance.planeSys.planeTemp.localPosition.y, bulletObj.transform.localPosition.z);
                offset = (targetPos - bulletObj.transform.localPosition).normalized;
                angle = Vector3.Angle(dir, offset);
                _changeTime = angle / angelSpeed;

                // The heading is already aimed, so the bullet flies straight.
                if (_changeTime < 0.001)
                {
                    bulletObj.transform.localPosition += dir * speed * Time.deltaTime;
                }
                else
                {
                    // The bullet is below the target and heading more than 90° away, so homing
                    // ends from the next frame.
                    if (bulletObj.transform.localPosition.y < targetPos.y && angle > 90f)
                    {
                        isLock = false;
                    }
                    // Snaps onto the target when it is directly behind, or when one frame's travel
                    // would reach its edge.
                    if (angle >= 180f || Vector2.Distance(bulletObj.transform.localPosition, targetPos) - target.GetRealRadius() < speed * Time.deltaTime)
                    {
                        offset = (target.PlaneObj.transform.position - bulletObj.transform.position).normalized;
                        bulletObj.transform.localEulerAngles = new Vector3(0f, 0f, BattleTool.GetAngleByVector3(Vector3.up, offset.normalized));
                        dir = offset.normalized;
                    }
                    else
                    {
                        // Turns exactly angelSpeed × delta degrees toward the target, with no 90°
                        // hold; Slerp clamps the fraction at 1.
                        dir = Vector3.Slerp(dir, offset, angelSpeed * Time.deltaTime / angle).normalized;
                        bulletObj.transform.localEulerAngles = new Vector3(0f, 0f, GetAngleByDir(Vector3.up, dir));
                    }
                    bulletObj.transform.localPosition += dir * speed * Time.deltaTime;
                }
                // A hit counts within the real radius, with no Guard or bHurt check.
                if (Vector2.Distance(bulletObj.transform.localPosition, targetPos) < target.GetRealRadius())
                {
                    target.BeAttack(hurt, 0, true);
                    bRecovery = true;
                }
            }
            else
            {
                // Target lost, so another is picked; angelSpeed keeps its earlier value.
                target = BattleManager.Instance.monsterPlaneSys.RandomAPlane();
                if (target == null)
                {
                    isLock = false;
                    return;
                }
            }
        }
    }

    //TeraanFly飞行轨迹
    bool TerranFlyTrajectory()
    {
        // passTime starts at zero in Init and times the straight run.
        passTime += Time.deltaTime;
        if (passTime < FlyTime)
        {
            bulletObj.transform.localPosition += dir * speed * Time.deltaTime;
            return false;
        }
        return true;
    }
}
