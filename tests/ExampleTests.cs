/*
 * Runs the battle.lua sample beside the test binaries through Program.RunBattle and checks the
 * report: neither monster line keeps its listed hit points, and the guard reads 900 of 1000.
 */
using System;
using System.IO;
using Xunit;

public class ExampleTests
{
    [Fact]
    public void ExampleBattleHurtsTheMonstersAndTheGuard()
    {
        string[] report = Program.RunBattle(Path.Combine(AppContext.BaseDirectory, "battle.lua"), 300);
        Assert.NotEqual("Monster 101 hit points: 2000", report[0]);
        Assert.NotEqual("Monster 102 hit points: 4000", report[1]);
        Assert.Contains("Guard hit points: 900 of 1000", report);
    }
}
