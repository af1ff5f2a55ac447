/*
 * Front for the single current MainPlane and for the guard circle it defends. SetMainPlane
 * installs the plane, and most other methods forward to it: the attribute methods add into its
 * per-type addition arrays, the getters read its stats, and Update ticks it. The guard part keeps
 * its own hit points and two fractional bonuses, and it reports each change to Lua through
 * Battle:MainPlaneBeAttack. RaySphere intersects a ray with the guard circle whose centre
 * SetGuardData derives. Methods that use curMainPlane without a null check need SetMainPlane to
 * have run first.
 */
using UI.Controller;
using UnityEngine;
using Utils;

/// <summary>
/// 主角飞机
/// </summary>
[SLua.CustomLuaClass]
public class MainPlaneSys
{
    private MainPlane curMainPlane;                       //当前显示的主角
    /// <summary>
    /// Raw guard HP; GetCurrentHp and GetTotalHp scale it by the two bonus fields.
    /// </summary>
    private int CurGuardHp;
    private int TotalGuardHp;
    /// <summary>
    /// Fractional HP bonuses summed by GetAdditionHp, where 0.2 raises the shown HP by 20 percent;
    /// the flag passed to AdditionGuardHp picks which one grows.
    /// </summary>
    private float additionHp;
    private float additionBuffHp;
    
    public float guardRadius = 500;
    public Vector2 originPos;
    public Transform guard;
    /// <summary>
    /// Centre of the guard circle used by RaySphere, derived in SetGuardData.
    /// </summary>
    public Vector2 originLocalPos;

    public MainPlaneSys()
    {
        curMainPlane = null;
    }

    /// <summary>
    /// Solves |rayPos + t*d - centre| = r for the nearest t, with b = temp·d and c = |temp|² - r².
    /// For r 500, centre (0,0), rayPos (0,1000) and d (0,-1): b = -1000, c = 750000, discr =
    /// 250000, t = 1000 - 500 = 500, giving (0,500).
    /// </summary>
    public Vector2 RaySphere(Vector2 rayPos, Vector2 d)        //<------------球的半径为GuardRadius
    {
        //d为单位化的方向向量
        float r = guardRadius;//半径
        Vector2 m = Vector2.zero;
        m.y = 10001;

        Vector2 temp = rayPos - originLocalPos;
        float b = Vector2.Dot(temp, d);
        float c = Vector2.Dot(temp, temp) - r * r;

        // A start outside the circle (c > 0) pointing away from it (b > 0) cannot hit, so the (0,
        // 10001) vector is returned, as for the no-root case below.
        if (c > 0 && b > 0)
            return m;

        float discr = b * b - c;
        if (discr < 0)
            return m;

        float t = -b - Mathf.Sqrt(discr);
        // A start inside the circle gives a negative t, and clamping it makes the result rayPos
        // itself.
        if (t < 0) t = 0;

        return rayPos + t * d;
    }


    /// <summary>
    /// Hits are ignored once CurGuardHp is zero or less, but a single hit can take it below zero;
    /// every accepted hit notifies Lua.
    /// </summary>
    public void BeAttack(int hurt)
    {
        if (CurGuardHp <= 0)
        {
            return;
        }

        CurGuardHp -= hurt;

        UIManager.CallLuaFuncParam("Battle:MainPlaneBeAttack", "", 0);
    }

    /// <summary>
    /// Leaves additionHp, additionBuffHp and originLocalPos as they are; SetGuardData zeroes the
    /// first two and recomputes the last.
    /// </summary>
    public void ClearData()
    {
        if (curMainPlane != null && curMainPlane.PlaneObj != null)
        {
            GameObject.Destroy(curMainPlane.PlaneObj);
        }
        
        curMainPlane = null;
        CurGuardHp = 0;
        TotalGuardHp = 0;
        originPos = Vector3.zero;
        guardRadius = 500;
        guard = null;
    }

    public void SetGuardData(Transform guard, Vector2 originPos, float radius, int hp)
    {
        this.guard =  guard;
        this.originPos = originPos;
        this.guardRadius = radius;
        this.CurGuardHp = hp;
        this.TotalGuardHp = hp;
        this.additionHp = 0;
        this.additionBuffHp = 0;
        // The centre is the guard's local position moved down by the radius, so guardRadius must
        // be assigned before this line.
        this.originLocalPos = new Vector2(guard.localPosition.x, guard.localPosition.y - guardRadius);
    }

    public float GetAdditionHp()
    {
        return additionBuffHp + additionHp;
    }

    public void AdditionGuardHp(float additionValue,bool bBuff)
    {
        if (bBuff)
        {
            additionBuffHp += additionValue;
        }
        else
        {
            additionHp += additionValue;
        }
        UIManager.CallLuaFuncParam("Battle:MainPlaneBeAttack", "", 0);
    }

    public void SetMainPlane(MainPlane plane)
    {
        // An existing plane is only reported in the log, then replaced without being destroyed.
        if (curMainPlane != null)
        {
            Debug.LogError("查看为什么已经有一架主舰了");
        }
        curMainPlane = plane;
    }

    public void UpdatePlaneBaseData(int level,
        BigNumber baseAttack, BigNumber baseZergAttack, BigNumber baseProtossAttack, BigNumber baseTerranAttack,
        float baseCritPro, float baseZergCritPro, float baseProtossCritPro, float baseTerranCritPro,
        float baseCrit, float baseZergCrit, float baseProtossCrit, float baseTerranCrit,
        float baseBulletSpeed, float baseZergBulletSpeed, float baseProtossBulletSpeed, float baseTerranBulletSpeed,
        float basePenetrate, float baseZergPenetrate, float baseProtossPenetrate, float baseTerranPenetrate)
    {
        if (curMainPlane != null)
        {
            curMainPlane.UpdatePlaneBaseData(level,
                baseAttack, baseZergAttack, baseProtossAttack, baseTerranAttack,
                baseCritPro, baseZergCritPro, baseProtossCritPro, baseTerranCritPro,
                baseCrit, baseZergCrit, baseProtossCrit, baseTerranCrit,
                baseBulletSpeed, baseZergBulletSpeed, baseProtossBulletSpeed, baseTerranBulletSpeed,
                basePenetrate, baseZergPenetrate, baseProtossPenetrate, baseTerranPenetrate);
        }
    }

    public void SetPlaneState(PlaneState state)
    {
        // Needs a current plane; setting the same state again does nothing.
        if (curMainPlane.planeState == state)
        {
            return;
        }
        curMainPlane.planeState = state;
    }

    public void UpdateSubPlaneAddition(float addition)
    {
        curMainPlane.additionFromSubPlane = addition;
    }

    public Vector3 GetMainPlanePos()
    {
        return curMainPlane.PlaneObj.transform.position;
    }

    public void RenewHp()
    {
        CurGuardHp = TotalGuardHp;
    }

    public Vector2 GetGuardOriginPos()
    {
        return originPos;
    }

    public BigNumber GetBaseAttack(PlaneType type)
    {
        return curMainPlane.GetBaseAttack(type);
    }

    public int GetCurrentHp()
    {
        // Scales raw HP by 1 plus both bonuses and rounds half up: 33 HP with a 0.15 total bonus
        // gives 37.95, plus 0.5 is 38.45, floored to 38.
        return Mathf.FloorToInt((CurGuardHp * (1 + additionHp + additionBuffHp)) + 0.5f);
    }

    public int GetTotalHp()
    {
        // Uses the same scaling and rounding as GetCurrentHp, so the two stay comparable.
        return Mathf.FloorToInt((TotalGuardHp * (1 + additionHp + additionBuffHp)) + 0.5f);
    }

    public void Shuttle()
    {
        SetPlaneState(PlaneState.Shuttle);
    }

    public GameObject GetMianPlane()
    {
        if (curMainPlane != null)
        {
            return curMainPlane.PlaneObj;
        }
        return null;
    }

    public void UpdateBullet(PlaneType bulletType, string bulletName)
    {
        // Slots are offset by one, so the PlaneType whose value is 1 writes slot 0.
        curMainPlane.bulletNames[(int)bulletType - 1] = bulletName;
    }


    public void FireBullet()
    {
        if (curMainPlane != null)
        {
            curMainPlane.FireBullet();
        }
    }

    public float GetPatrolRadius()
    {
        if (curMainPlane != null)
        {
            return curMainPlane.patrolRadius;
        }
        return 0;
    }

    public Vector2 GetFirePos(PlaneType type, int location)
    {
        return curMainPlane.GetFirePos(type, location);
    }

    public BigNumber GetHurt(PlaneType bulletType)
    {
        if (curMainPlane != null)
        {
            return curMainPlane.GetHurt(bulletType);
        }
        // Without a plane the hurt is a BigNumber zero rather than null.
        return BigNumber.New("0");
    }

    /// <summary>
    /// type picks which per-PlaneType array receives addition; the index is the PlaneType value
    /// itself, unlike UpdateBullet, and a type outside 0 to 10 does nothing.
    /// </summary>
    public void AddMainPlaneAttribute(int type, PlaneType planeType, float addition)
    {
        if (curMainPlane != null)
        {
            switch (type)
            {
                case 0://克制攻击加成
                    curMainPlane.additionRestrain[(int)planeType] += addition;
                    break;
                case 1://攻击加成
                    curMainPlane.additionAtk[(int)planeType] += addition;
                    break;
                case 2://穿甲加成
                    curMainPlane.additionPenetrate[(int)planeType] += addition;
                    break;
                case 3://暴击率加成
                    curMainPlane.additionCritPro[(int)planeType] += addition;
                    break;
                case 4://暴击力加成   这个是指暴击倍率的加成
                    curMainPlane.additionCrit[(int)planeType] += addition;
                    break;
                case 5://子弹移动速度加成
                    curMainPlane.additionBulletSpeed[(int)planeType] += addition;
                    break;
                case 6://攻击速度加成
                    curMainPlane.additionAttackSpeed[(int)planeType] += addition;
                    break;
                case 7://子弹移动速度倍率
                    curMainPlane.additionBulletSpeedPro[(int)planeType] += addition;
                    break;
                case 8://攻击速度倍率
                    curMainPlane.additionAttackSpeedPro[(int)planeType] += addition;
                    break;
                case 9://对BOSS攻击加成
                    curMainPlane.additionBossAtk[(int)planeType] += addition;
                    break;
                case 10://对单次攻击加成
                    curMainPlane.additionLabAtk[(int)planeType] += addition;
                    break;
            }        
        }
    }

    /// <summary>
    /// Uses the same type codes and indexing as AddMainPlaneAttribute; cases 0 to 9 write the buff
    /// arrays, and case 10 writes additionLabAtk, the same array that method uses.
    /// </summary>
    public void AddMainPlaneBuffAttribute(int type, PlaneType planeType, float addition)
    {
        if (curMainPlane != null)
        {
            switch (type)
            {
                case 0://克制攻击加成
                    curMainPlane.additionBuffRestrain[(int)planeType] += addition;
                    break;
                case 1://攻击加成
                    curMainPlane.additionBuffAtk[(int)planeType] += addition;
                    break;
                case 2://穿甲加成
                    curMainPlane.additionBuffPenetrate[(int)planeType] += addition;
                    break;
                case 3://暴击率加成
                    curMainPlane.additionBuffCritPro[(int)planeType] += addition;
                    break;
                case 4://暴击力加成   这个是指暴击倍率的加成
                    curMainPlane.additionBuffCrit[(int)planeType] += addition;
                    break;
                case 5://子弹移动速度加成
                    curMainPlane.additionBuffBulletSpeed[(int)planeType] += addition;
                    break;
                case 6://攻击速度加成
                    curMainPlane.additionBuffAttackSpeed[(int)planeType] += addition;
                    break;
                case 7://子弹移动速度倍率
                    curMainPlane.additionBuffBulletSpeedPro[(int)planeType] += addition;
                    break;
                case 8://攻击速度倍率
                    curMainPlane.additionBuffAttackSpeedPro[(int)planeType] += addition;
                    break;
                case 9://对BOSS攻击加成
                    curMainPlane.additionBuffBossAtk[(int)planeType] += addition;
                    break;
                case 10://对单次攻击加成
                    curMainPlane.additionLabAtk[(int)planeType] += addition;
                    break;
            }
        }
    }

    public void ClearDataForShuttle()
    {
        if (curMainPlane != null)
        {
            // Zeroes slots 0 to 3 of each addition array, so those arrays need at least four
            // entries; the guard HP bonuses are not touched.
            for (int i = 0; i < 4; i++)
            {
                curMainPlane.additionLabAtk[i] = 0;
                curMainPlane.additionBossAtk[i] = 0;
                curMainPlane.additionRestrain[i] = 0;
                curMainPlane.additionAtk[i] = 0;
                curMainPlane.additionPenetrate[i] = 0;
                curMainPlane.additionCritPro[i] = 0;
                curMainPlane.additionCrit[i] = 0;
                curMainPlane.additionBulletSpeed[i] = 0;
                curMainPlane.additionAttackSpeed[i] = 0;
                curMainPlane.additionBulletSpeedPro[i] = 0;
                curMainPlane.additionAttackSpeedPro[i] = 0;
                curMainPlane.additionBuffBossAtk[i] = 0;
                curMainPlane.additionBuffRestrain[i] = 0;
                curMainPlane.additionBuffAtk[i] = 0;
                curMainPlane.additionBuffPenetrate[i] = 0;
                curMainPlane.additionBuffCritPro[i] = 0;
                curMainPlane.additionBuffCrit[i] = 0;
                curMainPlane.additionBuffBulletSpeed[i] = 0;
                curMainPlane.additionBuffAttackSpeed[i] = 0;
                curMainPlane.additionBuffBulletSpeedPro[i] = 0;
                curMainPlane.additionBuffAttackSpeedPro[i] = 0;
            }
        }
    }

    /// <summary>
    /// These stat getters need a current plane.
    /// </summary>
    public float GetPenetrate(PlaneType bulletType)
    {
        return curMainPlane.GetPenetrate(bulletType);
    }

    public float GetCritPro(PlaneType bulletType)
    {
        return curMainPlane.GetCritPro(bulletType);
    }

    public float GetCrit(PlaneType bulletType)
    {
        return curMainPlane.GetCrit(bulletType);
    }

    public float GetBulletSpeed(PlaneType bulletType)
    {
        return curMainPlane.GetBulletSpeed(bulletType);
    }

    public void Update(float dt)
    {
        // Does nothing until SetMainPlane has run.
        if (curMainPlane != null)
        {
            curMainPlane.onUpdate(dt);
        }
    }
}
