/*
 * Runs a combat plane that fires volleys of pooled bullets at a random monster whenever its
 * cooldown has run out, and works out how much damage each hit deals. Create fills every stat
 * array and the static hurt caches once. UpdatePlaneBaseData later rewrites only the base values.
 * onUpdate counts the cooldown down and moves the plane around originPos, but only while the plane
 * state is Fighting. FireBullet picks a bullet kind with GetBulletType, places each bullet with
 * GetFirePos, gives it the speed from GetBulletSpeed and then restarts the cooldown through
 * ResetFireSpeed. GetHurt adds this plane's bonus arrays to the matching arrays on the battle
 * manager's planeSys, turns the totals into fixed-point keys scaled by 10000, and reuses a cached
 * BigNumber result until any key changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marks the class for SLua's Lua binding generation, so its public members can be reached from Lua
/// scripts as well as from C#.
/// </summary>
[SLua.CustomLuaClass]
public class MainPlane: Plane
{
	private int level;

	/// <summary>
	/// Builds a plane from flat arguments, and their order must match the slot writes below because
	/// nothing checks it. Bullet names, counts and probabilities go into three-slot arrays that
	/// FireBullet and GetBulletType read at (int)type - 1. Stats go into four-slot arrays indexed
	/// by (int)PlaneType. Most getters add the Normal slot to the bullet type's own slot when they
	/// read these arrays.
	/// </summary>
	public static MainPlane Create(int level, BulletType bulletType, string zergBulletName, string protossBulletName, string terranBulletName, int zergBulletCount, int protossBulletCount,
                                   int terranBulletCount, float zergBulletPro, float protossBulletPro, float terranBulletPro, BigNumber baskAttack,
                                   BigNumber baskZergAttack, BigNumber baskProtossAttack, BigNumber baskTerranAttack, float baseCritPro, float baseZergCritPro, float baseProtossCritPro, float baseTerranCritPro,
                                   float baseCrit, float baseZergCrit, float baseProtossCrit, float baseTerranCrit, 
		                           float baseBulletSpeed, float baseZergBulletSpeed, float baseProtossBulletSpeed, float baseTerranBulletSpeed,
                                   float basePenetrate, float baseZergPenetrate, float baseProtossPenetrate, float baseTerranPenetrate, float baseAttackSpeed, GameObject planeObject, Transform zergFirePos, Transform protossFirePos_1, Transform protossFirePos_2, Transform terranFirePos, Vector2 originPos, float patrolRadius, float patrolSpeed)
    {
		MainPlane plane = new MainPlane();
		plane.level = level;
		plane.bulletFlyType = bulletType;
		// The slot order Zerg, Protoss, Terran matches the order of the fire-position rows below
		// and the (int)bulletType - 1 lookups in FireBullet.
		plane.bulletNames = new string[3];
		plane.bulletNames[0] = zergBulletName; plane.bulletNames[1] = protossBulletName; plane.bulletNames[2] = terranBulletName;
		plane.bulletCount = new int[3];
		plane.bulletCount[0] = zergBulletCount; plane.bulletCount[1] = protossBulletCount; plane.bulletCount[2] = terranBulletCount;
		plane.bulletPro = new float[3];
		plane.bulletPro[0] = zergBulletPro; plane.bulletPro[1] = protossBulletPro; plane.bulletPro[2] = terranBulletPro;
		// Base stats for each kind. GetHurt and the stat getters read the bullet type's slot
		// directly and add no Normal base to it, so each Normal base slot only counts when Normal
		// itself is passed in as the type.
		plane.baseAttack = new BigNumber[4];
		plane.baseAttack[(int)PlaneType.Normal] = baskAttack;
		plane.baseAttack[(int)PlaneType.Zerg] = baskZergAttack;
		plane.baseAttack[(int)PlaneType.Protoss] = baskProtossAttack;
		plane.baseAttack[(int)PlaneType.Terran] = baskTerranAttack;
		plane.baseCritPro = new float[4];
		plane.baseCritPro[(int)PlaneType.Normal] = baseCritPro;
		plane.baseCritPro[(int)PlaneType.Zerg] = baseZergCritPro;
		plane.baseCritPro[(int)PlaneType.Protoss] = baseProtossCritPro;
		plane.baseCritPro[(int)PlaneType.Terran] = baseTerranCritPro;
		plane.baseCrit = new float[4];
		plane.baseCrit[(int)PlaneType.Normal] = baseCrit;
		plane.baseCrit[(int)PlaneType.Zerg] = baseZergCrit;
		plane.baseCrit[(int)PlaneType.Protoss] = baseProtossCrit;
		plane.baseCrit[(int)PlaneType.Terran] = baseTerranCrit;
		plane.baseBulletSpeed = new float[4];
		plane.baseBulletSpeed[(int)PlaneType.Normal] = baseBulletSpeed;
		plane.baseBulletSpeed[(int)PlaneType.Zerg] = baseZergBulletSpeed;
		plane.baseBulletSpeed[(int)PlaneType.Protoss] = baseProtossBulletSpeed;
		plane.baseBulletSpeed[(int)PlaneType.Terran] = baseTerranBulletSpeed;
		plane.basePenetrate = new float[4];
		plane.basePenetrate[(int)PlaneType.Normal] = basePenetrate;
		plane.basePenetrate[(int)PlaneType.Zerg] = baseZergPenetrate;
		plane.basePenetrate[(int)PlaneType.Protoss] = baseProtossPenetrate;
		plane.basePenetrate[(int)PlaneType.Terran] = baseTerranPenetrate;

		// Every bonus array starts at zero, so until other code writes to them each derived stat
		// equals its base value. The getters read these arrays fresh on every call, so a change
		// through the public setters takes effect on the next shot or hit.
		plane.additionLabAtk = new float[4];
		plane.additionLabAtk[(int)PlaneType.Normal] = 0f;
		plane.additionLabAtk[(int)PlaneType.Zerg] = 0f;
		plane.additionLabAtk[(int)PlaneType.Protoss] = 0f;
		plane.additionLabAtk[(int)PlaneType.Terran] = 0f;
		plane.additionBossAtk = new float[4];
		plane.additionBossAtk[(int)PlaneType.Normal] = 0f;
		plane.additionBossAtk[(int)PlaneType.Zerg] = 0f;
		plane.additionBossAtk[(int)PlaneType.Protoss] = 0f;
		plane.additionBossAtk[(int)PlaneType.Terran] = 0f;
		plane.additionRestrain = new float[4];
		plane.additionRestrain[(int)PlaneType.Normal] = 0f;
		plane.additionRestrain[(int)PlaneType.Zerg] = 0f;
		plane.additionRestrain[(int)PlaneType.Protoss] = 0f;
		plane.additionRestrain[(int)PlaneType.Terran] = 0f;
		plane.additionAtk = new float[4];
		plane.additionAtk[(int)PlaneType.Normal] = 0f;
		plane.additionAtk[(int)PlaneType.Zerg] = 0f;
		plane.additionAtk[(int)PlaneType.Protoss] = 0f;
		plane.additionAtk[(int)PlaneType.Terran] = 0f;
		plane.additionPenetrate = new float[4];
		plane.additionPenetrate[(int)PlaneType.Normal] = 0f;
		plane.additionPenetrate[(int)PlaneType.Zerg] = 0f;
		plane.additionPenetrate[(int)PlaneType.Protoss] = 0f;
		plane.additionPenetrate[(int)PlaneType.Terran] = 0f;
		plane.additionCritPro = new float[4];
		plane.additionCritPro[(int)PlaneType.Normal] = 0f;
		plane.additionCritPro[(int)PlaneType.Zerg] = 0f;
		plane.additionCritPro[(int)PlaneType.Protoss] = 0f;
		plane.additionCritPro[(int)PlaneType.Terran] = 0f;
		plane.additionCrit = new float[4];
		plane.additionCrit[(int)PlaneType.Normal] = 0f;
		plane.additionCrit[(int)PlaneType.Zerg] = 0f;
		plane.additionCrit[(int)PlaneType.Protoss] = 0f;
		plane.additionCrit[(int)PlaneType.Terran] = 0f;
		plane.additionBulletSpeed = new float[4];
		plane.additionBulletSpeed[(int)PlaneType.Normal] = 0f;
		plane.additionBulletSpeed[(int)PlaneType.Zerg] = 0f;
		plane.additionBulletSpeed[(int)PlaneType.Protoss] = 0f;
		plane.additionBulletSpeed[(int)PlaneType.Terran] = 0f;
		plane.additionAttackSpeed = new float[4];
		plane.additionAttackSpeed[(int)PlaneType.Normal] = 0f;
		plane.additionAttackSpeed[(int)PlaneType.Zerg] = 0f;
		plane.additionAttackSpeed[(int)PlaneType.Protoss] = 0f;
		plane.additionAttackSpeed[(int)PlaneType.Terran] = 0f;
		plane.additionBulletSpeedPro = new float[4];
		plane.additionBulletSpeedPro[(int)PlaneType.Normal] = 0f;
		plane.additionBulletSpeedPro[(int)PlaneType.Zerg] = 0f;
		plane.additionBulletSpeedPro[(int)PlaneType.Protoss] = 0f;
		plane.additionBulletSpeedPro[(int)PlaneType.Terran] = 0f;
		plane.additionAttackSpeedPro = new float[4];
		plane.additionAttackSpeedPro[(int)PlaneType.Normal] = 0f;
		plane.additionAttackSpeedPro[(int)PlaneType.Zerg] = 0f;
		plane.additionAttackSpeedPro[(int)PlaneType.Protoss] = 0f;
		plane.additionAttackSpeedPro[(int)PlaneType.Terran] = 0f;

		// Buff bonuses are kept apart from the passive ones above, but each getter adds both sets
		// together. Splitting a bonus between the two therefore gives the same total.
		plane.additionBuffBossAtk = new float[4];
		plane.additionBuffBossAtk[(int)PlaneType.Normal] = 0f;
		plane.additionBuffBossAtk[(int)PlaneType.Zerg] = 0f;
		plane.additionBuffBossAtk[(int)PlaneType.Protoss] = 0f;
		plane.additionBuffBossAtk[(int)PlaneType.Terran] = 0f;
		plane.additionBuffRestrain = new float[4];
		plane.additionBuffRestrain[(int)PlaneType.Normal] = 0f;
		plane.additionBuffRestrain[(int)PlaneType.Zerg] = 0f;
		plane.additionBuffRestrain[(int)PlaneType.Protoss] = 0f;
		plane.additionBuffRestrain[(int)PlaneType.Terran] = 0f;
		plane.additionBuffAtk = new float[4];
		plane.additionBuffAtk[(int)PlaneType.Normal] = 0f;
		plane.additionBuffAtk[(int)PlaneType.Zerg] = 0f;
		plane.additionBuffAtk[(int)PlaneType.Protoss] = 0f;
		plane.additionBuffAtk[(int)PlaneType.Terran] = 0f;
		plane.additionBuffPenetrate = new float[4];
		plane.additionBuffPenetrate[(int)PlaneType.Normal] = 0f;
		plane.additionBuffPenetrate[(int)PlaneType.Zerg] = 0f;
		plane.additionBuffPenetrate[(int)PlaneType.Protoss] = 0f;
		plane.additionBuffPenetrate[(int)PlaneType.Terran] = 0f;
		plane.additionBuffCritPro = new float[4];
		plane.additionBuffCritPro[(int)PlaneType.Normal] = 0f;
		plane.additionBuffCritPro[(int)PlaneType.Zerg] = 0f;
		plane.additionBuffCritPro[(int)PlaneType.Protoss] = 0f;
		plane.additionBuffCritPro[(int)PlaneType.Terran] = 0f;
		plane.additionBuffCrit = new float[4];
		plane.additionBuffCrit[(int)PlaneType.Normal] = 0f;
		plane.additionBuffCrit[(int)PlaneType.Zerg] = 0f;
		plane.additionBuffCrit[(int)PlaneType.Protoss] = 0f;
		plane.additionBuffCrit[(int)PlaneType.Terran] = 0f;
		plane.additionBuffBulletSpeed = new float[4];
		plane.additionBuffBulletSpeed[(int)PlaneType.Normal] = 0f;
		plane.additionBuffBulletSpeed[(int)PlaneType.Zerg] = 0f;
		plane.additionBuffBulletSpeed[(int)PlaneType.Protoss] = 0f;
		plane.additionBuffBulletSpeed[(int)PlaneType.Terran] = 0f;
		plane.additionBuffAttackSpeed = new float[4];
		plane.additionBuffAttackSpeed[(int)PlaneType.Normal] = 0f;
		plane.additionBuffAttackSpeed[(int)PlaneType.Zerg] = 0f;
		plane.additionBuffAttackSpeed[(int)PlaneType.Protoss] = 0f;
		plane.additionBuffAttackSpeed[(int)PlaneType.Terran] = 0f;
		plane.additionBuffBulletSpeedPro = new float[4];
		plane.additionBuffBulletSpeedPro[(int)PlaneType.Normal] = 0f;
		plane.additionBuffBulletSpeedPro[(int)PlaneType.Zerg] = 0f;
		plane.additionBuffBulletSpeedPro[(int)PlaneType.Protoss] = 0f;
		plane.additionBuffBulletSpeedPro[(int)PlaneType.Terran] = 0f;
		plane.additionBuffAttackSpeedPro = new float[4];
		plane.additionBuffAttackSpeedPro[(int)PlaneType.Normal] = 0f;
		plane.additionBuffAttackSpeedPro[(int)PlaneType.Zerg] = 0f;
		plane.additionBuffAttackSpeedPro[(int)PlaneType.Protoss] = 0f;
		plane.additionBuffAttackSpeedPro[(int)PlaneType.Terran] = 0f;
		
		// The cooldown between volleys before any bonus, in the same units as the dt passed to
		// onUpdate. ResetFireSpeed subtracts flat bonuses and percentage shares of this value from
		// it.
		plane.baseAttackSpeed = baseAttackSpeed;
		plane._obj = planeObject;
		// One row per bullet kind, in the same Zerg, Protoss, Terran order. Only the Protoss row
		// holds two points, and GetFirePos alternates between them.
		plane.allFirePos = new Transform[3][];
		plane.allFirePos[0] = new Transform[1] { zergFirePos };
		plane.allFirePos[1] = new Transform[2] { protossFirePos_1, protossFirePos_2 };
		plane.allFirePos[2] = new Transform[1] { terranFirePos };
		plane.originPos = originPos;
		plane.patrolRadius = patrolRadius;
		plane.patrolSpeed = patrolSpeed;
		// Starting as complete makes the first Fighting onUpdate choose a patrol point, rather
		// than moving toward curPatrolPoint before it has been set here.
		plane.bPatrolComplete = true;
		// Zero lets the first FireBullet call pass the cooldown check at once.
		plane.fireCostTime = 0.0f;

		// The hurt caches are static and shared by every MainPlane instance, so only the first
		// Create fills them. Four entries cover every (int)PlaneType index that GetHurt reads.
		// Later planes start from whatever an earlier plane cached, and the key comparisons in
		// GetHurt decide whether those values still apply.
		if(listHurtData1.Count == 0)
		{
			for(int i = 0, count = 4; i < count; ++i)
			{
				MainPlaneHurtData hurtData = default(MainPlaneHurtData);
				hurtData.bigResult = BigNumber.New("0");
				hurtData.bigBase = BigNumber.New("0");
				hurtData.bigWingman = BigNumber.New("0");

				listHurtData1.Add(hurtData);
			}
		}
		
		// A second, separate cache serves the simulated GetHurt(bulletType). Its rebuilds never
		// touch the entries that the combat GetHurt compares against.
		if(listHurtData2.Count == 0)
		{
			for(int i = 0, count = 4; i < count; ++i)
			{
				MainPlaneHurtData hurtData = default(MainPlaneHurtData);
				hurtData.bigResult = BigNumber.New("0");
				hurtData.bigBase = BigNumber.New("0");
				hurtData.bigWingman = BigNumber.New("0");
				
				listHurtData2.Add(hurtData);
			}
		}

		return plane;
	}

	/// <summary>
	/// The shared zero that the combat GetHurt returns for every dodged hit.
	/// </summary>
	private static BigNumber bignumber_0 = BigNumber.New("0");
	private static BigNumber bignumber_10000 = BigNumber.New("10000");
	/// <summary>
	/// The product of the two 10000 fixed-point scales that A and C each carry in GetHurt. It is
	/// handed to Des after both factors have been applied.
	/// </summary>
	private static BigNumber bignumber_100000000 = BigNumber.New("100000000");
	
	/// <summary>
	/// Per-type caches, each holding the last computed damage together with the keys it was built
	/// from. See the filling loops in Create.
	/// </summary>
	private static List<MainPlaneHurtData> listHurtData1 = new List<MainPlaneHurtData>();
	private static List<MainPlaneHurtData> listHurtData2 = new List<MainPlaneHurtData>();

	/// <summary>
	/// Read at (int)bulletType - 1 in FireBullet, so slot 0 belongs to the first kind Create
	/// stored.
	/// </summary>
	public string[] bulletNames { get; set; }
	public int[] bulletCount { get; set; }
	/// <summary>
	/// Only the Normal slot of additionLabAtk is ever read, as the bulletSkillBase factor in
	/// GetHurt.
	/// </summary>
	public float[] additionLabAtk { get;  set; }
	public float[] additionBossAtk { get; set; }
	public float[] additionRestrain { get; set; }
	public float[] additionAtk { get; set; }
	public float[] additionPenetrate { get; set; }
	public float[] additionCritPro { get; set; }
	public float[] additionCrit { get; set; }
	public float[] additionBulletSpeed { get; set; }
	public float[] additionAttackSpeed { get; set; }
	public float[] additionBulletSpeedPro { get; set; }
	public float[] additionAttackSpeedPro { get; set; }
	/// <summary>
	/// Each cache entry's bigBase is compared against this array. A new value written by
	/// UpdatePlaneBaseData therefore makes that kind's cached damage stale, and it is rebuilt on
	/// the next hit.
	/// </summary>
	private BigNumber[] baseAttack;
	//定点攻击
	private Transform[][] allFirePos;
	/// <summary>
	/// A cumulative split used by GetBulletType: slot 0 is the first kind's share, and slot 1 is
	/// added on top of it to set the upper edge for the second kind. Slot 2 is not read there.
	/// </summary>
	private float[] bulletPro;
	private float[] baseCritPro;
	private float[] baseCrit;
	private float[] baseBulletSpeed;
	private float[] basePenetrate;
	private float baseAttackSpeed;
	/// <summary>
	/// The remaining cooldown. onUpdate lowers it, FireBullet returns early while it is above zero,
	/// and ResetFireSpeed assigns it again after each volley.
	/// </summary>
	private float fireCostTime;

	// Buff额外加成
	public float[] additionBuffBossAtk { get; set; }
	/// <summary>
	/// Unlike most buff arrays, this one is read at the enemy's type, in GetRestrain, and not at
	/// the bullet type.
	/// </summary>
	public float[] additionBuffRestrain { get; set; }
	public float[] additionBuffAtk { get; set; }
	public float[] additionBuffPenetrate { get; set; }
	public float[] additionBuffCritPro { get; set; }
	public float[] additionBuffCrit { get; set; }
	public float[] additionBuffBulletSpeed { get; set; }
	public float[] additionBuffAttackSpeed { get; set; }
	public float[] additionBuffBulletSpeedPro { get; set; }
	public float[] additionBuffAttackSpeedPro { get; set; }
	// 中队额外加成
	public float additionFromSubPlane;

	/**
	 * 更新基础数据
	 **/
	public void UpdatePlaneBaseData(int level, BigNumber baseAttack, BigNumber baseZergAttack, BigNumber baseProtossAttack, BigNumber baseTerranAttack, 
	                                float baseCritPro, float baseZergCritPro, float baseProtossCritPro, float baseTerranCritPro, 
	                                float baseCrit, float baseZergCrit, float baseProtossCrit, float baseTerranCrit, 
	                                float baseBulletSpeed, float baseZergBulletSpeed, float baseProtossBulletSpeed, float baseTerranBulletSpeed,
	                                float basePenetrate, float baseZergPenetrate, float baseProtossPenetrate, float baseTerranPenetrate)
	{
		// Overwrites the stored base values in place, so it relies on the arrays Create built.
		// Bullet names, counts, probabilities, fire points and baseAttackSpeed stay as they were.
		// GetHurt detects a changed base attack through its bigBase comparison; the other base
		// stats are read fresh on every call.
		this.level = level;

		this.baseAttack[(int)PlaneType.Normal] = baseAttack;
		this.baseAttack[(int)PlaneType.Zerg] = baseZergAttack;
		this.baseAttack[(int)PlaneType.Protoss] = baseProtossAttack;
		this.baseAttack[(int)PlaneType.Terran] = baseTerranAttack;

		this.baseCritPro[(int)PlaneType.Normal] = baseCritPro;
		this.baseCritPro[(int)PlaneType.Zerg] = baseZergCritPro;
		this.baseCritPro[(int)PlaneType.Protoss] = baseProtossCritPro;
		this.baseCritPro[(int)PlaneType.Terran] = baseTerranCritPro;

		this.baseCrit[(int)PlaneType.Normal] = baseCrit;
		this.baseCrit[(int)PlaneType.Zerg] = baseZergCrit;
		this.baseCrit[(int)PlaneType.Protoss] = baseProtossCrit;
		this.baseCrit[(int)PlaneType.Terran] = baseTerranCrit;

		this.baseBulletSpeed[(int)PlaneType.Normal] = baseBulletSpeed;
		this.baseBulletSpeed[(int)PlaneType.Zerg] = baseZergBulletSpeed;
		this.baseBulletSpeed[(int)PlaneType.Protoss] = baseProtossBulletSpeed;
		this.baseBulletSpeed[(int)PlaneType.Terran] = baseTerranBulletSpeed;

		this.basePenetrate[(int)PlaneType.Normal] = basePenetrate;
		this.basePenetrate[(int)PlaneType.Zerg] = baseZergPenetrate;
		this.basePenetrate[(int)PlaneType.Protoss] = baseProtossPenetrate;
		this.basePenetrate[(int)PlaneType.Terran] = baseTerranPenetrate;
	}

	// 获取基础攻击力
	public BigNumber GetBaseAttack(PlaneType type)
	{
		// Returns the type's slot with no bonus added, unlike the other stat getters.
		return this.baseAttack[(int)type];
	}

	/// <summary>
	/// 发射子弹
	/// </summary>
	public void FireBullet()
	{
		// Cooldown gate: while fireCostTime is positive, the interval since the last volley has
		// not run out, and the call does nothing.
		if(fireCostTime > 0)
		{
			return;
		}

		// Maps the chosen kind to slot 0, 1 or 2 of bulletNames and bulletCount, in the order
		// Create filled them.
		PlaneType bulletType = GetBulletType();
		string bulletName = bulletNames[(int)bulletType - 1];
		int bulletCount = this.bulletCount[(int)bulletType - 1];

		// 随机一个敌人进行攻击
		Plane enemy = Utils.Singleton<BattleManager>.getInstance().monsterPlaneSys.RandomAPlane();
		// With no monster to aim at, nothing is fired and the cooldown is not restarted, so the
		// next call tries again straight away.
		if(enemy != null)
		{
			if(bulletType == PlaneType.Zerg)
				UtilTools.PlaySoundEffect("Sounds/battle/mainplaneZerg", 2f, false, 1f, null, 1, 0f);
			else if(bulletType == PlaneType.Protoss)
				UtilTools.PlaySoundEffect("Sounds/battle/mainplaneProtoss", 2f, false, 1f, null, 1, 0f);
			else if(bulletType == PlaneType.Terran)
				UtilTools.PlaySoundEffect("Sounds/battle/mainplaneTerran", 2f, false, 1f, null, 1, 0f);
			
			// Moving the shared temp transform to the plane's world position makes its
			// localPosition give that same point in the temp's parent space, which is the point
			// PlayBoom receives.
			Utils.Singleton<BattleManager>.getInstance().planeSys.planeEffectTemp.position = this.PlaneObj.transform.position;
			Utils.Singleton<BattleManager>.getInstance().boomEffectSys.PlayBoom(Utils.Singleton<BattleManager>.getInstance().planeSys.planeEffectTemp.localPosition, "zhuijikaihuo", 1f);
			
			// 获取子弹速度
			float bulletSpeed = GetBulletSpeed(bulletType);

			// Every bullet in the volley shares one speed and one target. A null from the pool
			// skips that bullet but the loop goes on, so a volley can come out with fewer bullets
			// than bulletCount.
			for(int i = 0; i < bulletCount; ++i)
			{
				MainPlaneBullet bullet = Utils.Singleton<BattleManager>.getInstance().bulletSys.GetAnMainPlaneBullet(bulletName);
				if(bullet != null)
				{
					bullet.bulletObj.SetActive(true);
					// The loop index picks the fire point. For Protoss, even indexes use the first
					// point and odd indexes the second.
					Vector2 firePos = GetFirePos(bulletType, i);
					bullet.bulletObj.transform.position = firePos;
					// 将坐标转为本地坐标，子弹发射的角度需要
					bullet.bulletObj.transform.localPosition = new Vector3(bullet.bulletObj.transform.localPosition.x, bullet.bulletObj.transform.localPosition.y, 0);
					// Bullets are numbered from 1 within the volley. AddBullet runs after Init, so
					// the bullet system receives each bullet already set up.
					bullet.Init(this, bulletSpeed, enemy, bulletType, i + 1);

					Utils.Singleton<BattleManager>.getInstance().bulletSys.AddBullet(bullet);
				}
			}
			// The cooldown restarts after every volley that found an enemy, even if the pool
			// handed out no bullets.
			ResetFireSpeed();
		}
	}

	/// <summary>
	/// 随机一个子弹类型
	/// </summary>
	/// <returns></returns>
	public PlaneType GetBulletType()
	{
		// Each call seeds a new System.Random from a new Guid's hash and takes a value in [0, 1).
		// Example with bulletPro {0.5, 0.3, 0.2}: 0.2 gives Zerg, 0.6 lies in [0.5, 0.8) and gives
		// Protoss, and 0.9 gives Terran. If the first two shares sum to 1 or more, Terran is never
		// picked. Normal is never returned.
		float result = (float)new System.Random(Guid.NewGuid().GetHashCode()).NextDouble();
		if(result >= 0 && result < this.bulletPro[0])
		{
			return PlaneType.Zerg;
		}
		else if(result >= this.bulletPro[0] && result < this.bulletPro[0] + this.bulletPro[1])
		{
			return PlaneType.Protoss;
		}
		else
		{
			return PlaneType.Terran;
		}
	}
	
	/// <summary>
	/// 根据子弹类型以及子弹余量获取对应的发射点
	/// </summary>
	public Vector2 GetFirePos(PlaneType bulletType, int index)
	{
		// Protoss indexes 0, 2, 4 use the first point and 1, 3, 5 the second, so a volley
		// alternates sides. A negative index gives a remainder that is not above zero, so it falls
		// to the first point. Every other kind uses its single point.
		if(bulletType == PlaneType.Protoss) 
		{
			Vector2 firePos = this.allFirePos[(int)bulletType - 1][0].position;
			if(index % 2 > 0)
				firePos = this.allFirePos[(int)bulletType - 1][1].position;
			return firePos;
		}

		return this.allFirePos[(int)bulletType - 1][0].position;
	}

	/// <summary>
	/// 获取算上buff,被动,角色升级，战绩影响的攻击力(包括暴击情况，是否被闪避)
	/// </summary>
	public override BigNumber GetHurt(Plane enemy, PlaneType bulletType, out bool isHurt, out bool isCrit)
	{
		// The cache entry for this bullet type. Its A, B and C hold the last fixed-point keys, and
		// bigBase holds the base attack that bigResult was built from.
		MainPlaneHurtData hurtData = listHurtData1[(int)bulletType];

		bool bCacheCalCacheValueChange = false;

		isCrit = false;
		// 敌方是否躲避
		float guardProb = enemy.GetBuffValue(BuffType.Guard);
		this.GetPenetrate(bulletType);
		// 先计算穿透，再计算躲避
		if (guardProb > 0)
		{
			// 穿透闪避
			float penetrate = this.GetPenetrate(bulletType);

			guardProb -= penetrate;
			if (new System.Random(Guid.NewGuid().GetHashCode()).NextDouble() <= guardProb)
			{
				isHurt = false;
			}
			else
			{
				isHurt = true;
			}
		}
		else
		{
			isHurt = true;
		}

		/*
		*  性能cache begin
		*
		* 1. 先检查所有相关因子
		* 2. 有任何一个因子有变化，则需要重新计算
		*/
		if(isHurt)
		{			
			// 获取暴击率
			float critchance = this.GetCritPro(bulletType);
			// 获取暴击伤害
			float critDamage = (float)new System.Random(Guid.NewGuid().GetHashCode()).NextDouble();
			// critDamage holds the roll, not a damage amount. On a crit, crit changes from 0 to
			// GetCrit's total. For example, a crit chance of 0.25 crits on rolls up to 0.25.
			float crit = 0f;
			// 是否暴击
			if (critDamage <= critchance)
			{
				// 暴击伤害加成		
				crit = this.GetCrit(bulletType); // 暴击伤害
				isCrit = true;
			}

			// 角色技能百分比加成 累加
			float skillPercentAtk = Utils.Singleton<BattleManager>.getInstance().planeSys.additionAtk[(int)PlaneType.Normal];
			float perSkillPercentAtk = 0f;
			if ((int)bulletType != 0)
				perSkillPercentAtk = Utils.Singleton<BattleManager>.getInstance().planeSys.additionAtk[(int)bulletType];
			// 角色buff百分比加成 累加
			float buffPercentAtk = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffAtk[(int)PlaneType.Normal];
			float perBuffPercentAtk = 0f;
			if ((int)bulletType != 0)
				perBuffPercentAtk = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffAtk[(int)bulletType];
			// 主角飞机被动属性百分比加成 累加
			float mainPlanPassiveSkillAtk = additionAtk[(int)PlaneType.Normal];
			float mainPlanePerPassiveSkillAtk = 0f;
			if ((int)bulletType != 0)
				mainPlanePerPassiveSkillAtk = additionAtk[(int)bulletType];
			// 主机buff加成 累加
			float mainPlaneBuffAtk = additionBuffAtk[(int)PlaneType.Normal];
			float mainPlaneBuffPerAtk = 0f;
			if ((int)bulletType != 0)
				mainPlaneBuffPerAtk = additionBuffAtk[(int)bulletType];
			// 战绩对攻击力加成
			float labAtk = additionLabAtk[(int)PlaneType.Normal];
			// 必杀加成伤害
			float bulletSkillAtk = 1f + (mainPlanPassiveSkillAtk + mainPlanePerPassiveSkillAtk + mainPlaneBuffAtk + mainPlaneBuffPerAtk + skillPercentAtk + perSkillPercentAtk + buffPercentAtk + perBuffPercentAtk);
			// The lab bonus is kept out of A and goes into C instead, so it multiplies the
			// restraint, boss and crit factor rather than adding to the other attack bonuses.
			float bulletSkillBase = 1f + labAtk;
			// A fixed-point key: the factor is scaled by 10000 and rounded half up. Bonuses
			// summing to 0.25 give bulletSkillAtk 1.25, so A = 12500. Bonus changes that round to
			// the same integer leave the cache valid.
			long tempBulletSkill = Mathf.FloorToInt(bulletSkillAtk * 10000 + 0.5f);

			// 中队加成
			long tempSubPlane = Mathf.FloorToInt(additionFromSubPlane * 10000 + 0.5f);

			float totalSurperatte = 0f;
			// Restraint is only added when planeSys reports that this bullet type restrains the
			// enemy's type.
			if(Utils.Singleton<BattleManager>.getInstance().planeSys.IsRestrain(bulletType, enemy.planeType))//克制特效伤害
			{
				totalSurperatte = GetRestrain(enemy.planeType);
			}
			float totalTransfinite = 0f;
			if(enemy.IsBoss())//克制Boss伤害
			{
				totalTransfinite = GetAdditionBossHurt(bulletType);
			}
			// all starts at 1 and adds the restraint and boss bonuses. For example, 0.2 restraint
			// against a boss with a 0.3 boss bonus gives 1.5, and a crit total of 2 then doubles
			// it to 3.0.
			float all = 1f + totalSurperatte + totalTransfinite;

			// Without this check, the no-crit value 0 would zero the damage. A crit total that is
			// itself close to 0 is ignored in the same way.
			if(!Utils.LocalMathf.Approximately(crit, 0))
			{
				all *= crit;
			}
			// C combines all, the crit and the lab factor into one key. With no lab bonus, no
			// restraint, no boss and no crit it is 10000. Because the crit roll feeds into C,
			// switching between crit and normal hits changes C and forces a rebuild each time.
			long tempCrit = Mathf.FloorToInt(all * bulletSkillBase * 10000 + 0.5f);

			// 第一层次
			if(hurtData.A != tempBulletSkill ||
				hurtData.B != tempSubPlane ||
				hurtData.C != tempCrit ||
				hurtData.bigBase.Compare(baseAttack[(int)bulletType]) != 0)
			{
				bCacheCalCacheValueChange = true;
			}

			// The total sub-plane damage is only fetched while B is positive, and a new total also
			// marks the entry stale. When B drops to 0, the check above catches the change, and
			// the stored bigWingman is left as it is and goes unused.
			if(tempSubPlane > 0)
			{
				BigNumber bigWingman = Utils.Singleton<BattleManager>.getInstance().subPlaneSys.GetTotalSubPlaneHurt(bulletType);
				if(hurtData.B != tempSubPlane || hurtData.bigWingman.Compare(bigWingman) != 0)
				{
					hurtData.B = tempSubPlane;
					hurtData.bigWingman.SetValue(bigWingman);
					bCacheCalCacheValueChange = true;
				}
			}

			if(bCacheCalCacheValueChange)
			{
				// Rebuild order: copy the base attack, Mut it by A, add a pooled copy of the
				// wingman total that has been Mut by B, Mut the sum by C, then Des by 100000000.
				// This means the wingman part also passes through C. For example, A = 12500 with C
				// = 10000 carries exactly the two 10000 scales that the final Des value matches.
				hurtData.A = tempBulletSkill;
				hurtData.B = tempSubPlane;
				hurtData.C = tempCrit;
				hurtData.bigBase = BigNumber.Copy(baseAttack[(int)bulletType]);
				hurtData.bigResult = BigNumber.Copy(hurtData.bigBase);
				// 角色属性对飞机的攻击力的加成（除去基础)
				hurtData.bigResult.Mut(hurtData.A.ToString());
				if(tempSubPlane > 0)
				{
					BigNumber wingman = BigNumberPool.Copy(true, hurtData.bigWingman);
					wingman.Mut(hurtData.B.ToString());
					hurtData.bigResult.Add(wingman);
				}
				hurtData.bigResult.Mut(hurtData.C.ToString());
				hurtData.bigResult.Des(bignumber_100000000, false);
			}

			// When no key has changed, the bigResult built earlier is returned as it is, which
			// skips all BigNumber work on repeated identical hits.
			return hurtData.bigResult;
		}
		
		// 躲闪了都是返回0伤害
		return bignumber_0;
	}

	// 模拟攻击
	public BigNumber GetHurt(PlaneType bulletType)
	{
		// Simulated damage with no enemy involved: there is no dodge, crit, restraint or boss
		// factor, so C holds only the lab factor. For example, labAtk 0.1 gives C = 11000. It uses
		// listHurtData2, so calls that alternate with the combat GetHurt leave both caches intact.
		MainPlaneHurtData hurtData = listHurtData2[(int)bulletType];

		bool bCacheCalCacheValueChange = false;

		// 角色技能百分比加成 累加
		float skillPercentAtk = Utils.Singleton<BattleManager>.getInstance().planeSys.additionAtk[(int)PlaneType.Normal];
		float perSkillPercentAtk = 0f;
		if ((int)bulletType != 0)
			perSkillPercentAtk = Utils.Singleton<BattleManager>.getInstance().planeSys.additionAtk[(int)bulletType];
		// 角色buff百分比加成 累加
		float buffPercentAtk = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffAtk[(int)PlaneType.Normal];
		float perBuffPercentAtk = 0f;
		if ((int)bulletType != 0)
			perBuffPercentAtk = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffAtk[(int)bulletType];
		// 主属性攻击加成
		float mainPlanePassiveSkillAtk = additionAtk[(int)PlaneType.Normal];
		float mainPlanePerPassiveSkillAtk = 0f;
		if ((int)bulletType != 0)
			mainPlanePerPassiveSkillAtk = additionAtk[(int)bulletType];
		// 主属性buff加成
		float mainPlaneBuffAtk = additionBuffAtk[(int)PlaneType.Normal];
		float mainPlaneBuffPerAtk = 0f;
		if ((int)bulletType != 0)
			mainPlaneBuffPerAtk = additionBuffAtk[(int)bulletType];
		// 战绩对攻击力加成
		float labAtk = additionLabAtk[(int)PlaneType.Normal];
		// 必杀加成伤害
		float bulletSkillAtk = 1f + (mainPlanePassiveSkillAtk + mainPlanePerPassiveSkillAtk + mainPlaneBuffAtk + mainPlaneBuffPerAtk + skillPercentAtk + perSkillPercentAtk + buffPercentAtk + perBuffPercentAtk);
		float bulletSkillLAtk = 1f + labAtk;

		// Same rounding as the combat path: attack bonuses summing to 0.25 give 12500, and a
		// sub-plane bonus of 0.5 gives 5000.
		long tempBulletSkillAtk = Mathf.FloorToInt(bulletSkillAtk * 10000 + 0.5f);
		long tempSubPlane = Mathf.FloorToInt(additionFromSubPlane * 10000 + 0.5f);
		long tempBulletSkillLAtk = Mathf.FloorToInt(bulletSkillLAtk * 10000 + 0.5f);

		// The same staleness test as the combat GetHurt, except that C here holds only the lab
		// factor.
		if(hurtData.A != tempBulletSkillAtk ||
			hurtData.B != tempSubPlane ||
			hurtData.C != tempBulletSkillLAtk ||
			hurtData.bigBase.Compare(baseAttack[(int)bulletType]) != 0)
		{
			bCacheCalCacheValueChange = true;
		}

		// The wingman total is refreshed only while B is positive, exactly as in the combat path.
		if(tempSubPlane > 0)
		{
			BigNumber bigWingman = Utils.Singleton<BattleManager>.getInstance().subPlaneSys.GetTotalSubPlaneHurt(bulletType);
			if(hurtData.B != tempSubPlane || hurtData.bigWingman.Compare(bigWingman) != 0)
			{
				hurtData.B = tempSubPlane;
				hurtData.bigWingman.SetValue(bigWingman);
				bCacheCalCacheValueChange = true;
			}
		}

		// Same rebuild order as the combat GetHurt: A, then the wingman part scaled by B, then C,
		// then Des by 100000000.
		if(bCacheCalCacheValueChange)
		{
			hurtData.A = tempBulletSkillAtk;
			hurtData.B = tempSubPlane;
			hurtData.C = tempBulletSkillLAtk;
			hurtData.bigBase = BigNumber.Copy(baseAttack[(int)bulletType]);
			hurtData.bigResult = BigNumber.Copy(hurtData.bigBase);

			// 角色属性对飞机的攻击力的加成（除去基础)
			hurtData.bigResult.Mut(hurtData.A.ToString());
			if(tempSubPlane > 0)
			{
				BigNumber wingman = BigNumberPool.Copy(true, hurtData.bigWingman);
				wingman.Mut(hurtData.B.ToString());
				hurtData.bigResult.Add(wingman);
			}
			hurtData.bigResult.Mut(hurtData.C.ToString());

			hurtData.bigResult.Des(bignumber_100000000, false);
		}

		return hurtData.bigResult;
	}

	/// <summary>
	/// 重制射速
	/// </summary>
	private void ResetFireSpeed()
	{
		// 角色额外加成的射速
		float additionNormalAtkSpeed = Utils.Singleton<BattleManager>.getInstance().planeSys.additionAttackSpeed[(int)PlaneType.Normal];
		// 角色额外加成的射速(百分比)
		float additionNormalAtkSpeedPro = Utils.Singleton<BattleManager>.getInstance().planeSys.additionAttackSpeedPro[(int)PlaneType.Normal];
		// buff额外加成的射速
		float additionBuffNormalAtkSpeed = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffAttackSpeed[(int)PlaneType.Normal];
		// buff额外加成的射速(百分比)
		float additionBuffNormalAtkSpeedPro = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffAttackSpeedPro[(int)PlaneType.Normal];

		// 最终额外加成的射速
		float finalAdditionAtkSpeed = additionAttackSpeed[(int)PlaneType.Normal] + additionBuffAttackSpeed[(int)PlaneType.Normal] + additionNormalAtkSpeed + additionBuffNormalAtkSpeed;
		// 最终额外加成的射速(百分比)
		float finalAdditionAtkSpeedPro = additionAttackSpeedPro[(int)PlaneType.Normal] + additionBuffAttackSpeedPro[(int)PlaneType.Normal] + additionNormalAtkSpeedPro + additionBuffNormalAtkSpeedPro;

		// Only the Normal slots of the speed bonuses count, whatever kind was just fired. The
		// cooldown is the base, minus the flat bonuses, minus the base times the percentage
		// bonuses. For example, base 1.0 with flats summing 0.1 and percentages summing 0.2 gives
		// 0.7. The result is not clamped, so bonuses at or above the base leave it at or below
		// zero, and FireBullet then fires on every call.
		fireCostTime = baseAttackSpeed - finalAdditionAtkSpeed;
		fireCostTime -= baseAttackSpeed * finalAdditionAtkSpeedPro;
	}

	/// <summary>
	/// 获取算上主角色升级，中队，配件影响后的子弹速度
	/// </summary>
	public float GetBulletSpeed(PlaneType bulletType)
	{
		// 角色提供普通飞机的额外数值加成
		float roleAdditionBulletSpeed = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBulletSpeed[(int)PlaneType.Normal];
		// 角色提供普通飞机的额外数值加成（百分比）
		float roleAdditionBulletSpeedPro = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBulletSpeedPro[(int)PlaneType.Normal];

		// 角色提供bulletType飞机的额外数值加成
		float roleAdditionBulletSpeedBullet = 0f;
		// 角色提供bulletTyoe飞机的额外数值加成（百分比）
		float roleAdditionBulletSpeedBulletPro = 0f;
		// The type-specific slots are skipped for index 0, so a Normal bullet type does not count
		// the Normal slot twice.
		if ((int)bulletType != 0)
		{
			roleAdditionBulletSpeedBullet = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBulletSpeed[(int)bulletType];
			roleAdditionBulletSpeedBulletPro = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBulletSpeedPro[(int)bulletType];
		}


		// 角色提供普通飞机的额外数值加成
		float roleBuffAdditionBulletSpeed = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffBulletSpeed[(int)PlaneType.Normal];
		// 角色提供普通飞机的额外数值加成（百分比）
		float roleBuffAdditionBulletSpeedPro = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffBulletSpeedPro[(int)PlaneType.Normal];

		// 角色提供bulletType飞机的额外数值加成
		float roleBuffAdditionBulletSpeedBullet = 0f;
		// 角色提供bulletTyoe飞机的额外数值加成（百分比）
		float roleBuffAdditionBulletSpeedBulletPro = 0f;
		if ((int)bulletType != 0)
		{
			roleBuffAdditionBulletSpeedBullet = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffBulletSpeed[(int)bulletType];
			roleBuffAdditionBulletSpeedBulletPro = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffBulletSpeedPro[(int)bulletType];
		}


		// 主角色自己技能提供普通飞机的额外数值加成
		float additionBulletSpeed = this.additionBulletSpeed[(int)PlaneType.Normal];
		// 主角色自己技能提供普通飞机的额外数值加成（百分比）
		float additionBulletSpeedPro = this.additionBulletSpeedPro[(int)PlaneType.Normal];

		// 主角色自己技能提供bulletTyoe飞机的额外数值加成
		float additionBulletSpeedBullet = 0f;
		// 主角色自己技能提供bulletTyoe飞机的额外数值加成（百分比）
		float additionBulletSpeedPerBullet = 0f;
		if ((int)bulletType != 0)
		{
			additionBulletSpeedBullet = this.additionBulletSpeed[(int)bulletType];
			additionBulletSpeedPerBullet = this.additionBulletSpeedPro[(int)bulletType];
		}

		// 主角色自己提供普通飞机的额外数值加成
		float additionBuffBulletSpeed = this.additionBuffBulletSpeed[(int)PlaneType.Normal];
		// 主角色自己提供普通飞机的额外数值加成（百分比）
		float additionBuffBulletSpeedPro = this.additionBuffBulletSpeedPro[(int)PlaneType.Normal];

		// 主角色自己提供bulletTyoe飞机的额外数值加成
		float additionBuffBulletSpeedBullet = 0f;
		// 主角色自己提供bulletTyoe飞机的额外数值加成（百分比）
		float additionBuffBulletSpeedPerBullet = 0f;
		if ((int)bulletType != 0)
		{
			additionBuffBulletSpeedBullet = this.additionBuffBulletSpeed[(int)bulletType];
			additionBuffBulletSpeedPerBullet = this.additionBuffBulletSpeedPro[(int)bulletType];
		}

		// Flat bonuses add directly, while the percentage bonuses scale only the base and not the
		// flats. For example, base 10 with flats summing 2 and percentages summing 0.5 gives 10 +
		// 2 + 5 = 17.
		return baseBulletSpeed[(int)bulletType] + additionBulletSpeed + additionBulletSpeedBullet + additionBuffBulletSpeed + additionBuffBulletSpeedBullet + roleAdditionBulletSpeed + roleAdditionBulletSpeedBullet +
				roleBuffAdditionBulletSpeed + roleBuffAdditionBulletSpeedBullet + baseBulletSpeed[(int)bulletType] * (additionBulletSpeedPro + additionBulletSpeedPerBullet + additionBuffBulletSpeedPro + additionBuffBulletSpeedPerBullet +
				roleAdditionBulletSpeedPro + roleAdditionBulletSpeedBulletPro + roleBuffAdditionBulletSpeedPro + roleBuffAdditionBulletSpeedBulletPro);
	}

	/// <summary>
	/// 获取算上技能buff以及角色技能加成后的子弹穿透
	/// </summary>
	public float GetPenetrate(PlaneType bulletType)
	{
		// 角色被动提供通常飞机的额外数值加成
		float roleAdditionPenetrate = Utils.Singleton<BattleManager>.getInstance().planeSys.additionPenetrate[(int)PlaneType.Normal];
		// 角色被动提供其他飞机的额外数值加成
		float roleAdditionPenetratePlane = 0f;
		if ((int)bulletType != 0)
			roleAdditionPenetratePlane = Utils.Singleton<BattleManager>.getInstance().planeSys.additionPenetrate[(int)bulletType];

		// 角色buff提供通常飞机的额外数值加成
		float roleBuffAdditionPenetrate = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffPenetrate[(int)PlaneType.Normal];
		// 角色buff提供其他飞机的额外数值加成
		float roleBuffAdditionPenetratePlane = 0f;
		if ((int)bulletType != 0)
			roleBuffAdditionPenetratePlane = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffPenetrate[(int)bulletType];

		// 主角色基础穿透被动技能额外提供通常飞机的额外数值加成
		float additionPenetrate = this.additionPenetrate[(int)PlaneType.Normal];
		// 主角色基础穿透被动技能额外提供其他飞机的额外数值加成
		float additionPenetrateBullet = 0f;
		if ((int)bulletType != 0)
			additionPenetrateBullet = this.additionPenetrate[(int)bulletType];

		// 主角色基础穿透buff技能额外提供通常飞机的额外数值加成
		float additionBuffPenetrate = this.additionBuffPenetrate[(int)PlaneType.Normal];
		// 主角色基础穿透buff技能额外提供其他飞机的额外数值加成
		float additionBuffPenetrateBullet = 0f;
		if ((int)bulletType != 0)
			additionBuffPenetrateBullet = this.additionBuffPenetrate[(int)bulletType];

		// A plain sum of the base and eight additions, with no cap. GetHurt subtracts it from the
		// enemy's Guard value before the dodge roll.
		return basePenetrate[(int)bulletType] + additionPenetrate + additionPenetrateBullet + additionBuffPenetrate + additionBuffPenetrateBullet + roleAdditionPenetrate + roleAdditionPenetratePlane + roleBuffAdditionPenetrate + roleBuffAdditionPenetratePlane;
	}

	/// <summary>
	/// 获取算上主角升级以及技能加成的暴击
	/// </summary>
	public float GetCritPro(PlaneType bulletType)
	{
		// 角色额外加成的暴击概率
		float roleNormalCritPro = Utils.Singleton<BattleManager>.getInstance().planeSys.additionCritPro[(int)PlaneType.Normal];
		// 角色额外加成的暴击概率(每个类型飞机)
		float rolePerCritPro = 0f;
		if ((int)bulletType != 0)
			rolePerCritPro = Utils.Singleton<BattleManager>.getInstance().planeSys.additionCritPro[(int)bulletType];
		// 角色额外加成的暴击概率
		float roleBuffNormalCritPro = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffCritPro[(int)PlaneType.Normal];
		// 角色额外加成的暴击概率(每个类型飞机)
		float roleBuffPerCritPro = 0f;
		if ((int)bulletType != 0)
			roleBuffPerCritPro = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffCritPro[(int)bulletType];

		// 主角色额外加成的暴击概率
		float additionNormalCritPro = additionCritPro[(int)PlaneType.Normal];
		// 主角色额外加成的暴击概率(每个类型飞机)
		float additionPerCritPro = 0f;
		if ((int)bulletType != 0)
			additionPerCritPro = additionCritPro[(int)bulletType];
		// 主角色额外加成的暴击概率
		float additionBuffNormalCritPro = additionBuffCritPro[(int)PlaneType.Normal];
		// 主角色额外加成的暴击概率(每个类型飞机)
		float additionBuffPerCritPro = 0f;
		if ((int)bulletType != 0)
			additionBuffPerCritPro = additionBuffCritPro[(int)bulletType];

		// GetHurt compares this against a roll in [0, 1), so a total of 1 or more crits on every
		// hit and a negative total never crits.
		return baseCritPro[(int)bulletType] + additionNormalCritPro + additionPerCritPro + additionBuffNormalCritPro + additionBuffPerCritPro + roleNormalCritPro + rolePerCritPro + roleBuffNormalCritPro + roleBuffPerCritPro;
	}

	/// <summary>
	/// 获取算上主角升级以及技能加成的暴击伤害
	/// </summary>
	public float GetCrit(PlaneType bulletType)
	{
		// 角色额外加成的暴击伤害
		float roleNormalCrit = Utils.Singleton<BattleManager>.getInstance().planeSys.additionCrit[(int)PlaneType.Normal];
		// 角色额外加成的暴击伤害(每个类型飞机)
		float rolePerCrit = 0f;
		if ((int)bulletType != 0)
			rolePerCrit = Utils.Singleton<BattleManager>.getInstance().planeSys.additionCrit[(int)bulletType];

		// 角色额外加成的暴击伤害
		float roleBuffNormalCrit = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffCrit[(int)PlaneType.Normal];
		// 角色额外加成的暴击伤害(每个类型飞机)
		float roleBuffPerCrit = 0f;
		if ((int)bulletType != 0)
			roleBuffPerCrit = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffCrit[(int)bulletType];
		
		// 主角色额外加成的暴击伤害
		float additionNormalCrit = additionCrit[(int)PlaneType.Normal];
		// 主角色额外加成的暴击伤害(每个类型飞机)
		float additionPerCrit = 0f;
		if ((int)bulletType != 0)
			additionPerCrit = additionCrit[(int)bulletType];
		// 主角色额外加成的暴击伤害
		float additionBuffNormalCrit = additionBuffCrit[(int)PlaneType.Normal];
		// 主角色额外加成的暴击伤害(每个类型飞机)
		float additionBuffPerCrit = 0f;
		if ((int)bulletType != 0)
			additionBuffPerCrit = additionBuffCrit[(int)bulletType];

		// Used as a multiplier, not added: a total of 1.5 makes a crit hit deal 1.5 times the
		// non-crit restraint and boss factor. A total close to 0 leaves the damage as if no crit
		// had happened.
		return baseCrit[(int)bulletType] + additionNormalCrit + additionPerCrit + additionBuffNormalCrit + additionBuffPerCrit + roleNormalCrit + rolePerCrit + roleBuffNormalCrit + roleBuffPerCrit;
	}

	/// <summary>
	/// 获取克制特效伤害
	/// </summary>
	public float GetRestrain(PlaneType enemyType)
	{
		// 角色额外加成的克制
		float roleAdditionNormalRestrain = Utils.Singleton<BattleManager>.getInstance().planeSys.additionRestrain[(int)PlaneType.Normal];
		// 角色额外加成的克制(每个类型飞机)
		float roleAdditionRestrain = 0f;
		if ((int)enemyType != 0)
			roleAdditionRestrain = Utils.Singleton<BattleManager>.getInstance().planeSys.additionRestrain[(int)enemyType];

		// 角色额外加成的克制
		float roleAdditionBuffNormalRestrain = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffRestrain[(int)PlaneType.Normal];
		// 角色额外加成的克制(每个类型飞机)
		float roleAdditionBuffRestrain = 0f;
		if ((int)enemyType != 0)
			roleAdditionBuffRestrain = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffRestrain[(int)enemyType];

		// Sums the restraint bonuses from planeSys and from this plane, read at the enemy's type
		// rather than the bullet's. GetHurt calls it only when the bullet type restrains that
		// enemy type.
		return additionRestrain[(int)PlaneType.Normal] + additionRestrain[(int)enemyType] + roleAdditionNormalRestrain + roleAdditionRestrain +
				roleAdditionBuffNormalRestrain + roleAdditionBuffRestrain + additionBuffRestrain[(int)enemyType] + additionBuffRestrain[(int)PlaneType.Normal];
	}
	
	/// <summary>
	/// 获取Boss额外伤害
	/// </summary>
	public float GetAdditionBossHurt(PlaneType bulletType)
	{
		// 角色额外加成的Boss伤害
		float roleAdditionNormalBossAtk = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBossAtk[(int)PlaneType.Normal];
		// 角色额外加成的Boss伤害(每个类型飞机)
		float roleAdditionBossAtk = 0f;
		if ((int)bulletType != 0)
			roleAdditionBossAtk = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBossAtk[(int)bulletType];

		// 角色额外加成的Boss伤害
		float roleAdditionBuffNormalBossAtk = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffBossAtk[(int)PlaneType.Normal];
		// 角色额外加成的Boss伤害(每个类型飞机)
		float roleAdditionBuffBossAtk = 0f;
		if ((int)bulletType != 0)
			roleAdditionBuffBossAtk = Utils.Singleton<BattleManager>.getInstance().planeSys.additionBuffBossAtk[(int)bulletType];

		// 主角色额外加成的Boss伤害(每个类型飞机)
		float additionPerBossAtk = 0f;
		if ((int)bulletType != 0)
			additionPerBossAtk = additionBossAtk[(int)bulletType];
		// 主角色buff加成的Boss伤害(每个类型飞机)
		float additionBuffPerBossAtk = 0f;
		if ((int)bulletType != 0)
			additionBuffPerBossAtk = additionBuffBossAtk[(int)bulletType];

		// The same eight-source sum as the other getters. GetHurt adds it to all only when the
		// enemy reports itself as a boss.
		return roleAdditionNormalBossAtk + roleAdditionBossAtk + roleAdditionBuffNormalBossAtk + roleAdditionBuffBossAtk + additionBossAtk[(int)PlaneType.Normal] + additionPerBossAtk + additionBuffBossAtk[(int)PlaneType.Normal] + additionBuffPerBossAtk;
	}

	public override void onUpdate (float dt)
	{
		// Outside the Fighting state neither the cooldown nor the patrol moves on, so the plane
		// resumes with the same remaining cooldown and patrol target.
		if(this.planeState != PlaneState.Fighting)
		{
			return;
		}

		// Counts down with no floor. Firing assigns a new value through ResetFireSpeed, so however
		// far below zero the cooldown went is not carried into the next interval.
		fireCostTime -= dt;

		// 巡逻
		if(this.bPatrolComplete)
		{
			// A new point is chosen on one frame and movement starts on the next, so each leg
			// begins with one frame standing still. The value from PatrolPoint is added to
			// originPos, so the patrol is centred on that origin.
			Vector2 vPatrolPoint = this.PatrolPoint();
			this.curPatrolPoint = this.originPos + vPatrolPoint;
			this.bPatrolComplete = false;
		}
		else
		{
			// MoveTowards limits each step to patrolSpeed * dt and never overshoots. It works in
			// the transform's local space, where curPatrolPoint is also compared.
			this._obj.transform.localPosition = Vector3.MoveTowards(this._obj.transform.localPosition, this.curPatrolPoint, 
				this.patrolSpeed * dt);

			// A leg counts as done within 0.5 units, so a point chosen that close to the current
			// position completes on the first moving frame. With patrolSpeed 0, a point farther
			// away is never reached.
			if(Vector2.Distance(this._obj.transform.localPosition, this.curPatrolPoint) < 0.5)
            {
                this.bPatrolComplete = true;
            }
		}
	}
}
