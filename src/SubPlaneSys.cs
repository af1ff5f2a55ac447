/*
 * Keeps a set of sub-planes by id, together with bonus totals that apply to them. The bonuses come
 * in two forms: per-class arrays indexed by the PlaneType cast, each with a plain and a Buff
 * variant, and per-plane bonuses routed through AddASubPlaneAttribute and
 * AddASubPlaneBuffAttribute. Planes are registered with AddSubPlane, driven each frame through
 * Update, and read by id through getters that forward to the SubPlane and fall back to zero or
 * null for unknown ids. GetTotalSubPlaneHurt caches each plane's last hurt in _dicSubPlanesHurt
 * and re-sums a class total only when one of those values changed. ClearData and
 * ClearDataForShuttle zero every array and total, destroy the planes' scene objects and empty both
 * dictionaries.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The SLua attribute marks the class for export to Lua, so scripts can call its public members.
/// </summary>
[SLua.CustomLuaClass]
public class SubPlaneSys
{
    /// <summary>
    /// Unlike the other arrays, this one has a public setter, so outside code can swap the array;
    /// ClearData then zeroes whatever array is set, which must hold at least four entries.
    /// </summary>
    public float[] additionLabAtk { get; set; }
    /// <summary>
    /// Each array has one slot per plane class, indexed by (int)PlaneType; the constructor sizes
    /// them all to 4, so a PlaneType cast of 4 or more throws IndexOutOfRangeException in
    /// AdditionAttribute.
    /// </summary>
    public float[] additionBossAtk { get; private set; }
    public float[] additionRestrain { get; private set; }
    public float[] additionAtk { get; private set; }
    public float[] additionPenetrate { get; private set; }
    public float[] additionCritPro { get; private set; }
    public float[] additionCrit { get; private set; }
    public float[] additionBulletSpeed { get; private set; }
    public float[] additionAttackSpeed { get; private set; }
    public float[] additionBulletSpeedPro { get; private set; }
    public float[] additionAttackSpeedPro { get; private set; }

    /// <summary>
    /// The Buff arrays mirror the plain ones above and are filled only by AdditionBuffAttribute,
    /// then zeroed by the two clear methods.
    /// </summary>
    public float[] additionBuffBossAtk { get; private set; }
    public float[] additionBuffRestrain { get; private set; }
    public float[] additionBuffAtk { get; private set; }
    public float[] additionBuffPenetrate { get; private set; }
    public float[] additionBuffCritPro { get; private set; }
    public float[] additionBuffCrit { get; private set; }
    public float[] additionBuffBulletSpeed { get; private set; }
    public float[] additionBuffAttackSpeed { get; private set; }
    public float[] additionBuffBulletSpeedPro { get; private set; }
    public float[] additionBuffAttackSpeedPro { get; private set; }


    //* 子飞机列表 [飞机Id]
    Dictionary<int, SubPlane> _dicSubPlanes = new Dictionary<int, SubPlane>();
    //* 子飞机伤害 [飞机Id]
    Dictionary<int, BigNumber> _dicSubPlanesHurt = new Dictionary<int, BigNumber>();

    /// <summary>
    /// Sizes every bonus array to four slots, one per PlaneType value, and fills totalHurt; no
    /// other method here reallocates the arrays, apart from the public setter of additionLabAtk.
    /// </summary>
    public SubPlaneSys()
    {
        _dicSubPlanes.Clear();
        //* 效果类型 0-子飞机克制；1-子飞机攻击；2-子飞机穿透；3-子飞机暴击率；
        //* 4-子飞机暴击伤害；5-子飞机子弹速度；6-子飞机攻速；7-子飞机子弹速度加成（百分比）；8-子飞机攻速加成（百分比）
        //* 9-子飞机伤害克制BOSS；10-子飞机实验室伤害克制。
        additionLabAtk = new float[4];
        additionBossAtk = new float[4];
        additionRestrain = new float[4];
        additionAtk = new float[4];
        additionPenetrate = new float[4];
        additionCritPro = new float[4];
        additionCrit = new float[4];
        additionBulletSpeed = new float[4];
        additionAttackSpeed = new float[4];
        additionBulletSpeedPro = new float[4];
        additionAttackSpeedPro = new float[4];

        additionBuffBossAtk = new float[4];
        additionBuffRestrain = new float[4];
        additionBuffAtk = new float[4];
        additionBuffPenetrate = new float[4];
        additionBuffCritPro = new float[4];
        additionBuffCrit = new float[4];
        additionBuffBulletSpeed = new float[4];
        additionBuffAttackSpeed = new float[4];
        additionBuffBulletSpeedPro = new float[4];
        additionBuffAttackSpeedPro = new float[4];
        // Each instance fills its own list with four pooled objects.
        if (totalHurt.Count==0)
        {
            // Four entries match the four-slot arrays, giving one running total per plane class
            // that GetTotalSubPlaneHurt reuses and returns.
            totalHurt.Add(BigNumberPool.New(false,"0"));
            totalHurt.Add(BigNumberPool.New(false, "0"));
            totalHurt.Add(BigNumberPool.New(false, "0"));
            totalHurt.Add(BigNumberPool.New(false, "0"));
        }
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    public void ClearData()
    {
        // The bound 4 matches the array sizes from the constructor; totalHurt entries are reset in
        // place, so a BigNumber a caller earlier got from GetTotalSubPlaneHurt now reads zero.
        for (int i = 0; i < 4; ++i)
        {
            additionLabAtk[i] = 0;
            additionBossAtk[i] = 0;
            additionRestrain[i] = 0;
            additionAtk[i] = 0;
            additionPenetrate[i] = 0;
            additionCritPro[i] = 0;
            additionCrit[i] = 0;
            additionBulletSpeed[i] = 0;
            additionAttackSpeed[i] = 0;
            additionBulletSpeedPro[i] = 0;
            additionAttackSpeedPro[i] = 0;

            additionBuffBossAtk[i] = 0;
            additionBuffRestrain[i] = 0;
            additionBuffAtk[i] = 0;
            additionBuffPenetrate[i] = 0;
            additionBuffCritPro[i] = 0;
            additionBuffCrit[i] = 0;
            additionBuffBulletSpeed[i] = 0;
            additionBuffAttackSpeed[i] = 0;
            additionBuffBulletSpeedPro[i] = 0;
            additionBuffAttackSpeedPro[i] = 0;
            totalHurt[i].SetValue("0");
        }
        // Walks the dictionary with its enumerator, bounded by Count; destroying a GameObject does
        // not change the dictionary, so the enumerator stays valid, and planes without a scene
        // object are skipped.
        var it = _dicSubPlanes.GetEnumerator();
        for (int i = 0; i < _dicSubPlanes.Count; ++i)
        {
            if (it.MoveNext())
            {
                var p = it.Current.Value;
                if (p.PlaneObj != null)
                {
                    GameObject.Destroy(p.PlaneObj);
                }
            }
        }
        // Emptying _dicSubPlanesHurt as well means a plane re-added under the same id starts its
        // cache from a fresh zero entry.
        _dicSubPlanes.Clear();
        _dicSubPlanesHurt.Clear();
    }
    /// <summary>
    /// 穿梭清除数据
    /// </summary>
    public void ClearDataForShuttle()
    {
        // Performs the same steps as ClearData: zeroes all bonus arrays and class totals, destroys
        // each plane's PlaneObj and empties both dictionaries.
        for (int i = 0; i < 4; ++i)
        {
            additionLabAtk[i] = 0;
            additionBossAtk[i] = 0;
            additionRestrain[i] = 0;
            additionAtk[i] = 0;
            additionPenetrate[i] = 0;
            additionCritPro[i] = 0;
            additionCrit[i] = 0;
            additionBulletSpeed[i] = 0;
            additionAttackSpeed[i] = 0;
            additionBulletSpeedPro[i] = 0;
            additionAttackSpeedPro[i] = 0;

            additionBuffBossAtk[i] = 0;
            additionBuffRestrain[i] = 0;
            additionBuffAtk[i] = 0;
            additionBuffPenetrate[i] = 0;
            additionBuffCritPro[i] = 0;
            additionBuffCrit[i] = 0;
            additionBuffBulletSpeed[i] = 0;
            additionBuffAttackSpeed[i] = 0;
            additionBuffBulletSpeedPro[i] = 0;
            additionBuffAttackSpeedPro[i] = 0;
            totalHurt[i].SetValue("0");
        }
        var it = _dicSubPlanes.GetEnumerator();
        for (int i = 0; i < _dicSubPlanes.Count; ++i)
        {
            if (it.MoveNext())
            {
                var p = it.Current.Value;
                if (p.PlaneObj != null)
                {
                    GameObject.Destroy(p.PlaneObj);
                }
            }
        }
        _dicSubPlanes.Clear();
        _dicSubPlanesHurt.Clear();
    }



    /// <summary>
    /// Marks every registered plane as PlaneState.Shuttle and returns their scene objects in
    /// dictionary enumeration order; the array length equals the plane count, a slot is null when
    /// that plane has no PlaneObj, and the planes remain registered.
    /// </summary>
    public GameObject[] Shuttle()
    {
        var shuttles = new GameObject[_dicSubPlanes.Count];
        var it = _dicSubPlanes.GetEnumerator();
        for (int i = 0; i < _dicSubPlanes.Count; ++i)
        {
            if (it.MoveNext())
            {
                var p = it.Current.Value;
                p.planeState = PlaneState.Shuttle;
                shuttles[i] = p.PlaneObj;
            }
        }
        return shuttles;
    }

    /// <summary>
    /// 增加子飞加成属性
    /// </summary>
    /// <param name="type">0-子飞机克制；1-子飞机攻击；2-子飞机穿透；3-子飞机暴击率；4-子飞机暴击伤害；5-子飞机子弹速度；6-子飞机攻速；7-子飞机子弹速度加成（百分比）；8-子飞机攻速加成（百分比）；9-子飞机伤害克制BOSS；10-子飞机实验室伤害克制</param>
    /// <param name="planeType"></param>
    /// <param name="addition"></param>
    public void AdditionAttribute(int type, PlaneType planeType, float addition)
    {
        // The class index is cast once and used for every case; type values outside 0 to 10 match
        // no case and change nothing. Example: type 1, class 2, addition 0.5 on a slot holding 1.0
        // leaves additionAtk[2] at 1.5.
        int planeTypeEx = (int)planeType;
        switch (type)
        {
            case 0:
                //子飞机克制
                additionRestrain[planeTypeEx] += addition;
                break;
            case 1:
                //子飞机攻击
                additionAtk[planeTypeEx] += addition;
                break;
            case 2:
                //子飞机穿透
                additionPenetrate[planeTypeEx] += addition;
                break;
            case 3:
                //子飞机暴击概率
                additionCritPro[planeTypeEx] += addition;
                break;
            case 4:
                //子飞机暴击伤害
                additionCrit[planeTypeEx] += addition;
                break;
            case 5:
                //子飞机子弹速度
                additionBulletSpeed[planeTypeEx] += addition;
                break;
            case 6:
                //子飞机攻速
                additionAttackSpeed[planeTypeEx] += addition;
                break;
            case 7:
                //子飞机子弹速度加成（百分比）
                additionBulletSpeedPro[planeTypeEx] += addition;
                break;
            case 8:
                //子飞机攻速加成（百分比）
                additionAttackSpeedPro[planeTypeEx] += addition;
                break;
            case 9:
                //子飞机伤害克制BOSS
                additionBossAtk[planeTypeEx] += addition;
                break;
            case 10:
                //子飞机实验室伤害克制
                additionLabAtk[planeTypeEx] += addition;
                break;
        }
    }

    /// <summary>
    /// 增加子飞机buff加成属性
    /// </summary>
    /// <param name="type">0-子飞机克制；1-子飞机攻击；2-子飞机穿透；3-子飞机暴击率；4-子飞机暴击伤害；5-子飞机子弹速度；6-子飞机攻速；7-子飞机子弹速度加成（百分比）；8-子飞机攻速加成（百分比）；9-子飞机伤害克制BOSS；10-子飞机实验室伤害克制</param>
    /// <param name="planeType"></param>
    /// <param name="addition"></param>
    public void AdditionBuffAttribute(int type, PlaneType planeType, float addition)
    {
        // Same routing as AdditionAttribute, but into the Buff arrays; additions accumulate until
        // ClearData or ClearDataForShuttle zeroes them.
        switch (type)
        {
            case 0:
                //子飞机克制
                additionBuffRestrain[(int)planeType] += addition;
                break;
            case 1:
                //子飞机攻击
                additionBuffAtk[(int)planeType] += addition;
                break;
            case 2:
                //子飞机穿透
                additionBuffPenetrate[(int)planeType] += addition;
                break;
            case 3:
                //子飞机暴击概率
                additionBuffCritPro[(int)planeType] += addition;
                break;
            case 4:
                //子飞机暴击伤害
                additionBuffCrit[(int)planeType] += addition;
                break;
            case 5:
                //子飞机子弹速度
                additionBuffBulletSpeed[(int)planeType] += addition;
                break;
            case 6:
                //子飞机攻速
                additionBuffAttackSpeed[(int)planeType] += addition;
                break;
            case 7:
                //子飞机子弹速度加成（百分比）
                additionBuffBulletSpeedPro[(int)planeType] += addition;
                break;
            case 8:
                //子飞机攻速加成（百分比）
                additionBuffAttackSpeedPro[(int)planeType] += addition;
                break;
            case 9:
                //子飞机伤害克制BOSS
                additionBuffBossAtk[(int)planeType] += addition;
                break;
            case 10:
                //子飞机实验室伤害克制
                additionLabAtk[(int)planeType] += addition;
                break;
        }
    }

    /// <summary>
    /// 已经设置好的子飞机 增加队长技能模块下对应属性
    /// </summary>
    /// <param name="type">0-子飞机克制；1-子飞机攻击；2-子飞机穿透；3-子飞机暴击率；4-子飞机暴击伤害；5-子飞机子弹速度；6-子飞机攻速；7-子飞机子弹速度加成（百分比）；8-子飞机攻速加成（百分比）；9-子飞机伤害克制BOSS；10-子飞机实验室伤害克制</param>
    /// <param name="planeId"></param>
    /// <param name="addition"></param>
    public void AddASubPlaneAttribute(int type, int planeId,float addition)
    {
        // Adds to the single plane's own fields rather than the class arrays; an unknown id is
        // ignored, and type 0 and type 10 have no case here, so they change nothing.
        if (_dicSubPlanes.ContainsKey(planeId))
        {
            var p = _dicSubPlanes[planeId];
            switch (type)
            {
                case 1:
                    //子飞机攻击
                    p.additionAtk += addition;
                    break;
                case 2:
                    //子飞机穿透
                    p.additionPenetrate += addition;
                    break;
                case 3:
                    //子飞机暴击概率
                    p.additionCritPro += addition;
                    break;
                case 4:
                    //子飞机暴击伤害
                    p.additionCrit += addition;
                    break;
                case 5:
                    //子飞机子弹速度
                    p.additionBulletSpeed += addition;
                    break;
                case 6:
                    //子飞机攻速
                    p.additionAttackSpeed += addition;
                    break;
                case 7:
                    //子飞机子弹速度加成（百分比）
                    p.additionBulletSpeedPro += addition;
                    break;
                case 8:
                    //子飞机攻速加成（百分比）
                    p.additionAttackSpeedPro += addition;
                    break;
                case 9:
                    //子飞机伤害克制BOSS
                    p.additionBossAtk += addition;
                    break;
            }
        }
    }
    /// <summary>
    /// 已经设置好的子飞机 增加队长技能模块下buff对应属性
    /// </summary>
    /// <param name="type"></param>
    /// <param name="planeId"></param>
    /// <param name="addition"></param>
    public void AddASubPlaneBuffAttribute(int type, int planeId, float addition)
    {
        // Mirrors AddASubPlaneAttribute for the plane's Buff fields, with the same handling of
        // unknown ids and unmatched types.
        if (_dicSubPlanes.ContainsKey(planeId))
        {
            var p = _dicSubPlanes[planeId];
            switch (type)
            {
                case 1:
                    //子飞机攻击
                    p.additionBuffAtk += addition;
                    break;
                case 2:
                    //子飞机穿透
                    p.additionBuffPenetrate += addition;
                    break;
                case 3:
                    //子飞机暴击概率
                    p.additionBuffCritPro += addition;
                    break;
                case 4:
                    //子飞机暴击伤害
                    p.additionBuffCrit += addition;
                    break;
                case 5:
                    //子飞机子弹速度
                    p.additionBuffBulletSpeed += addition;
                    break;
                case 6:
                    //子飞机攻速
                    p.additionBuffAttackSpeed += addition;
                    break;
                case 7:
                    //子飞机子弹速度加成（百分比）
                    p.additionBuffBulletSpeedPro += addition;
                    break;
                case 8:
                    //子飞机攻速加成（百分比）
                    p.additionBuffAttackSpeedPro += addition;
                    break;
                case 9:
                    //子飞机伤害克制BOSS
                    p.additionBuffBossAtk += addition;
                    break;
            }
        }
    }


    /// <summary>
    /// One entry per PlaneType value, indexed by the enum cast.
    /// </summary>
    List<BigNumber> totalHurt = new List<BigNumber>();
    /// <summary>
    /// 总伤害
    /// </summary>
    /// <param name="type">0-普通飞机；1-高级；2-精英；3-核弹</param>
    /// <returns></returns>
    public BigNumber GetTotalSubPlaneHurt(PlaneType type)
    {
        // Set when any plane of this class reports a hurt different from its cached value; only
        // then is the total re-summed.
        bool needRecalc = false;
        // The returned object is this system's entry for the class, so callers hold the same
        // instance, and later calls overwrite its value.
        BigNumber totalH = totalHurt[(int)type];
        // Only planes of the requested class are checked, so cache entries of other classes are
        // left untouched.
        var it = _dicSubPlanes.GetEnumerator();
        for (int i = 0; i < _dicSubPlanes.Count; ++i)
        {
            if (it.MoveNext())
            {
                var p = it.Current.Value;
                if (p.planeType == type)
                {
                    BigNumber th;
                    // On first sight a plane gets a zero cache entry from BigNumberPool; a plane
                    // whose hurt is still zero then compares equal and triggers no re-sum, since
                    // it would add nothing.
                    if (!_dicSubPlanesHurt.ContainsKey(p.PlaneId))
                    {
                        th = BigNumberPool.New(false, "0");
                        _dicSubPlanesHurt.Add(p.PlaneId, th);
                    }
                    else
                    {
                        th = _dicSubPlanesHurt[p.PlaneId];
                    }

                    BigNumber h = p.GetHurt();
                    // Compare returns 0 for equal values; on a change the cached object is updated
                    // in place. Example: cached 100, GetHurt 150, so the cache becomes 150 and
                    // needRecalc is set.
                    if (th.Compare(h) != 0)
                    {
                        th.SetValue(h);
                        needRecalc = true;
                    }
                }
            }
        }

        if (needRecalc)
        {
            // Resets and re-adds every cached hurt of this class rather than applying the
            // difference; the first loop has created an entry for every such plane, so the indexer
            // lookup below cannot miss. Example: planes of class 1 cached at 150 and 40 give a
            // total of 190.
            totalH.SetValue("0");
            it = _dicSubPlanes.GetEnumerator();
            for (int i = 0; i < _dicSubPlanes.Count; ++i)
            {
                if (it.MoveNext())
                {
                    var p = it.Current.Value;
                    if (p.planeType == type)
                    {
                        totalH.Add(_dicSubPlanesHurt[p.PlaneId]);
                    }
                }
            }
        }
        // When nothing changed, the previous total is returned as it was; after a clear it reads
        // zero until some plane's hurt differs from its fresh zero cache entry.
        return totalH;
    }
    /// <summary>
    /// 获取单个子飞机的伤害
    /// </summary>
    /// <param name="planeId"></param>
    /// <returns></returns>
    public BigNumber GetHurt(int planeId)
    {
        // An unknown id yields a new zero BigNumber from BigNumber.New rather than a pooled or
        // cached one.
        if (_dicSubPlanes.ContainsKey(planeId))
        {
            return _dicSubPlanes[planeId].GetHurt();
        }
        return BigNumber.New("0");
    }

    /// <summary>
    /// 获取子飞机穿透值
    /// </summary>
    /// <param name="planeId"></param>
    /// <returns></returns>
    public float GetPenetrate(int planeId)
    {
        // Like the other per-id getters below, this forwards to the SubPlane and returns 0 for an
        // unknown id, so a zero result does not tell a missing plane from a real zero value.
        if (_dicSubPlanes.ContainsKey(planeId))
        {
            return _dicSubPlanes[planeId].GetPenetrate();
        }

        return 0;
    }
    /// <summary>
    /// 获取子飞机暴击概率
    /// </summary>
    /// <param name="planeId"></param>
    /// <returns></returns>
    public float GetCritPro(int planeId)
    {
        if (_dicSubPlanes.ContainsKey(planeId))
        {
            return _dicSubPlanes[planeId].GetCritPro();
        }

        return 0;
    }

    /// <summary>
    /// 获取子飞机暴击伤害
    /// </summary>
    /// <param name="planeId"></param>
    /// <returns></returns>
    public float GetCrit(int planeId)
    {
        if (_dicSubPlanes.ContainsKey(planeId))
        {
            return _dicSubPlanes[planeId].GetCrit();
        }

        return 0;
    }

    /// <summary>
    /// 获取子飞机射击速度
    /// </summary>
    /// <param name="planeId"></param>
    /// <returns></returns>
    public float GetFireSpeed(int planeId)
    {
        if (_dicSubPlanes.ContainsKey(planeId))
        {
            return _dicSubPlanes[planeId].GetFireSpeed();
        }

        return 0;
    }

    /// <summary>
    /// 获取子飞机子弹速度
    /// </summary>
    /// <param name="planeId"></param>
    /// <returns></returns>
    public float GetBulletSpeed(int planeId)
    {
        if (_dicSubPlanes.ContainsKey(planeId))
        {
            return _dicSubPlanes[planeId].GetBulletSpeed();
        }

        return 0;
    }

    /// <summary>
    /// 添加子飞机
    /// </summary>
    /// <param name="plane"></param>
    public void AddSubPlane(SubPlane plane)
    {
        // Dictionary.Add throws ArgumentException when a plane with the same PlaneId is already
        // registered; the plane's hurt cache entry is created later, by GetTotalSubPlaneHurt.
        _dicSubPlanes.Add(plane.PlaneId , plane);
    }

    /// <summary>
    /// 设置子飞机状态
    /// </summary>
    /// <param name="planeId"></param>
    /// <param name="state"></param>
    public void SetPlaneState(int planeId, PlaneState state)
    {
        if (_dicSubPlanes.ContainsKey(planeId))
        {
            SubPlane plane = _dicSubPlanes[planeId];
            // Unknown ids are ignored, and an unchanged state returns early without writing.
            if (plane.planeState == state)
            {
                return;
            }
            plane.planeState = state;
        }
    }

    /// <summary>
    /// 重置找到的子飞机的攻击力
    /// </summary>
    /// <param name="planeId"></param>
    /// <param name="atk"></param>
    public void UpdateSubPlaneBaseAttack(int planeId,BigNumber atk)
    {
        // Writes through the plane's existing BaseAttack object with SetValue instead of replacing
        // it; an unknown id does nothing.
        if (_dicSubPlanes.ContainsKey(planeId))
            _dicSubPlanes[planeId].BaseAttack.SetValue(atk);
    }

    /// <summary>
    /// 获取子飞机
    /// </summary>
    /// <param name="planeId"></param>
    /// <returns></returns>
    public SubPlane GetSubPlane(int planeId)
    {
        // Returns null for an unknown id, so callers must check the result before using the plane.
        if (_dicSubPlanes.ContainsKey(planeId))
        {
            return _dicSubPlanes[planeId];
        }

        return null;
    }

    /// <summary>
    /// 更新所有子飞机
    /// </summary>
    /// <param name="dt"></param>
    public void Update(float dt)
    {
        // Calls onUpdate on every plane in dictionary order with the same dt; onUpdate must not
        // add or remove planes, since the dictionary's enumerator throws once the dictionary
        // changes during enumeration.
        var it = _dicSubPlanes.GetEnumerator();
        for (int i = 0; i < _dicSubPlanes.Count; ++i)
        {
            if (it.MoveNext())
            {
                it.Current.Value.onUpdate(dt);
            }
        }
    }
}
