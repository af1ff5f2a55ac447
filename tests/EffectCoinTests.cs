/*
 * Checks two battle visual systems on the test scene: the boom effect pool and the gold-coin
 * actions that fly coins to a bar. The effect test makes a one-object pool, plays it, finds the
 * pooled copy under the Effects parent, runs frames until the copy is back, then clears the
 * system. The coin tests register actions by name on the GoldCoinManager singleton through the
 * shared Coins helper, launch coins with CoinBorn and record each arrival callback. They clear the
 * manager first because its actions outlive each test.
 */
using UnityEngine;
using Xunit;

public class EffectCoinTests
{
    [Fact]
    public void EffectsPlayFromTheirPoolAndGoBackWhenDone()
    {
        BattleManager battle = Scene.Reset();
        // At the default 1/60 s frame, the 31 frames run below are just over the 0.5 passed here,
        // after which the copy is expected back in the pool.
        battle.boomEffectSys.InitBoomPool("boom", new GameObject("boom"), Scene.Effects, 1, 0, 0.5f);
        // The last argument becomes the uniform local scale, as the asserts check.
        battle.boomEffectSys.PlayBoom(new Vector3(10, 20, 0), "boom", 2f);
        GameObject boom = Scene.Effects.Find("boom(Clone)").gameObject;
        Assert.True(boom.activeSelf);
        Assert.Equal(new Vector3(10, 20, 0), boom.transform.localPosition);
        Assert.Equal(new Vector3(2, 2, 2), boom.transform.localScale);
        // EffectsOut drains the pool and refills it, so it counts copies out without moving them;
        // its size of 1 matches this pool.
        Assert.Equal(1, Scene.EffectsOut("boom", 1));

        // An unknown pool name only logs an error; nothing is thrown.
        Assert.Contains("Error", Scene.Log(() => battle.boomEffectSys.PlayBoom(Vector3.zero, "unknown", 1f)));

        Scene.Frames(31);
        Assert.False(boom.activeSelf);
        Assert.Equal(0, Scene.EffectsOut("boom", 1));

        // ClearData both empties the pool and destroys the copy, so the engine's overloaded ==
        // reports it null.
        battle.boomEffectSys.ClearData();
        Assert.Null(ObjectPools.Instance.GetObj("boom"));
        Assert.True(boom == null);
    }

    /// <summary>
    /// Each arrival is recorded as the int parameter followed by the string one: 7 and "gold" give
    /// "7gold".
    /// </summary>
    static GoldCoinAction Coins(string name, bool auto, System.Collections.Generic.List<string> arrived)
    {
        GameObject coin = new GameObject("Coin");
        new GameObject("Icon").transform.SetParent(coin.transform);
        GoldCoinAction action = GoldCoinManager.Instance.AddCoinAction(name, auto);
        action.InitSpeed(300f, 300f);
        action.InitFinalPos(10f, 20f);
        action.InitGoldCoin(coin.transform, new GameObject("Bar").transform, 1, (obj, iParam, sParam) => arrived.Add(iParam + sParam));
        action.SetEndPos(new Vector3(200, 200, 0));
        return action;
    }

    [Fact]
    public void CoinsArcWaitAndFlyToTheBar()
    {
        GoldCoinManager.Instance.ClearData();
        System.Collections.Generic.List<string> arrived = new System.Collections.Generic.List<string>();
        GoldCoinAction action = Coins("coins", true, arrived);
        // A second add under a name in use returns null and keeps the first action.
        Assert.Null(GoldCoinManager.Instance.AddCoinAction("coins", false));
        Assert.Same(action, GoldCoinManager.Instance.GetCoinAction("coins"));

        action.CoinBorn(Vector3.zero, new Vector3(0, 60, 0), 0.2f, 7, "gold");
        action.CoinBorn(new Vector3(10, 0, 0), new Vector3(10, 60, 0), 0.2f, 8, "gold");
        // 40 frames is too soon for either coin; 100 frames in all is enough for both.
        Scene.Frames(40);
        Assert.Empty(arrived);
        Scene.Frames(60);
        // Sorted because the two coins may land in either order.
        arrived.Sort();
        Assert.Equal(new[] { "7gold", "8gold" }, arrived);

        GoldCoinManager.Instance.RemoveCoinAction("coins");
        Assert.Null(GoldCoinManager.Instance.GetCoinAction("coins"));
    }

    [Fact]
    public void WithoutAutoAdvanceACoinHoldsAtTheArcTopUntilTold()
    {
        GoldCoinManager.Instance.ClearData();
        System.Collections.Generic.List<string> arrived = new System.Collections.Generic.List<string>();
        GoldCoinAction action = Coins("manual", false, arrived);
        action.CoinBorn(Vector3.zero, new Vector3(0, 60, 0), 0f, 1, "");
        Scene.Frames(120);
        Assert.Empty(arrived);
        action.GotoNextStage();
        Scene.Frames(120);
        // An empty string parameter leaves only the number, "1".
        Assert.Equal(new[] { "1" }, arrived);

        GoldCoinManager.Instance.ClearData();
        Assert.Null(GoldCoinManager.Instance.GetCoinAction("manual"));
    }
}
