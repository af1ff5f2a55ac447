/*
 * A main plane bullet flies a short opening path chosen by its PlaneType, then homes on its target
 * at angelSpeed degrees per second and damages it on contact. Init sets speed, firer, target and
 * damage; InitData then sets the opening path, and GetAngelLimit sets the turn rate, raising it
 * when needed so the turn fits before arrival. Each onUpdate runs the opening path until it
 * reports done, then steers, hits, or picks a random monster once the target is gone. With no
 * monster left, or with the target behind it, isLock drops and the bullet drifts toward the top of
 * the screen until it leaves and is flagged for recovery.
 */
using UnityEngine;
using System;
using Utils;

[SLua.CustomLuaClass]
public class MainPlaneBullet: Bullet
{
    /// <summary>
    /// Seeded from a new Guid's hash, so each bullet has its own sequence for the drift offset
    /// picked in onUpdate.
    /// </summary>
    System.Random random = new System.Random(Guid.NewGuid().GetHashCode());

    int Index = 0;
    BigNumber hurt;           // 伤害
    bool bHurt;               // 是否有会造成伤害
    bool bCrit;               // 是否暴击

    float tmpValueF = 0f;     /// 一些临时运算用的变量
    float curValue = 0f;      /// 当前值

    int RowIndex = 0;            // 行号
    bool IsRight = false;              // 是否右排
    float FlyTime = 0f;          // 飞行时间

    float SlerpValue = 0f;           // 移动值
    float CurPositon = 0f;           // 当前值
    float OffsetSpeed = 0f;          // 移动速度

    /// <summary>
    /// Seconds the remaining turn would take at angelSpeed; it is only compared against 0.001 to
    /// decide whether to steer.
    /// </summary>
    float _changeTime = 0f;
    float angle = 0f;
    Vector3 offset = new Vector3();
    bool IsComplete = false; // 是否完成轨迹

    Transform Penhuo; // 喷火粒子

    // 0静止 1左 -1右
    int stepType = 0;
    /// <summary>
    /// Builds an unfired bullet around a pooled object; Init must run before onUpdate, because
    /// speed, firer and target are set only there.
    /// </summary>
    public static MainPlaneBullet Create(string name, GameObject bulletObj)
    {
        return new MainPlaneBullet {
            bulletName = name,
            bulletObj = bulletObj,
            bRecovery = false,
            passTime = 0f,
            angelTime = 0f,
            isLock = true,
        };
    }

    //主机发射子弹的时候初始化
    public void Init(Plane firer, float speed, Plane target, PlaneType BulletType, int nIndex)
    {
        this.speed = speed;
        this.firer = firer;
        this.bulletType = BulletType;

        this.target = target;

        // Damage is rolled once against this target. When bHurt is false a hit only plays the
        // shield effect; bCrit is passed on to BeAttack.
        hurt = firer.GetHurt(target, bulletType, out bHurt, out bCrit);
        bRecovery = false;

        passTime = 0f;
        angelTime = 0f;
        isLock = true;
        // Re-arms the one-time heading pick used after homing is abandoned.
        lf = true;
        // Runs last because it divides by speed and, for Terran and Protoss, reads the target's
        // position, so target must not be null for those types.
        InitData(this,nIndex);
    }

    static void InitData(MainPlaneBullet bullet, int nIndex)
    {
        // Zerg bullets fan out by nIndex. Values 1 to 3 form the left row with RowIndex 1 to 3 and
        // start angles 240, 210 and 180; values 4 to 6 form the right row with RowIndex 1 to 3 and
        // angles 120, 150 and 180. Under AngleToDir, 180 points straight down.
        if (bullet.bulletType == PlaneType.Zerg)
        {
            bullet.dir = Vector3.down;
            bullet.Index = nIndex;
            bullet.RowIndex = nIndex <= 3 ? nIndex : nIndex - 3;
            bullet.IsRight = nIndex <= 3 ? false : true;
            bullet.curValue = nIndex <= 3 ? 270 - 30 * bullet.RowIndex : 90 + 30 * bullet.RowIndex;
            // FlyTime scales inversely with speed, so the opening path always has the same length:
            // 0.5 × 800 / speed seconds at that speed covers 400 units, for example 0.5 s at 800
            // or 0.25 s at 1600. Protoss works the same way with 320 units and Terran with 80.
            bullet.FlyTime = 0.5f * (800f / bullet.speed);
            bullet.angelSpeed = 140f * (bullet.speed / 800f);
        }
        else if (bullet.bulletType == PlaneType.Protoss)
        {
            bullet.curValue = nIndex == 1 ? 0 : 0;
            // The flame child starts hidden and is switched on when the sideways slide ends.
            bullet.Penhuo = bullet.bulletObj.transform.Find("Particle System/Penhuo");
            if (bullet.Penhuo != null)
                bullet.Penhuo.gameObject.SetActive(false);
            // OffsetSpeed is applied once per frame, not per second. At speed 800 it is 5 units,
            // so the 60-unit slide takes about 12 frames.
            bullet.OffsetSpeed = 5f * (bullet.speed / 800f);
            bullet.FlyTime = 0.4f * (800f / bullet.speed);
            bullet.IsRight = nIndex == 1 ? false : true;
            bullet.dir = Vector3.up;
            // Slide destination: nIndex 1 moves 60 units left of the starting x, any other value
            // 60 units right.
            bullet.SlerpValue  = nIndex == 1 ? bullet.bulletObj.transform.localPosition.x - 60f : bullet.bulletObj.transform.localPosition.x + 60f;
            bullet.CurPositon = nIndex == 1 ? bullet.bulletObj.transform.localPosition.x : bullet.bulletObj.transform.localPosition.x;
            bullet.angelSpeed = GetAngelLimit(bullet,bullet.bulletType);
        }
        else if (bullet.bulletType == PlaneType.Terran)
        {
            bullet.curValue = 0f;
            bullet.dir = Vector3.up;
            bullet.FlyTime = 0.1f * (800f / bullet.speed);
            bullet.angelSpeed = GetAngelLimit(bullet, bullet.bulletType);
        }
        bullet.bulletObj.transform.localEulerAngles = new Vector3(0f, 0f, bullet.curValue);
        bullet.bulletObj.transform.localPosition = new Vector3(bullet.bulletObj.transform.localPosition.x, bullet.bulletObj.transform.localPosition.y, 0f);
    }

    /// <summary>
    /// Starts from a base rate proportional to speed and raises it when that rate could not finish
    /// the turn toward the target in the time left after the opening path; any other type keeps 30.
    /// </summary>
    static float GetAngelLimit(MainPlaneBullet bullet,PlaneType planeType)
    {
        float AngelLimit = 30f;
        if (planeType == PlaneType.Terran)
        {
            AngelLimit = 100f * (bullet.speed / 800f);
            // time is the number of seconds needed for the distance left after the straight run.
            // Example: speed 800, distance 400 and FlyTime 0.1 give (400 − 80) / 800 = 0.4 s, so
            // turnTime is 0.3 s. A 60° angle then needs 200°/s, which is above the base 100°/s, so
            // 200 is returned.
            float time = ((Vector2.Distance(bullet.target.PlaneObj.transform.localPosition, bullet.bulletObj.transform.localPosition) - bullet.FlyTime * bullet.speed) / bullet.speed);
            float angle = Vector3.Angle(bullet.dir, (bullet.target.PlaneObj.transform.localPosition - bullet.bulletObj.transform.localPosition).normalized);
            // With no time left the turn must finish within a frame.
            float turnTime = Mathf.Max(time - bullet.FlyTime, Time.deltaTime);
            if (turnTime * AngelLimit < angle)
            {
                AngelLimit = angle / turnTime;
            }
        }
        else if (planeType == PlaneType.Protoss)
        {
            AngelLimit = 120f * (bullet.speed / 800f);
            // Estimated seconds of the sideways slide: 60 units at OffsetSpeed per frame, times
            // this frame's delta, for example 12 frames at speed 800. The angle is measured from
            // the slide's end point, not from the current position.
            float passTime = 60f * Time.deltaTime / bullet.OffsetSpeed;
            float times = ((Vector2.Distance(bullet.target.PlaneObj.transform.localPosition, bullet.bulletObj.transform.localPosition) - (bullet.FlyTime - passTime) * bullet.speed) / bullet.speed);
            float angle = Vector3.Angle(bullet.dir, (bullet.target.PlaneObj.transform.localPosition - new Vector3(bullet.SlerpValue, bullet.bulletObj.transform.localPosition.y, bullet.bulletObj.transform.localPosition.z)).normalized);
            if ((times - (bullet.FlyTime - passTime)) * AngelLimit < angle)
            {
                AngelLimit = angle / (times - (bullet.FlyTime - passTime));
            }
        }
        return AngelLimit;
    }

    public override bool CanRecovery()
    {
        return bRecovery;
    }
    /// <summary>
    /// Moves curValue toward targetValue by one stepValue and clamps at the target. stepType is -1
    /// when the value decreased, 1 when it increased, 2 when the step was clamped onto the target,
    /// and 0 when it was already within 0.01 and nothing moved. Example: 362 toward 370 with a step
    /// of 6.4 gives 368.4 and 1; the next call clamps to 370 and gives 2.
    /// </summary>
    void StepValue(ref float curValue, float targetValue, float stepValue, out int stepType)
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
    /// Converts degrees to radians and returns (sin, cos), so 0° points up, 90° right, 180° down
    /// and 270° left. Each component is rounded to two decimals through a formatted string, for
    /// example sin 240° ≈ −0.866 becomes −0.87.
    /// </summary>
    public Vector2 AngleToDir(float mAngle)
    {
        var angle = 0.017453292f * mAngle;

        float x = System.Convert.ToSingle(Mathf.Sin(angle).ToString("f2"));
        float y = System.Convert.ToSingle(Mathf.Cos(angle).ToString("f2"));

        return new Vector2(x, y);
    }

    /// <summary>
    /// Unsigned angle between the two vectors, negated when vector3 lies right of self in x. With
    /// self as up, a rightward heading (1, 0) gives −90, which is the z rotation used for the
    /// sprite.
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

        // Homing abandoned: on the first such frame a heading is picked toward a point at half the
        // screen height. That point is 0 to 59 units right of center if the bullet is right of x =
        // 0, otherwise 1 to 60 units left. The bullet then flies straight until IsOutScreen
        // recycles it.
        if (isLock == false)
        {
            if (lf)
            {
                Vector2 screenSize = UtilTools.GetScreenSize();
                int offsetX = bulletObj.transform.localPosition.x > 0f ? random.Next(0, 60) : random.Next(-60, 0);
                Vector3 pos = new Vector3(offsetX, screenSize.y / 2, 0f);
                offset = (pos - bulletObj.transform.localPosition).normalized;
                bulletObj.transform.localEulerAngles = new Vector3(0f, 0f, BattleTool.GetAngleByVector3(Vector3.up,offset.normalized));
                lf = false;
            }
            bulletObj.transform.localPosition += offset * speed * Time.deltaTime;
            return;
        }
        // The opening path runs until it returns true; a type not listed here leaves IsComplete at
        // its previous value.
        switch (bulletType)
        {
            case PlaneType.Zerg:
                IsComplete = ZergFlyTrajectory();
                break;
            case PlaneType.Protoss:
                IsComplete = ProtossFlyTrajectory();
                break;
            case PlaneType.Terran:
                IsComplete = TerranFlyTrajectory();
                break;
        }
        if (IsComplete)
        {
            if (target != null && !target.Dead() && target.planeState !=  PlaneState.GoAway)
            {
                // planeTemp is a shared scratch transform: setting its world position and then
                // reading localPosition converts the target's position into planeTemp's parent
                // space.
                BattleManager.Instance.planeSys.planeTemp.position = target.PlaneObj.transform.position;
                // z is the bullet's own, so the offset and the turn stay in the 2D plane.
                Vector3 targetPos = new Vector3(BattleManager.Instance.planeSys.planeTemp.localPosition.x, BattleManager.Instance.planeSys.planeTemp.localPosition.y, bulletObj.transform.localPosition.z);
                offset = (targetPos - bulletObj.transform.localPosition).normalized;
                angle = Vector3.Angle(dir, offset);
                // A turn time under 0.001 s means the heading already points at the target, so the
                // bullet flies straight without re-aiming.
                _changeTime = angle / angelSpeed;

                if (_changeTime < 0.001)
                {
                    bulletObj.transform.localPosition += dir * speed * Time.deltaTime;
                }
                else
                {
                    // The bullet is below the target yet heading more than 90° away, so homing is
                    // dropped from the next frame; this frame still moves.
                    if (bulletObj.transform.localPosition.y < targetPos.y && angle > 90f)
                    {
                        isLock = false;
                    }
                    // Snaps straight onto the target when it sits directly behind, where the turn
                    // direction is undefined, or when one frame's travel would reach its edge. The
                    // aim uses world positions.
                    if (angle >= 180f || Vector2.Distance(bulletObj.transform.localPosition, targetPos) - target.GetRealRadius() < speed * Time.deltaTime)
                    {
                        offset = (target.PlaneObj.transform.position - bulletObj.transform.position).normalized;
                        bulletObj.transform.localEulerAngles = new Vector3(0f, 0f, BattleTool.GetAngleByVector3(Vector3.up, offset.normalized));
                        dir = offset.normalized;
                    }
                    else
                    {
                        // The Slerp fraction is this frame's allowed degrees over the remaining
                        // angle, so the heading turns angelSpeed × delta degrees: at 200°/s, a
                        // delta of 0.02 and 40° left, t = 0.1 turns 4°. Above 90° the heading is
                        // held and only the sprite rotation is refreshed.
                        if (angle <= 90f)
                            dir = Vector3.Slerp(dir, offset, angelSpeed * Time.deltaTime / angle).normalized;
                        bulletObj.transform.localEulerAngles = new Vector3(0f, 0f, GetAngleByDir(Vector3.up, dir));
                    }
                    bulletObj.transform.localPosition += dir * speed * Time.deltaTime;
                }

                // A hit counts when the center comes within the target's real radius. A Guard buff
                // above zero absorbs it with the shield effect and deals no damage.
                if (bHurt && Vector2.Distance(bulletObj.transform.localPosition, targetPos) < target.GetRealRadius())
                {
                    if (target.GetBuffValue(BuffType.Guard) > 0f)
                    {
                        BattleManager.Instance.boomEffectSys.PlayBoom(bulletObj.transform.localPosition, "BOSS_baohuzhaoshouji", target.scale);
                        bRecovery = true;
                        return;
                    }
                    target.BeAttack(hurt, firer.PlaneId, bCrit);
                    bRecovery = true;
                }
                else if (!bHurt && Vector2.Distance(bulletObj.transform.localPosition, targetPos) < target.planeSize.y / 2 + 50f)
                {
                    BattleManager.Instance.boomEffectSys.PlayBoom(bulletObj.transform.localPosition, "BOSS_baohuzhaoshouji", target.scale);
                    bRecovery = true;
                }
            }
            else
            {
                // Target lost, so a random monster is picked. Damage is re-rolled only while the
                // firer is alive, otherwise the old roll is kept; angelSpeed is not recomputed.
                target = BattleManager.Instance.monsterPlaneSys.RandomAPlane();
                if (target != null)
                {
                    //重新查找目标后，要更新各种getter
                    if (firer != null && !firer.Dead())
                        hurt = firer.GetHurt(target, bulletType, out bHurt, out bCrit);
                }
                else
                {
                    // No monster remains, so homing is dropped and the bullet drifts upward from
                    // the next frame.
                    isLock = false;
                    return;
                }
            }
        }
        return;
    }


    //虫子飞行轨迹
    bool ZergFlyTrajectory()
    {
        // FlyTime counts down from the start, so the first 0.07 s of straight travel is part of
        // it.
        FlyTime -= Time.deltaTime;
        if (FlyTime > 0)
        {
            passTime += Time.deltaTime;
            if (passTime < 0.07f)
            {
                bulletObj.transform.localPosition += dir * speed * Time.deltaTime;
                return false;
            }
            // Right-row angles sweep down toward −10 and left-row angles up toward 370, both
            // passing 0/360, which is straight up. The rate is in degrees per second: at speed 800
            // and RowIndex 1 it is 300 + 20 = 320°/s, so left-row bullet 1 turns from 240 past 270
            // (left) toward up.
            if (IsRight)
                StepValue(ref curValue, -10f, (300f * (speed / 800f) + RowIndex * 20) * Time.deltaTime,out stepType);
            else
                StepValue(ref curValue, 370f, (300f * (speed / 800f) + RowIndex * 20) * Time.deltaTime, out stepType);

            dir = AngleToDir(curValue);
            bulletObj.transform.localEulerAngles = new Vector3(0f, 0f, GetAngleByDir(Vector3.up, dir));
            bulletObj.transform.localPosition += dir * speed * Time.deltaTime;

            return false;
        }
        return true;
    }

    //TeraanFly飞行轨迹
    bool TerranFlyTrajectory()
    {
        // passTime starts at zero in Init and times the straight run; unlike the other paths,
        // FlyTime is not decremented here.
        passTime += Time.deltaTime;
        if (passTime < FlyTime)
        {
            bulletObj.transform.localPosition += dir * speed * Time.deltaTime;
            return false;
        }
        return true;
    }

    //太空船子弹的飞行轨迹
    bool ProtossFlyTrajectory()
    {
        // FlyTime counts seconds but the slide advances per frame, so at a lower frame rate the
        // slide uses more of the window before the upward run.
        FlyTime -= Time.deltaTime;
        if (FlyTime > 0f)
        {
            StepValue(ref CurPositon, SlerpValue, OffsetSpeed,out stepType);

            // Still sliding while StepValue moved without reaching the target; within 0.01 it
            // stops.
            if (stepType == -1 || stepType == 1)
            {
                bulletObj.transform.localPosition = new Vector3(CurPositon, bulletObj.transform.localPosition.y, bulletObj.transform.localPosition.z);
            }
            else
            {
                if (Penhuo != null)
                    Penhuo.gameObject.SetActive(true);

                dir = Vector3.up;
                bulletObj.transform.localPosition += dir * speed * Time.deltaTime;
            }
            return false;
        }
        return true;
    }
}
