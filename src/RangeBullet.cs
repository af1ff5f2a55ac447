/*
 * An area attack. Once delayTime seconds have passed since Init, it damages every monster inside
 * bulletRect, then strikes again every everyHurtTime seconds. When durationTime, also counted from
 * Init, is reached, it flags itself for recovery. Targets come from
 * monsterPlaneSys.GetPlaneInRect, with allEnemy passed through.
 */
using UnityEngine;
using System.Collections.Generic;

[SLua.CustomLuaClass]
public class RangeBullet : Bullet
{

    BigNumber hurt;

    Vector2 range;

    Rect bulletRect;

    float durationTime;
    float delayTime;

    int hurtTimes;
    float everyHurtTime;

    float curTime;
    float curDurationTime;

    bool bFirstFire;
    bool allEnemy;
    public static RangeBullet Create(string name, GameObject bulletObj)
    {
        return new RangeBullet
        {
            bulletName = name,
            bulletObj = bulletObj,
            curTime = 0f,
            curDurationTime = 0f,
            bFirstFire = false,
            bRecovery = false
        };
    }

    //初始化
    public void Init(BigNumber hurt, bool allEnemy, Vector2 range, Vector2 originPos, float delayTime, float durationTime, int hurtTimes)
    {
        this.hurt = hurt;

        this.range = range;

        this.delayTime = delayTime;
        this.durationTime = durationTime;

        this.hurtTimes = hurtTimes;

        // Spacing between strikes after the first: delay 1, duration 3 and hurtTimes 5 give 2 / 4
        // = 0.5 s. With hurtTimes 1 the float division by zero gives infinity when duration
        // exceeds delay, so only the first strike happens.
        everyHurtTime = (durationTime - delayTime) / (hurtTimes - 1);

        curTime = 0f;
        curDurationTime = 0f;

        // The rectangle is centered on originPos.x and extends range.y from originPos.y.
        bulletRect = new Rect(originPos.x - range.x / 2, originPos.y, range.x, range.y);
        bFirstFire = false;
        this.allEnemy = allEnemy;
        bRecovery = false;
    }

    public override bool CanRecovery()
    {
        return bRecovery;
    }

    public override void onUpdate(float dt)
    {
        if (bRecovery)
        {
            return;
        }

        curTime += dt;
        if (curTime >= delayTime)
        {
            if (!bFirstFire)
            {
                Attack();
                bFirstFire = true;
            }
            // The interval timer restarts at 0 instead of carrying the leftover time, so strikes
            // land slightly after exact multiples of the interval. The frame that passes
            // durationTime still strikes if an interval is due.
            curDurationTime += dt;
            if (curDurationTime >= everyHurtTime)
            {
                Attack();
                curDurationTime = 0f;
            }
            if (curTime >= durationTime)
            {
                bRecovery = true;
            }
        }
    }

    private void Attack()
    {
        List<Plane> planeList = BattleManager.Instance.monsterPlaneSys.GetPlaneInRect(bulletRect, allEnemy);
        for (int i = 0; i < planeList.Count; i++)
        {
            Plane plane = planeList[i];
            if (plane != null && !plane.Dead())
            {
                // Damage is dealt with firer id 0 and the crit flag set.
                plane.BeAttack(hurt, 0, true);
            }
        }
    }

}
