/*
 * Holds one instance each of the plane, main plane, sub plane, monster, bullet and explosion
 * systems, and updates them in a fixed order each Update when neither the pause flag nor a missing
 * Init stops it. Init must run before Update, ClickScreen or ClearDataForShuttle, because those
 * use the system fields that Init fills. ClearAllData resets the scene parents and the pause flag,
 * and clears the systems plus the shared coin, object and bullet pools. It leaves the systems
 * allocated, so a later Init does nothing. Mouse presses that land outside UI make the main plane
 * fire and notify the Lua battle controller.
 */
using UnityEngine;
using System.Collections.Generic;
using Utils;
using UI.Controller;

[SLua.CustomExLuaClass]
public class BattleManager : Singleton<BattleManager> {
    public PlaneSys planeSys;
    public SubPlaneSys subPlaneSys;
    public MonsterPlaneSys monsterPlaneSys;
    public BulletSys bulletSys;
    public MainPlaneSys mainPlaneSys;
    public BoomEffectSys boomEffectSys;
    private bool bPause = false;
    private bool bInit = false;

    Transform tfPlaneParent;
    Transform tfEffectParent;

    /// <summary>
    /// Guarded by bInit, so repeated calls keep the existing systems and their data; ClearAllData
    /// never resets bInit.
    /// </summary>
    public void Init() {
        if (bInit) return;
        planeSys = new PlaneSys();
        mainPlaneSys = new MainPlaneSys();
        subPlaneSys = new SubPlaneSys();
        monsterPlaneSys = new MonsterPlaneSys();
        bulletSys = new BulletSys();
        boomEffectSys = new BoomEffectSys();
        bInit = true;
    }
    
    public void ClearAllData(){
        tfPlaneParent = null;
        tfEffectParent = null;
        bPause = false;
        // Skipped before Init because the system fields are still null; the parent transforms and
        // the pause flag are reset either way.
        if (bInit) {
            planeSys.ClearData();
            mainPlaneSys.ClearData();
            subPlaneSys.ClearData();
            monsterPlaneSys.ClearData();
            bulletSys.ClearData();
            boomEffectSys.ClearData();
            GoldCoinManager.Instance.ClearData();
			ObjectPools.Instance.ClearData();
			BulletPoolsMgr.Instance.ClearData();
            Debug.Log("清空所有数据C#");
        }
    }

    public void ClearDataForShuttle()
    {        
        // Has no bInit guard, so Init must have run first. Only the plane, main plane and sub
        // plane systems are cleared here; monsters, bullets and effects stay.
        planeSys.ClearDataForShuttle();
        mainPlaneSys.ClearDataForShuttle();
        subPlaneSys.ClearDataForShuttle();
    }

    public void SetParent(Transform planeParent, Transform effectParent) {
        tfPlaneParent = planeParent;
        tfEffectParent = effectParent;
    }

    public Transform GetPlaneParent() {
        return tfPlaneParent;
    }

    public Transform GetEffectParent() {
        return tfEffectParent;
    }

    public void SetBattlePause(bool pause) {
        bPause = pause;
    }

    /// <summary>
    /// Returns the pause flag, so true means paused.
    /// </summary>
    public bool GetBattleState() {
        return bPause;
    }


    public void ClickScreen() {
        mainPlaneSys.FireBullet();
        UIManager.CallLuaFuncParam("Battle:ClickScreen", "", ControllerType.Battle);
    }
    // Update is called once per frame
    void Update() {
        if (bPause) return;
        if (!bInit) return;
        // Every system gets the same delta in this order; input is read only after all of them,
        // and not at all while paused or before Init.
        planeSys.Update(Time.deltaTime);
        mainPlaneSys.Update(Time.deltaTime);
        subPlaneSys.Update(Time.deltaTime);
        monsterPlaneSys.Update(Time.deltaTime);
        bulletSys.Update(Time.deltaTime);
        boomEffectSys.Update(Time.deltaTime);

        if (Input.GetMouseButtonDown(0))
        {
            // Presses over UI are ignored, so a tap on a button does not also fire.
            if (!UtilTools.ClickUI())
                ClickScreen();
        }
    }
    /// <summary>
    /// Raycasts through the current EventSystem at the mouse position and reports whether anything
    /// was hit; EventSystem.current must exist.
    /// </summary>
    public static bool IsPointerOverGameObject()
    {
        UnityEngine.EventSystems.PointerEventData eventData = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        eventData.pressPosition = Input.mousePosition;
        eventData.position = Input.mousePosition;

        List<UnityEngine.EventSystems.RaycastResult> list = new List<UnityEngine.EventSystems.RaycastResult>();

        UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventData, list);
        return list.Count > 0;
    }
}
