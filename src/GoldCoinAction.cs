/*
 * Animates coin objects in two legs and then recycles them. Each GoldCoin carries a state number:
 * 0 is parked and idle, and 1 moves it toward stageFinalPos at a speed that grows each frame.
 * State 2 waits out delay and then flies it toward the shared _endPos, and 3 is done, when
 * onUpdate calls the callback, resets the coin and puts it back in the inactive list. InitGoldCoin
 * must run first, because it sets the prefab and parent that new coins are cloned from. With
 * bAutoNextStage false, a coin that finishes leg 1 stays in state 1 until GotoNextStage is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 金币飞行到金币栏的具体实现
/// </summary>
public class GoldCoin
{
    public Transform coin;
    public Transform coinIcon;
    public int state;
    public int iParam;
    public string sParam;
    public float speed;//预备动作（跳跃）速度
    public float delay;//预备动作（跳跃）延时
    public Vector3 stageFinalPos;//预备动作（跳跃）终点
}

[SLua.CustomLuaClass]
public class GoldCoinAction
{
    /// <summary>
    /// Starting speed for leg 1, written into a coin each time Reset runs.
    /// </summary>
    private float _goldSpeed = 300f;
    /// <summary>
    /// Fixed speed for leg 2.
    /// </summary>
    private float _speed = 300f;

    public delegate void MoveOverCallback(GameObject gameObject, int iParam, string sParam);
    private MoveOverCallback OnComplete;
    private Transform _goldCoinPrefab;
    private Transform _parent;//金币父节点
    private List<GoldCoin> _listUnActiveCoin;//不活动金币对象缓存列表
    private List<GoldCoin> _listActiveCoin;//活动金币对象缓存列表
    private List<float> _listFinalPosY;//飞金币y偏移量列表
    private Vector3 _endPos;

    private bool bAutoNextStage;//是否自动到下一步动作

    public GoldCoinAction(bool bAutoNextStage)
    {
        _listUnActiveCoin = new List<GoldCoin>();
        _listActiveCoin = new List<GoldCoin>();
        _listFinalPosY = new List<float>();
        this.bAutoNextStage = bAutoNextStage;
    }

    public void GotoNextStage()
    {
        // Raises the state of every active coin at once, whatever it is doing: a coin still moving
        // in leg 1 jumps to leg 2, and a coin in leg 2 becomes done and is finished on the next
        // onUpdate.
        for (int i = 0; i < _listActiveCoin.Count; i++)
        {
            _listActiveCoin[i].state++;
        }
    }

    public void ClearData()
    {
        _goldCoinPrefab = null;

        if (_listUnActiveCoin.Count > 0)
        {
            for (int i = 0; i < _listUnActiveCoin.Count; i++)
            {
                GoldCoin gold = _listUnActiveCoin[i];
                UnityEngine.Object.DestroyImmediate(gold.coinIcon.gameObject);
                UnityEngine.Object.DestroyImmediate(gold.coin.gameObject);
            }
            _listUnActiveCoin.Clear();
        }

        if (_listActiveCoin.Count > 0)
        {
            for (int i = 0; i < _listActiveCoin.Count; i++)
            {
                GoldCoin gold = _listActiveCoin[i];
                UnityEngine.Object.DestroyImmediate(gold.coinIcon.gameObject);
                UnityEngine.Object.DestroyImmediate(gold.coin.gameObject);
            }
            _listActiveCoin.Clear();
        }

        _listUnActiveCoin.Clear();
        _listActiveCoin.Clear();
        _listFinalPosY.Clear();
    }

    private void CoinBehaviorByState(GoldCoin gold, float dt)
    {
        Transform coinIcon = gold.coinIcon;
        if (gold.state == 1)//如果抛物线动作
        {
            // Leg 1 works in local space and speed grows by 100 per second; at speed 300 and dt
            // 0.02 the coin moves 6 units and speed becomes 302.
            gold.coin.localPosition = Vector3.MoveTowards(gold.coin.localPosition, gold.stageFinalPos, gold.speed * dt);
            gold.speed += 100f * dt;
        }
        else if (gold.state == 2)
        {
            if (gold.delay > 0)
            {
                gold.delay -= dt;
            }
            else
            {
                // Leg 2 works in world space toward _endPos and moves _speed * dt per frame once
                // delay has run down to zero or below.
                Vector3 direction = _endPos - gold.coin.position;
                direction = direction.normalized;
                gold.coin.Translate(direction * _speed * dt);
            }
        }

        if (StateIsComplete(gold))//动作执行完毕
        {
            if (bAutoNextStage)//如果自动到下一动作
            {
                gold.state++;
            }
            else
            {
                // Without auto-advance only leg 2 moves on here, so the end of leg 1 is left for
                // GotoNextStage.
                if (gold.state >= 2)//如果需要手动转下一动作
                {
                    gold.state++;
                }
            }
        }
    }

    private bool IsComplete(GoldCoin gold)
    {
        if (gold.state >= 3)//抵达状态，动作完全完成
        {
            return true;
        }
        return false;
    }

    private bool StateIsComplete(GoldCoin gold)//检测单次状态动作是否完毕
    {
        // Leg 1 counts as done within 1 unit of its local target, and leg 2 within 5 units of
        // _endPos in world space.
        if (gold.state == 1)
        {
            if (Vector3.Distance(gold.coin.localPosition, gold.stageFinalPos) <= 1)
            {
                return true;
            }
        }
        else if (gold.state == 2)
        {
            if (Vector3.Distance(gold.coin.position, _endPos) <= 5)
            {
                return true;
            }
        }
        return false;
    }

    private void Reset(GoldCoin gold)
    {
        // Resets state to 0 and speed to the current _goldSpeed; delay, iParam and sParam are left
        // for CoinBorn to overwrite.
        gold.coin.position = new Vector3(1000, 1000, 0);
        gold.coinIcon.localPosition = new Vector3(0f, 0f, 0.0f);
        gold.state = 0;
        gold.speed = _goldSpeed;
        gold.stageFinalPos = Vector3.zero;
    }

    public void InitSpeed(float goldSpeed, float preGoldMove)
    {
        // goldSpeed reaches a coin only through Reset, so a coin already parked keeps the old
        // leg-1 speed for its next flight; preGoldMove applies to all coins at once.
        _goldSpeed = goldSpeed;
        _speed = preGoldMove;
    }

    public void InitFinalPos(params float[] _params)
    {
        for (int i = 0; i < _params.Length; i++)
        {
            float p = _params[i];
            _listFinalPosY.Add(p);
        }
    }

    public void InitGoldCoin(Transform temp, Transform parent, int initCount, MoveOverCallback callback)
    {
        // Clones initCount coins up front; the prefab needs a child named Icon, because Reset
        // writes that child's position.
        UtilTools.ResetSpriteRenderShader(temp);
        _goldCoinPrefab = temp;
        _parent = parent;
        for (int i = 0; i < initCount; i++)
        {
            GoldCoin gold = CreateGoldCoin();
            _listUnActiveCoin.Add(gold);
        }
        OnComplete = callback;
    }

    public void SetEndPos(Vector3 endPos)
    {
        _endPos = endPos;
    }

    private GoldCoin CreateGoldCoin()
    {
        GoldCoin gold = new GoldCoin();
        Transform coin = UnityEngine.Object.Instantiate(_goldCoinPrefab, _parent);
        gold.coin = coin;
        gold.coinIcon = gold.coin.Find("Icon");
        Reset(gold);
        return gold;
    }

    /// <summary>
    /// 金币抛物线模式
    /// </summary>
    /// <param name="startPos">起始位置</param>
    /// <param name="stageFinalPos">抛物线弧顶位置</param>
    /// <param name="delay">延时转入下一个动作阶段的时间</param>
    public void CoinBorn(Vector3 startPos, Vector3 stageFinalPos, float delay, int iParam, string sParam)
    {
        GoldCoin gold = null;
        // Reuses the first inactive coin, or else clones a new one, so the number of coins can
        // grow past initCount.
        if (_listUnActiveCoin.Count > 0)
        {
            gold = _listUnActiveCoin[0];
            _listUnActiveCoin.RemoveAt(0);
        }
        else
        {
            gold = CreateGoldCoin();
        }

        gold.state = 1;
        gold.iParam = iParam;
        gold.sParam = sParam;
        // delay is spent only in leg 2, as a pause before the flight to _endPos.
        gold.delay = delay;
        gold.stageFinalPos = stageFinalPos;
        gold.coin.localPosition = startPos;
        _listActiveCoin.Add(gold);
    }

    public void onUpdate(float dt)
    {
        if (_listActiveCoin == null) return;
        if (_listActiveCoin.Count <= 0) return;

        List<GoldCoin> finishItems = new List<GoldCoin>();
        for (int i = 0; i < _listActiveCoin.Count; i++)
        {
            GoldCoin gold = _listActiveCoin[i];
            CoinBehaviorByState(gold, dt);
            if (IsComplete(gold))
            {
                finishItems.Add(gold);
            }
        }

        // Finished coins are gathered first because removing them inside the loop above would skip
        // the next coin; the callback runs before Reset, so it still sees the coin at its final
        // position.
        for (int i = 0; i < finishItems.Count; i++)
        {
            GoldCoin gold = finishItems[i];
            if (OnComplete != null)
            {
                OnComplete(gold.coin.gameObject, gold.iParam, gold.sParam);
            }

            Reset(gold);
            _listActiveCoin.Remove(gold);
            _listUnActiveCoin.Add(gold);
        }
    }
}
