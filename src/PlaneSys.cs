using UnityEngine;

/// <summary>
/// Bonuses that apply to every plane, set from outside. Each array has a slot per PlaneType: slot 0
/// for every plane, then one per race.
/// </summary>
[SLua.CustomLuaClass]
public class PlaneSys
{
    public float[] additionAtk = new float[4];
    public float[] additionRestrain = new float[4];
    public float[] additionBossAtk = new float[4];
    public float[] additionPenetrate = new float[4];
    public float[] additionCritPro = new float[4];
    public float[] additionCrit = new float[4];
    public float[] additionBulletSpeed = new float[4];
    public float[] additionBulletSpeedPro = new float[4];
    public float[] additionAttackSpeed = new float[4];
    public float[] additionAttackSpeedPro = new float[4];

    public float[] additionBuffAtk = new float[4];
    public float[] additionBuffRestrain = new float[4];
    public float[] additionBuffBossAtk = new float[4];
    public float[] additionBuffPenetrate = new float[4];
    public float[] additionBuffCritPro = new float[4];
    public float[] additionBuffCrit = new float[4];
    public float[] additionBuffBulletSpeed = new float[4];
    public float[] additionBuffBulletSpeedPro = new float[4];
    public float[] additionBuffAttackSpeed = new float[4];
    public float[] additionBuffAttackSpeedPro = new float[4];

    private Transform tfPlaneTemp;
    private Transform tfEffectTemp;

    /// <summary>
    /// A helper transform under the battle's plane parent: set its position to a world position and
    /// read its localPosition to get the position in the plane parent.
    /// </summary>
    public Transform planeTemp
    {
        get { return KeepUnder(ref tfPlaneTemp, BattleManager.Instance.GetPlaneParent(), "planeTemp"); }
    }

    /// <summary>
    /// The same helper under the battle's effect parent.
    /// </summary>
    public Transform planeEffectTemp
    {
        get { return KeepUnder(ref tfEffectTemp, BattleManager.Instance.GetEffectParent(), "planeEffectTemp"); }
    }

    private static Transform KeepUnder(ref Transform temp, Transform parent, string name)
    {
        if (temp == null)
            temp = new GameObject(name).transform;
        if (temp.parent != parent)
            temp.SetParent(parent);
        return temp;
    }

    /// <summary>
    /// Type advantage: Zerg over Protoss, Protoss over Terran, Terran over Zerg. The shared slot has
    /// none.
    /// </summary>
    public bool IsRestrain(PlaneType attackType, PlaneType enemyType)
    {
        return (attackType == PlaneType.Zerg && enemyType == PlaneType.Protoss) ||
               (attackType == PlaneType.Protoss && enemyType == PlaneType.Terran) ||
               (attackType == PlaneType.Terran && enemyType == PlaneType.Zerg);
    }

    /// <summary>
    /// Nothing to do each frame: the helper getters keep their transforms under the current parents.
    /// </summary>
    public void Update(float dt)
    {
    }

    public void ClearData()
    {
        ClearDataForShuttle();
        if (tfPlaneTemp != null)
            Object.Destroy(tfPlaneTemp.gameObject);
        if (tfEffectTemp != null)
            Object.Destroy(tfEffectTemp.gameObject);
    }

    /// <summary>
    /// Zeroes every bonus.
    /// </summary>
    public void ClearDataForShuttle()
    {
        float[][] all = { additionAtk, additionRestrain, additionBossAtk, additionPenetrate, additionCritPro, additionCrit,
                          additionBulletSpeed, additionBulletSpeedPro, additionAttackSpeed, additionAttackSpeedPro,
                          additionBuffAtk, additionBuffRestrain, additionBuffBossAtk, additionBuffPenetrate, additionBuffCritPro, additionBuffCrit,
                          additionBuffBulletSpeed, additionBuffBulletSpeedPro, additionBuffAttackSpeed, additionBuffAttackSpeedPro };
        foreach (float[] a in all)
            System.Array.Clear(a, 0, a.Length);
    }
}
