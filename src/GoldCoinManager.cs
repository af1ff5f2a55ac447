/*
 * Registry of GoldCoinAction objects by name, kept on a singleton. AddCoinAction creates and
 * registers an action, and GetCoinAction looks one up. RemoveCoinAction and ClearData destroy an
 * action's coins before dropping its entry, and Update advances every registered action by
 * Time.deltaTime.
 */
using System.Collections.Generic;
using Utils;
using UnityEngine;

[SLua.CustomExLuaClass]
public class GoldCoinManager : Singleton<GoldCoinManager>
{
    private Dictionary<string, GoldCoinAction> _dicGoldCoinAction = new Dictionary<string, GoldCoinAction>();
    public GoldCoinAction AddCoinAction(string name, bool bAutoNextStage)
    {
        GoldCoinAction coin = new GoldCoinAction(bAutoNextStage);
        // A duplicate name logs an error and returns null; the action built above is discarded and
        // the existing one is kept.
        if (_dicGoldCoinAction.ContainsKey(name))
        {
            Debug.LogError("已经有相同名字的CoinAction了！！！");
            return null;
        }
        _dicGoldCoinAction.Add(name, coin);
        return coin;
    }

    public GoldCoinAction GetCoinAction(string name)
    {
        if (_dicGoldCoinAction.ContainsKey(name))
        {
            return _dicGoldCoinAction[name];
        }
        return null;
    }

    public void RemoveCoinAction(string name)
    {
        if (_dicGoldCoinAction.ContainsKey(name))
        {
            _dicGoldCoinAction[name].ClearData();
            _dicGoldCoinAction.Remove(name);
        }
    }

    public void ClearData()
    {
        var iter = _dicGoldCoinAction.GetEnumerator();
        // The loop is bounded by Count and steps the enumerator once per pass, so each entry is
        // visited once.
        for (int i = 0; i < _dicGoldCoinAction.Count; i++)
        {
            if (iter.MoveNext())
            {
                GoldCoinAction action = iter.Current.Value;
                if (action != null)
                {
                    action.ClearData();
                }
            }
        }

        _dicGoldCoinAction.Clear();
    }


    /// <summary>
    /// Registered actions only move while this runs, since it is the only caller of their onUpdate
    /// here.
    /// </summary>
    private void Update()
    {
        var iter = _dicGoldCoinAction.GetEnumerator();
        for (int i = 0; i < _dicGoldCoinAction.Count; i++)
        {
            if (iter.MoveNext())
            {
                GoldCoinAction action = iter.Current.Value;
                if (action != null)
                {
                    action.onUpdate(Time.deltaTime);
                }
            }
        }
    }

    private void Awake()
    {
        _dicGoldCoinAction.Clear();
    }
}
