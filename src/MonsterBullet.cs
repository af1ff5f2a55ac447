/*
 * A monster's bullet travels in a straight line to a fixed point. There it plays a shield-hit
 * effect, damages the main plane and flags itself for recovery. If it leaves the screen first it
 * is recovered without dealing damage. SetScaleAction can make it grow or shrink each frame.
 */
using UnityEngine;
using Utils;


[SLua.CustomLuaClass]
public class MonsterBullet : Bullet
{
    int hurt;          // 伤害
    Vector2 targetPos;      // 目标点

    Vector3 tmpPos;
    Vector3 curScale = Vector3.one;

    public static MonsterBullet Create(string name,GameObject bulletObj)
    {
        return new MonsterBullet
        {
            bulletName = name,
            bulletObj = bulletObj,
            bRecovery = false
        };
    }

    // 怪兽发射子弹的时候初始化
    public void Init(int hurt,Vector2 firerPos,Vector2 targetPos,float speed)
    {

        this.hurt = hurt;
        this.speed = speed;
        this.targetPos = targetPos;

        bRecovery = false;
        // firerPos sets the world position, while onUpdate compares targetPos against
        // localPosition.
        bulletObj.transform.position = firerPos;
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
	
        if (IsOutScreen())
        {
            bRecovery = true;
            return;
        }
        tmpPos = bulletObj.transform.localPosition;
        tmpPos.z = 0f;
        // MoveTowards stops exactly on the target, so arrival registers on the frame after the
        // bullet reaches it, when the distance reads 0.
        if ( Vector2.Distance(targetPos, tmpPos)>0f) {
            bulletObj.transform.localPosition = Vector3.MoveTowards(tmpPos, targetPos, speed*dt);
        } else {
                //子弹到达目标点
                BattleManager.Instance.boomEffectSys.PlayBoom(bulletObj.transform.localPosition, "baohuzhaoshouji", 1f);
                BattleManager.Instance.mainPlaneSys.BeAttack(hurt);
                bRecovery = true;
        }

        // When scaleSpeed is near zero, scaling is skipped, so the start scale from SetScaleAction
        // is never written to the transform.
        if (scaleSpeed<0.00001f && scaleSpeed> -0.00001f)
        {
            return;
        }

        curScale.x += scaleSpeed * dt;
        curScale.y += scaleSpeed * dt;
        bulletObj.transform.localScale = curScale;
        
    }

    public void SetScaleAction(float fStartScale, float fScaleSpeed)
    {
        startScale = fStartScale;
        scaleSpeed = fScaleSpeed;

        curScale.x = fStartScale;
        curScale.y = fStartScale;
    }
}
