/*
 * Runs a Lua-exposed Plane subclass that, while fighting, counts down a firing interval, fires a
 * bullet at a random monster plane when the interval runs out, and moves between random patrol
 * points around its origin. Every stat getter adds the plane's own base value and addition
 * properties to shared bonus arrays on BattleManager's planeSys and subPlaneSys. In those arrays,
 * index 0 is read as a general entry and the int value of a PlaneType as a type-specific entry.
 * Both GetHurt overloads fold these sums into one float multiplier and store it as a long scaled
 * by 10000. They rebuild a cached BigNumber result only when that long or baseAttack changes.
 * Create fills the stats, the patrol state and both damage caches that onUpdate and GetHurt rely
 * on.
 */
using UnityEngine;
using System;
using SLua;

using Utils;
[CustomLuaClass]
public class SubPlane : Plane
{
    /// <summary>
    /// Damage base for both GetHurt overloads; each cache compares it with its own bigBase, so a
    /// new value here makes the next call rebuild.
    /// </summary>
    private BigNumber baseAttack;
    /// <summary>
    /// Seconds left until the next shot; onUpdate subtracts frame time from it, while
    /// ResetFireSpeed and GetFireSpeed overwrite it with a full interval.
    /// </summary>
    float fireCostTime;
    /// <summary>
    /// Base stats are written only by Create; the getters add bonuses on top of them and never
    /// change them.
    /// </summary>
    float baseBulletSpeed;
    float baseAttackSpeed;
    float basePenetrate;
    float baseCritPro;
    float baseCrit;

    /// <summary>
    /// There is one cache per GetHurt overload, so calls to one overload do not overwrite the
    /// multiplier and result stored by the other.
    /// </summary>
    public SubPlaneHurtData dataSubPlaneHurt1;
    public SubPlaneHurtData dataSubPlaneHurt2;

    /// <summary>
    /// Assigns planeType before calling ResetFireSpeed, because that call indexes the bonus arrays
    /// by planeType, and it requires BattleManager's planeSys and subPlaneSys to already hold those
    /// arrays.
    /// </summary>
    public static SubPlane Create(int id, PlaneType type, PlaneType restrain, BulletType bulleType, string bulletName,
                             BigNumber attack, float bulletSpeed, float attackSpeed, float penetrate,
                             float critPro, float crit, GameObject planeObj,
                             Transform firePos, Vector2 originPos, float patrolRadius, float patrolSpeed)
    {
        SubPlane plane = new SubPlane();
        plane.planeId = id;
        plane.planeType = type;
        plane.restrainType = restrain;
        plane.bulletName = bulletName;
        plane.bulletFlyType = bulleType;
        
        plane.baseAttack = BigNumber.Copy(attack);
        plane.baseBulletSpeed = bulletSpeed;
        plane.baseAttackSpeed = attackSpeed;
        plane.basePenetrate = penetrate;
        plane.baseCritPro = critPro;
        plane.baseCrit = crit;

        plane._obj = planeObj;
        plane.firePos = firePos;
        plane.originPos = originPos;
        plane.patrolRadius = patrolRadius;
        plane.patrolSpeed = patrolSpeed;
        // Starting as complete makes the first Fighting update choose a patrol point before any
        // movement happens.
        plane.bPatrolComplete = true;
        // Sets fireCostTime to a full interval, so the first shot comes one interval after the
        // plane starts fighting, not on its first frame.
        plane.ResetFireSpeed();

        // Both caches start with A at 0 and a zero bigBase, so the first GetHurt call whose scaled
        // multiplier or baseAttack differs from zero computes bigResult.
        plane.dataSubPlaneHurt1 = new SubPlaneHurtData();
        plane.dataSubPlaneHurt1.A = 0;
        plane.dataSubPlaneHurt1.bigBase = BigNumber.New("0");

        plane.dataSubPlaneHurt2 = new SubPlaneHurtData();
        plane.dataSubPlaneHurt2.A = 0;
        plane.dataSubPlaneHurt2.bigBase = BigNumber.New("0");

        return plane;
    }

    /// <summary>
    /// The setter stores the given BigNumber as is; GetHurt notices the change through Compare
    /// against the cached bigBase.
    /// </summary>
    public BigNumber BaseAttack
    {
        get {
            return baseAttack;
        }

        set {
            baseAttack = value;
        }
    }
    /// <summary>
    /// Per-plane bonuses set from outside this class; each getter adds them to the matching
    /// planeSys and subPlaneSys entries with equal weight.
    /// </summary>
    public float additionBossAtk
    {
        get; set;
    }

    public float additionRestrain
    {
        get; set;
    }

    public float additionAtk
    {
        get; set;
    }

    public float additionPenetrate
    {
        get; set;
    }

    public float additionCritPro
    {
        get; set;
    }

    public float additionCrit
    {
        get; set;
    }

    /// <summary>
    /// Flat bullet speed bonus; the matching Pro property is a fraction that GetBulletSpeed
    /// multiplies by baseBulletSpeed.
    /// </summary>
    public float additionBulletSpeed
    {
        get; set;
    }
    public float additionAttackSpeed
    {
        get; set;
    }

    public float additionBulletSpeedPro
    {
        get; set;
    }

    public float additionAttackSpeedPro
    {
        get; set;
    }

    /// <summary>
    /// Buff variants are kept apart from the plain bonuses but are simply added to them in every
    /// getter.
    /// </summary>
    public float additionBuffBossAtk
    {
        get; set;
    }

    public float additionBuffRestrain
    {
        get; set;
    }

    public float additionBuffAtk
    {
        get; set;
    }

    public float additionBuffPenetrate
    {
        get; set;
    }

    public float additionBuffCritPro
    {
        get; set;
    }

    public float additionBuffCrit
    {
        get; set;
    }

    public float additionBuffBulletSpeed
    {
        get; set;
    }
    public float additionBuffAttackSpeed
    {
        get; set;
    }

    public float additionBuffBulletSpeedPro
    {
        get; set;
    }

    public float additionBuffAttackSpeedPro
    {
        get; set;
    }

    /// <summary>
    /// Recomputes the firing interval from the base attack speed and every attack-speed bonus; it
    /// runs at creation and again after each shot.
    /// </summary>
    void ResetFireSpeed()
    {
        float pAddSpeed1 = BattleManager.getInstance().planeSys.additionAttackSpeed[0];
        float pAddSpeedPro1 = BattleManager.getInstance().planeSys.additionAttackSpeedPro[0];
        float pAddSpeed2 = 0;
        float pAddSpeedPro2 = 0;
        // When planeType is None, the type-specific entries stay 0 and only the general index-0
        // entries apply.
        if (planeType != PlaneType.None)
        {
            pAddSpeed2 = BattleManager.getInstance().planeSys.additionAttackSpeed[(int)planeType];
            pAddSpeedPro2 = BattleManager.getInstance().planeSys.additionAttackSpeedPro[(int)planeType];
        }

        float subAddSpeed1 = BattleManager.getInstance().subPlaneSys.additionAttackSpeed[0];
        float subAddSpeedPro1 = BattleManager.getInstance().subPlaneSys.additionAttackSpeedPro[0];
        float subAddSpeed2 = 0;
        float subAddSpeedPro2 = 0;
        if (planeType != PlaneType.None)
        {
            subAddSpeed2 = BattleManager.getInstance().subPlaneSys.additionAttackSpeed[(int)planeType];
            subAddSpeedPro2 = BattleManager.getInstance().subPlaneSys.additionAttackSpeedPro[(int)planeType];
        }

        float pAddBuffSpeed1 = BattleManager.getInstance().planeSys.additionBuffAttackSpeed[0];
        float pAddBuffSpeedPro1 = BattleManager.getInstance().planeSys.additionBuffAttackSpeedPro[0];
        float pAddBuffSpeed2 = 0;
        float pAddBuffSpeedPro2 = 0;
        if (planeType != PlaneType.None)
        {
            pAddBuffSpeed2 = BattleManager.getInstance().planeSys.additionBuffAttackSpeed[(int)planeType];
            pAddBuffSpeedPro2 = BattleManager.getInstance().planeSys.additionBuffAttackSpeedPro[(int)planeType];
        }

        float subAddBuffSpeed1 = BattleManager.getInstance().subPlaneSys.additionBuffAttackSpeed[0];
        float subAddBuffSpeedPro1 = BattleManager.getInstance().subPlaneSys.additionBuffAttackSpeedPro[0];
        float subAddBuffSpeed2 = 0;
        float subAddBuffSpeedPro2 = 0;
        if (planeType != PlaneType.None)
        {
            subAddBuffSpeed2 = BattleManager.getInstance().subPlaneSys.additionBuffAttackSpeed[(int)planeType];
            subAddBuffSpeedPro2 = BattleManager.getInstance().subPlaneSys.additionBuffAttackSpeedPro[(int)planeType];
        }

        float finalAdd = additionAttackSpeed + additionBuffAttackSpeed + pAddSpeed1 + pAddSpeed2 + subAddSpeed1 + subAddSpeed2 +
            pAddBuffSpeed1 + pAddBuffSpeed2 + subAddBuffSpeed1 + subAddBuffSpeed2;
        float finalProAdd = additionAttackSpeedPro + additionBuffAttackSpeedPro + pAddSpeedPro1 + pAddSpeedPro2 + subAddSpeedPro1 + subAddSpeedPro2 +
            pAddBuffSpeedPro1 + pAddBuffSpeedPro2 + subAddBuffSpeedPro1 + subAddBuffSpeedPro2;
        fireCostTime = baseAttackSpeed - finalAdd;
        // The stored interval is baseAttackSpeed divided by one plus the summed Pro fractions,
        // e.g. base 2.0 with Pro total 0.25 gives 2.0 / 1.25 = 1.6 seconds.
        fireCostTime = baseAttackSpeed / (1.0f + finalProAdd);
    }

    /// <summary>
    /// Picks a random monster plane, takes a bullet from bulletSys for this plane's bulletName,
    /// places it at firePos, starts it toward the target and restarts the countdown.
    /// </summary>
    void FireBullet()
    {
        Plane targetPlane = BattleManager.getInstance().monsterPlaneSys.RandomAPlane();
        // This early return and the next one skip ResetFireSpeed, so fireCostTime stays at or
        // below zero and onUpdate tries to fire again on every frame until a target and a bullet
        // are available.
        if (targetPlane == null)
        {
            return;
        }

        Bullet bullet = BattleManager.getInstance().bulletSys.GetAnBulletObject(bulletName);
        if (bullet == null)
        {
            return;
        }

        UtilTools.PlaySoundEffect("Sounds/battle/subplaneattack");
        
        // The bullet's world position is set first, so the muzzle effect reads the bullet's local
        // position only after the bullet has been moved to the fire point.
        bullet.bulletObj.transform.position = firePos.position;
        BattleManager.getInstance().boomEffectSys.PlayBoom(bullet.bulletObj.transform.localPosition, "liaojikaihuo",1.0f);

        float speed = GetBulletSpeed();

        BulletType bulletType = bulletFlyType;
        // Only Line and Follow bullets are initialised, registered with bulletSys and activated;
        // for any other BulletType the fetched bullet is left as it was.
        switch (bulletType)
        {
            case BulletType.Line:
                LineBullet lb = bullet as LineBullet;
                lb.Init(this, planeType, speed, targetPlane);
                BattleManager.getInstance().bulletSys.AddBullet(lb);
                lb.bulletObj.SetActive(true);
                break;
            case BulletType.Follow:
                FollowBullet fb = bullet as FollowBullet;
                fb.Init(this, planeType, speed, targetPlane);
                BattleManager.getInstance().bulletSys.AddBullet(fb);
                fb.bulletObj.SetActive(true);
                break;
            default:
                break;
        }

        // The countdown is reset to a full interval, so any time by which dt overshot zero is
        // dropped: with a 1.6 s interval and a frame that reaches -0.05, the next shot still waits
        // 1.6 s.
        ResetFireSpeed();
    }

    /// <summary>
    /// Shared by all instances; bignumber_0 is the value returned when a hit is blocked.
    /// </summary>
    static BigNumber bignumber_0 = BigNumber.New("0");
    static BigNumber bignumber_10000 = BigNumber.New("10000");
    static BigNumber bignumber_100000000 = BigNumber.New("100000000");
    /// <summary>
    /// Computes damage against one enemy, in this order: a guard roll that can block the hit, a
    /// crit roll, then a multiplier built from attack, lab, restrain and boss bonuses applied to
    /// baseAttack. isHurt reports whether the hit got through and isCrit whether the crit
    /// multiplier was applied. The result comes from dataSubPlaneHurt1 and is rebuilt only when the
    /// scaled multiplier or baseAttack changed since the last call.
    /// </summary>
    public override BigNumber GetHurt(Plane enemy, PlaneType bulletType, out bool isHurt, out bool isCrit)
    {
        SubPlaneHurtData dataSubPlaneHurt = dataSubPlaneHurt1;
        bool changeFinalAtk = false;
        isCrit = false;
        // The enemy's Guard buff is the chance to block, reduced by this plane's penetrate: guard
        // 0.5 and penetrate 0.2 give 0.3, so a roll of 0.25 is blocked and a roll of 0.4 hits. If
        // penetrate reaches guard, only a roll of exactly 0 can block.
        float guard = enemy.GetBuffValue(BuffType.Guard);
        if (guard > 0)
        {
            float penetrate = GetPenetrate();
            float finalGuard = guard - penetrate;
            // Each roll builds a new System.Random seeded from a fresh Guid's hash, giving a
            // uniform value in [0, 1).
            float random = (float)new System.Random(System.Guid.NewGuid().GetHashCode()).NextDouble();
            if (random <= finalGuard)
                isHurt = false;
            else
                isHurt = true;
        }
        else
        {
            isHurt = true;
        }

        if (isHurt)
        {
            float critPro = GetCritPro();
            // A crit happens when the roll is at or below GetCritPro, so a total of 1 or more
            // always crits.
            float criProRandom = (float)new System.Random(System.Guid.NewGuid().GetHashCode()).NextDouble();
            float finalCrit = 0.0f;

            if (criProRandom <= critPro)
            {
                finalCrit = GetCrit();
            }

            float pAddAtk1 = BattleManager.getInstance().planeSys.additionAtk[0];
            float pAddAtk2 = 0;
            // These attack bonuses are indexed by the bulletType argument, not by this plane's own
            // planeType.
            if (bulletType != PlaneType.None)
                pAddAtk2 = BattleManager.getInstance().planeSys.additionAtk[(int)bulletType];

            float subAddAtk1 = BattleManager.getInstance().subPlaneSys.additionAtk[0];
            float subAddAtk2 = 0;
            if (bulletType != PlaneType.None)
                subAddAtk2 = BattleManager.getInstance().subPlaneSys.additionAtk[(int)bulletType];

            float pAddBuffAtk1 = BattleManager.getInstance().planeSys.additionBuffAtk[0];
            float pAddBuffAtk2 = 0;
            if (bulletType != PlaneType.None)
                pAddBuffAtk2 = BattleManager.getInstance().planeSys.additionBuffAtk[(int)bulletType];

            float subAddBuffAtk1 = BattleManager.getInstance().subPlaneSys.additionBuffAtk[0];
            float subAddBuffAtk2 = 0;
            if (bulletType != PlaneType.None)
                subAddBuffAtk2 = BattleManager.getInstance().subPlaneSys.additionBuffAtk[(int)bulletType];

            // The lab bonus is read only from index 0 and applies as its own factor, not added
            // into multiAtk.
            float subAddLabAtk = BattleManager.getInstance().subPlaneSys.additionLabAtk[0];

            float multiAtk = 1 + (additionAtk + additionBuffAtk + pAddAtk1 + pAddAtk2 + subAddAtk1 + subAddAtk2 +
                pAddBuffAtk1 + pAddBuffAtk2 + subAddBuffAtk1 + subAddBuffAtk2);

            float multiLabAtk = 1 + subAddLabAtk;

            // isCrit follows finalCrit, not the roll, so a successful roll with a GetCrit total
            // near zero reports no crit.
            if (!LocalMathf.Approximately(finalCrit, 0.0f))
                isCrit = true;

            float enemyType = 0.0f;
            // The restrain bonus applies only when planeSys says bulletType restrains the enemy's
            // type; it is looked up by the enemy's type.
            if (BattleManager.getInstance().planeSys.IsRestrain(bulletType, enemy.planeType))
            {
                enemyType = GetRestrain(enemy.planeType);
            }
            float bossAtk = 0.0f;
            if (enemy.IsBoss())
            {
                bossAtk = GetAdditionBossHurt();
            }
            // Restrain and boss bonuses are added to each other inside one factor, and that factor
            // is multiplied with the attack and lab factors.
            float multiBossAtk = 1 + enemyType + bossAtk;
            float multiCrit = multiAtk * multiLabAtk * multiBossAtk;
            if (isCrit)
                multiCrit *= finalCrit;
          
            // Example: attack bonuses 0.3 give 1.3, lab 0.1 gives 1.1, restrain 0.2 gives 1.2; the
            // product is 1.716, and a crit of 1.5 makes 2.574, stored as the long 25740. Adding
            // 0.5 before the floor rounds to the nearest step of 0.0001.
            long atint = (long)(Mathf.FloorToInt(multiCrit * 10000.0f + 0.5f));
            // Comparing the rounded long instead of the float means tiny float drift in the
            // multiplier does not force a rebuild.
            if (dataSubPlaneHurt.A != atint || dataSubPlaneHurt.bigBase.Compare(baseAttack) != 0)
            {
                changeFinalAtk = true;
            }

            if (changeFinalAtk)
            {
                dataSubPlaneHurt.A = atint;
                dataSubPlaneHurt.bigBase = BigNumber.Copy(baseAttack);
                dataSubPlaneHurt.bigResult = BigNumber.Copy(dataSubPlaneHurt.bigBase);
                // The multiplier reaches BigNumber as the scaled long written as a string and
                // passed to Mut; bignumber_10000 is then passed to Des to pair with the ×10000
                // scaling.
                dataSubPlaneHurt.bigResult.Mut(dataSubPlaneHurt.A.ToString());
                dataSubPlaneHurt.bigResult.Des(bignumber_10000);
            }

            return dataSubPlaneHurt.bigResult;
        }

        // Returned when the guard roll blocks the hit; isCrit is false in that case.
        return bignumber_0;
    }

    /// <summary>
    /// Computes plain damage with no guard, crit, restrain or boss terms, using this plane's own
    /// planeType for the lookups and its own cache dataSubPlaneHurt2.
    /// </summary>
    public BigNumber GetHurt()
    {
        SubPlaneHurtData dataSubPlaneHurt = dataSubPlaneHurt2;
        bool changeFinalAtk = false;

        float pAddAtk1 = BattleManager.getInstance().planeSys.additionAtk[0];
        float pAddAtk2 = 0;
        if (planeType != PlaneType.None)
            pAddAtk2 = BattleManager.getInstance().planeSys.additionAtk[(int)planeType];

        float subAddAtk1 = BattleManager.getInstance().subPlaneSys.additionAtk[0];
        float subAddAtk2 = 0;
        if (planeType != PlaneType.None)
            subAddAtk2 = BattleManager.getInstance().subPlaneSys.additionAtk[(int)planeType];

        float pAddBuffAtk1 = BattleManager.getInstance().planeSys.additionBuffAtk[0];
        float pAddBuffAtk2 = 0;
        if (planeType != PlaneType.None)
            pAddBuffAtk2 = BattleManager.getInstance().planeSys.additionBuffAtk[(int)planeType];

        float subAddBuffAtk1 = BattleManager.getInstance().subPlaneSys.additionBuffAtk[0];
        float subAddBuffAtk2 = 0;
        if (planeType != PlaneType.None)
            subAddBuffAtk2 = BattleManager.getInstance().subPlaneSys.additionBuffAtk[(int)planeType];
        
        float subAddLabAtk = BattleManager.getInstance().subPlaneSys.additionLabAtk[0];

        float multiAtk = 1 + (additionAtk + additionBuffAtk + pAddAtk1 + pAddAtk2 + subAddAtk1 + subAddAtk2 +
           pAddBuffAtk1 + pAddBuffAtk2 + subAddBuffAtk1 + subAddBuffAtk2);

        float multiLabAtk = 1 + subAddLabAtk;

        // Example: attack bonuses 0.3 and lab 0.1 give 1.3 × 1.1 = 1.43, stored as 14300.
        long atint = (long)(Mathf.FloorToInt(multiAtk * multiLabAtk * 10000.0f + 0.5f));
        if (dataSubPlaneHurt.A != atint || dataSubPlaneHurt.bigBase.Compare(baseAttack) != 0)
        {
            changeFinalAtk = true;
        }

        if (changeFinalAtk)
        {
            dataSubPlaneHurt.A = atint;
            dataSubPlaneHurt.bigBase = BigNumber.Copy(baseAttack);
            dataSubPlaneHurt.bigResult = BigNumber.Copy(dataSubPlaneHurt.bigBase);
            dataSubPlaneHurt.bigResult.Mut(dataSubPlaneHurt.A.ToString());
            dataSubPlaneHurt.bigResult.Des(bignumber_10000);
        }

        return dataSubPlaneHurt.bigResult;
    }

    /// <summary>
    /// Sums base crit chance and all crit-chance bonuses; GetHurt compares the total with a uniform
    /// roll, so it acts as a probability.
    /// </summary>
    public float GetCritPro()
    {
        float pAddCritPro1 = BattleManager.getInstance().planeSys.additionCritPro[0];
        float pAddCritPro2 = 0;
        if (planeType != PlaneType.None)
            pAddCritPro2 = BattleManager.getInstance().planeSys.additionCritPro[(int)planeType];

        float subAddCritPro1 = BattleManager.getInstance().subPlaneSys.additionCritPro[0];
        float subAddCritPro2 = 0;
        if (planeType != PlaneType.None)
            subAddCritPro2 = BattleManager.getInstance().subPlaneSys.additionCritPro[(int)planeType];

        float pAddBuffCritPro1 = BattleManager.getInstance().planeSys.additionBuffCritPro[0];
        float pAddBuffCritPro2 = 0;
        if (planeType != PlaneType.None)
            pAddBuffCritPro2 = BattleManager.getInstance().planeSys.additionBuffCritPro[(int)planeType];

        float subAddBuffCritPro1 = BattleManager.getInstance().subPlaneSys.additionBuffCritPro[0];
        float subAddBuffCritPro2 = 0;
        if (planeType != PlaneType.None)
            subAddBuffCritPro2 = BattleManager.getInstance().subPlaneSys.additionBuffCritPro[(int)planeType];

        float finalCritPro = baseCritPro + additionCritPro + additionBuffCritPro + pAddCritPro1 + pAddCritPro2 + subAddCritPro1 + subAddCritPro2 +
                        pAddBuffCritPro1 + pAddBuffCritPro2 + subAddBuffCritPro1 + subAddBuffCritPro2;

        return finalCritPro;
    }

    /// <summary>
    /// Sums base penetrate and all penetrate bonuses; GetHurt subtracts the total from the enemy's
    /// Guard value.
    /// </summary>
    public float GetPenetrate()
    {
        float pAddPenetrate1 = BattleManager.getInstance().planeSys.additionPenetrate[0];
        float pAddPenetrate2 = 0;
        if (planeType != PlaneType.None)
            pAddPenetrate2 = BattleManager.getInstance().planeSys.additionPenetrate[(int)planeType];

        float subAddPenetrate1 = BattleManager.getInstance().subPlaneSys.additionPenetrate[0];
        float subAddPenetrate2 = 0;
        if (planeType != PlaneType.None)
            subAddPenetrate2 = BattleManager.getInstance().subPlaneSys.additionPenetrate[(int)planeType];

        float pAddBuffPenetrate1 = BattleManager.getInstance().planeSys.additionBuffPenetrate[0];
        float pAddBuffPenetrate2 = 0;
        if (planeType != PlaneType.None)
            pAddBuffPenetrate2 = BattleManager.getInstance().planeSys.additionBuffPenetrate[(int)planeType];

        float subAddBuffPenetrate1 = BattleManager.getInstance().subPlaneSys.additionBuffPenetrate[0];
        float subAddBuffPenetrate2 = 0;
        if (planeType != PlaneType.None)
            subAddBuffPenetrate2 = BattleManager.getInstance().subPlaneSys.additionBuffPenetrate[(int)planeType];

        float finalPenetrate =  basePenetrate + additionPenetrate + additionBuffPenetrate + pAddPenetrate1 + pAddPenetrate2 + subAddPenetrate1 + subAddPenetrate2 +
                        pAddBuffPenetrate1 + pAddBuffPenetrate2 + subAddBuffPenetrate1 + subAddBuffPenetrate2;

        return finalPenetrate;
    }

    /// <summary>
    /// Sums base crit and all crit bonuses; GetHurt multiplies the damage factor by this total on a
    /// crit, so 2.0 doubles the damage.
    /// </summary>
    public float GetCrit()
    {
        float pAddCrit1 = BattleManager.getInstance().planeSys.additionCrit[0];
        float pAddCrit2 = 0;
        if (planeType != PlaneType.None)
            pAddCrit2 = BattleManager.getInstance().planeSys.additionCrit[(int)planeType];

        float subAddCrit1 = BattleManager.getInstance().subPlaneSys.additionCrit[0];
        float subAddCrit2 = 0;
        if (planeType != PlaneType.None)
            subAddCrit2 = BattleManager.getInstance().subPlaneSys.additionCrit[(int)planeType];

        float pAddBuffCrit1 = BattleManager.getInstance().planeSys.additionBuffCrit[0];
        float pAddBuffCrit2 = 0;
        if (planeType != PlaneType.None)
            pAddBuffCrit2 = BattleManager.getInstance().planeSys.additionBuffCrit[(int)planeType];

        float subAddBuffCrit1 = BattleManager.getInstance().subPlaneSys.additionBuffCrit[0];
        float subAddBuffCrit2 = 0;
        if (planeType != PlaneType.None)
            subAddBuffCrit2 = BattleManager.getInstance().subPlaneSys.additionBuffCrit[(int)planeType];
        return baseCrit + additionCrit + additionBuffCrit + pAddCrit1 + pAddCrit2 + subAddCrit1 + subAddCrit2 +
                    pAddBuffCrit1 + pAddBuffCrit2 + subAddBuffCrit1 + subAddBuffCrit2;
    }

    /// <summary>
    /// Returns the same interval that ResetFireSpeed computes, and also stores it in fireCostTime,
    /// so each call restarts the firing countdown.
    /// </summary>
    public float GetFireSpeed()
    {
        float pAddSpeed1 = BattleManager.getInstance().planeSys.additionAttackSpeed[0];
        float pAddSpeedPro1 = BattleManager.getInstance().planeSys.additionAttackSpeedPro[0];
        float pAddSpeed2 = 0;
        float pAddSpeedPro2 = 0;
        if (planeType != PlaneType.None)
        {
            pAddSpeed2 = BattleManager.getInstance().planeSys.additionAttackSpeed[(int)planeType];
            pAddSpeedPro2 = BattleManager.getInstance().planeSys.additionAttackSpeedPro[(int)planeType];
        }

        float subAddSpeed1 = BattleManager.getInstance().subPlaneSys.additionAttackSpeed[0];
        float subAddSpeedPro1 = BattleManager.getInstance().subPlaneSys.additionAttackSpeedPro[0];
        float subAddSpeed2 = 0;
        float subAddSpeedPro2 = 0;
        if (planeType != PlaneType.None)
        {
            subAddSpeed2 = BattleManager.getInstance().subPlaneSys.additionAttackSpeed[(int)planeType];
            subAddSpeedPro2 = BattleManager.getInstance().subPlaneSys.additionAttackSpeedPro[(int)planeType];
        }

        float pAddBuffSpeed1 = BattleManager.getInstance().planeSys.additionBuffAttackSpeed[0];
        float pAddBuffSpeedPro1 = BattleManager.getInstance().planeSys.additionBuffAttackSpeedPro[0];
        float pAddBuffSpeed2 = 0;
        float pAddBuffSpeedPro2 = 0;
        if (planeType != PlaneType.None)
        {
            pAddBuffSpeed2 = BattleManager.getInstance().planeSys.additionBuffAttackSpeed[(int)planeType];
            pAddBuffSpeedPro2 = BattleManager.getInstance().planeSys.additionBuffAttackSpeedPro[(int)planeType];
        }

        float subAddBuffSpeed1 = BattleManager.getInstance().subPlaneSys.additionBuffAttackSpeed[0];
        float subAddBuffSpeedPro1 = BattleManager.getInstance().subPlaneSys.additionBuffAttackSpeedPro[0];
        float subAddBuffSpeed2 = 0;
        float subAddBuffSpeedPro2 = 0;
        if (planeType != PlaneType.None)
        {
            subAddBuffSpeed2 = BattleManager.getInstance().subPlaneSys.additionBuffAttackSpeed[(int)planeType];
            subAddBuffSpeedPro2 = BattleManager.getInstance().subPlaneSys.additionBuffAttackSpeedPro[(int)planeType];
        }

        float finalAdd = additionAttackSpeed + additionBuffAttackSpeed + pAddSpeed1 + pAddSpeed2 + subAddSpeed1 + subAddSpeed2 +
            pAddBuffSpeed1 + pAddBuffSpeed2 + subAddBuffSpeed1 + subAddBuffSpeed2;
        float finalProAdd = additionAttackSpeedPro + additionBuffAttackSpeedPro + pAddSpeedPro1 + pAddSpeedPro2 + subAddSpeedPro1 + subAddSpeedPro2 +
            pAddBuffSpeedPro1 + pAddBuffSpeedPro2 + subAddBuffSpeedPro1 + subAddBuffSpeedPro2;
        fireCostTime = baseAttackSpeed - finalAdd;
        fireCostTime = baseAttackSpeed / (1.0f + finalProAdd);
        return fireCostTime;
    }

    /* 
     * 克制加成
     */
    public float GetRestrain(PlaneType enemyType)
    {
        // The type-specific entries are looked up by the enemy's PlaneType passed in, while the
        // other getters use this plane's own type.
        float pAddRestrain1 = BattleManager.getInstance().planeSys.additionRestrain[0];
        float pAddRestrain2 = 0;
        if (enemyType != PlaneType.None)
            pAddRestrain2 = BattleManager.getInstance().planeSys.additionRestrain[(int)enemyType];

        float subAddRestrain1 = BattleManager.getInstance().subPlaneSys.additionRestrain[0];
        float subAddRestrain2 = 0;
        if (enemyType != PlaneType.None)
            subAddRestrain2 = BattleManager.getInstance().subPlaneSys.additionRestrain[(int)enemyType];

        float pAddBuffRestrain1 = BattleManager.getInstance().planeSys.additionBuffRestrain[0];
        float pAddBuffRestrain2 = 0;
        if (enemyType != PlaneType.None)
            pAddBuffRestrain2 = BattleManager.getInstance().planeSys.additionBuffRestrain[(int)enemyType];

        float subAddBuffRestrain1 = BattleManager.getInstance().subPlaneSys.additionBuffRestrain[0];
        float subAddBuffRestrain2 = 0;
        if (enemyType != PlaneType.None)
            subAddBuffRestrain2 = BattleManager.getInstance().subPlaneSys.additionBuffRestrain[(int)enemyType];

        float finalRestrain = additionRestrain + additionBuffRestrain + pAddRestrain1 + pAddRestrain2 + subAddRestrain1 + subAddRestrain2 +
            pAddBuffRestrain1 + pAddBuffRestrain2 + subAddBuffRestrain1 + subAddBuffRestrain2;

        return finalRestrain;
    }

    /// <summary>
    /// Sums all boss damage bonuses; GetHurt adds this total only when enemy.IsBoss() is true.
    /// </summary>
    public float GetAdditionBossHurt()
    {
        float pAddBossAtk1 = BattleManager.getInstance().planeSys.additionBossAtk[0];
        float pAddBossAtk2 = 0;
        if (planeType != PlaneType.None)
            pAddBossAtk2 = BattleManager.getInstance().planeSys.additionBossAtk[(int)planeType];

        float subAddBossAtk1 = BattleManager.getInstance().subPlaneSys.additionBossAtk[0];
        float subAddBossAtk2 = 0;
        if (planeType != PlaneType.None)
            subAddBossAtk2 = BattleManager.getInstance().subPlaneSys.additionBossAtk[(int)planeType];

        float pAddBuffBossAtk1 = BattleManager.getInstance().planeSys.additionBuffBossAtk[0];
        float pAddBuffBossAtk2 = 0;
        if (planeType != PlaneType.None)
            pAddBuffBossAtk2 = BattleManager.getInstance().planeSys.additionBuffBossAtk[(int)planeType];

        float subAddBuffBossAtk1 = BattleManager.getInstance().subPlaneSys.additionBuffBossAtk[0];
        float subAddBuffBossAtk2 = 0;
        if (planeType != PlaneType.None)
            subAddBuffBossAtk2 = BattleManager.getInstance().subPlaneSys.additionBuffBossAtk[(int)planeType];

        float bossAtk = additionBossAtk + additionBuffBossAtk + pAddBossAtk1 + pAddBossAtk2 + subAddBossAtk1 + subAddBossAtk2 +
               pAddBuffBossAtk1 + pAddBuffBossAtk2 + subAddBuffBossAtk1 + subAddBuffBossAtk2;
        return bossAtk;
    }

    public float GetBulletSpeed()
    {
        float pAddBulletSpeed1 = BattleManager.getInstance().planeSys.additionBulletSpeed[0];
        float pAddBulletSpeedPro1 = BattleManager.getInstance().planeSys.additionBulletSpeedPro[0];
        float pAddBulletSpeed2 = 0;
        float pAddBulletSpeedPro2 = 0;
        if (planeType != PlaneType.None)
        {
            pAddBulletSpeed2 = BattleManager.getInstance().planeSys.additionBulletSpeed[(int)planeType];
            pAddBulletSpeedPro2 = BattleManager.getInstance().planeSys.additionBulletSpeedPro[(int)planeType];
        }

        float subAddBulletSpeed1 = BattleManager.getInstance().subPlaneSys.additionBulletSpeed[0];
        float subAddBulletSpeedPro1 = BattleManager.getInstance().subPlaneSys.additionBulletSpeedPro[0];
        float subAddBulletSpeed2 = 0;
        float subAddBulletSpeedPro2 = 0;
        if (planeType != PlaneType.None)
        {
            subAddBulletSpeed2 = BattleManager.getInstance().subPlaneSys.additionBulletSpeed[(int)planeType];
            subAddBulletSpeedPro2 = BattleManager.getInstance().subPlaneSys.additionBulletSpeedPro[(int)planeType];
        }

        float pAddBuffBulletSpeed1 = BattleManager.getInstance().planeSys.additionBuffBulletSpeed[0];
        float pAddBuffBulletSpeedPro1 = BattleManager.getInstance().planeSys.additionBuffBulletSpeedPro[0];
        float pAddBuffBulletSpeed2 = 0;
        float pAddBuffBulletSpeedPro2 = 0;
        if (planeType != PlaneType.None)
        {
            pAddBuffBulletSpeed2 = BattleManager.getInstance().planeSys.additionBuffBulletSpeed[(int)planeType];
            pAddBuffBulletSpeedPro2 = BattleManager.getInstance().planeSys.additionBuffBulletSpeedPro[(int)planeType];
        }

        float subAddBuffBulletSpeed1 = BattleManager.getInstance().subPlaneSys.additionBuffBulletSpeed[0];
        float subAddBuffBulletSpeedPro1 = BattleManager.getInstance().subPlaneSys.additionBuffBulletSpeedPro[0];
        float subAddBuffBulletSpeed2 = 0;
        float subAddBuffBulletSpeedPro2 = 0;
        if (planeType != PlaneType.None)
        {
            subAddBuffBulletSpeed2 = BattleManager.getInstance().subPlaneSys.additionBuffBulletSpeed[(int)planeType];
            subAddBuffBulletSpeedPro2 = BattleManager.getInstance().subPlaneSys.additionBuffBulletSpeedPro[(int)planeType];
        }

        // Flat bonuses are added to the base, and the Pro fractions scale only baseBulletSpeed.
        // For example, base 10 with flat bonuses of 2 and Pro total 0.5 gives 10 + 2 + 10 × 0.5 =
        // 17.
        float finalBulletSpeed = baseBulletSpeed + additionBulletSpeed + additionBuffBulletSpeed +
                                 pAddBulletSpeed1 + pAddBulletSpeed2 + subAddBulletSpeed1 + subAddBulletSpeed2 +
                                 pAddBuffBulletSpeed1 + pAddBuffBulletSpeed2 + subAddBuffBulletSpeed1 + subAddBuffBulletSpeed2 +
                                (baseBulletSpeed * (additionBulletSpeedPro + additionBuffBulletSpeedPro + pAddBulletSpeedPro1 + pAddBulletSpeedPro2 + subAddBulletSpeedPro1 + subAddBulletSpeedPro2 + 
                                pAddBuffBulletSpeedPro1 + pAddBuffBulletSpeedPro2 + subAddBuffBulletSpeedPro1 + subAddBuffBulletSpeedPro2));

        return finalBulletSpeed;
    }


    /// <summary>
    /// Does nothing unless planeState is Fighting. Each frame it first advances the firing
    /// countdown and then handles patrol movement.
    /// </summary>
    public override void onUpdate(float dt)
    {
        if (planeState != PlaneState.Fighting)
        {
            return;
        }

        // Firing is checked before the patrol branch, so a frame spent choosing a new patrol point
        // can still fire.
        fireCostTime -= dt;
        if (fireCostTime <= 0.0f)
        {
            FireBullet();
        }

        if (bPatrolComplete == true)
        {
            // PatrolPoint's offset is added to originPos, so every target is measured from the
            // fixed origin, not from the current position.
            Vector2 point = PatrolPoint();
            curPatrolPoint = originPos + point;
            bPatrolComplete = false;
            return;
        }
            
        // Moves at most patrolSpeed × dt per frame; the Vector2 target becomes a Vector3 with z =
        // 0.
        _obj.transform.localPosition = Vector3.MoveTowards(_obj.transform.localPosition, curPatrolPoint, patrolSpeed * dt);
        // Arrival counts when the plane is within 1 unit in x and y; the next frame then picks a
        // new point and does not move.
        if (Vector2.Distance(_obj.transform.localPosition, curPatrolPoint) < 1.0f)
        {
            bPatrolComplete = true;
        }
    }
}
