/*
 * A skill projectile waits delayMoveTime seconds, then moves in a straight line toward targetPos.
 * Within 10 units it stores skillId in the UI root's ComponentData Tag, calls the Lua function
 * named by nextStage on the battle controller, and flags itself for recovery. An empty nextStage
 * skips the call. Leaving the screen, even during the delay, recovers it without the call.
 */
using UnityEngine;
using UI.Controller;

[SLua.CustomLuaClass]
public class SkillStageBullet : Bullet
{
    Vector2 targetPos;     // 目标点
    string nextStage;      // 下一流程
    int skillId;           // 技能id
    float delayMoveTime;  // 延迟移动时间
    float costTime;   // 已经过的时间

    public static SkillStageBullet Create(string name, GameObject bulletObj)
    {
        return new SkillStageBullet
        {
            bulletName = name,
            bulletObj = bulletObj,
            bRecovery = false
        };
    }

    // 发射子弹的时候初始化
    public void Init(int skillId, float delayMoveTime, Vector2 firerPos, Vector2 targetPos, float speed, string nextStage)
    {

        this.speed = speed;
        this.targetPos = targetPos;
        this.nextStage = nextStage;
        this.skillId = skillId;
        this.delayMoveTime = delayMoveTime;
        costTime = 0f;

        bRecovery = false;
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
        costTime += dt;
        if (costTime >= delayMoveTime)
        {
            // The arrival threshold is 10 units, so the bullet can stop up to that far short of
            // targetPos.
            if (Vector2.Distance(bulletObj.transform.localPosition, targetPos) > 10)
            {
                bulletObj.transform.localPosition = Vector3.MoveTowards(bulletObj.transform.localPosition, targetPos, speed * dt);
            }
            else
            {
                if (!string.IsNullOrEmpty(nextStage))
                {
                    // Tag is set just before the call, carrying skillId alongside the empty string
                    // argument.
                    ComponentData cd = ComponentData.Get(UIManager.uiRoot);
                    cd.Tag = skillId;
                    UIManager.CallLuaFuncParam(nextStage, "", ControllerType.Battle);
                }
                bRecovery = true;
            }
        }
    }

}
