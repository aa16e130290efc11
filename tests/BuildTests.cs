/*
 * Checks that the enemy data loader reads a tab-separated asset with a header row, keeps the rows
 * before the end marker and ignores the row after it.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The first game code on the engine stand-in: enemy stats read from their text asset.
/// </summary>
public class BuildTests
{
    public BuildTests()
    {
        // Each test starts from a reset engine.
        Engine.Reset();
    }

    [Fact]
    public void ZombieDataReadsStatsRowsUntilEnd()
    {
        Engine.RegisterAsset("Data/ZombieData/texttest", new TextAsset(
            "region\ttype\tvariant\tlife\tdamage\tspeed\tframeRate\tarmor\n" +
            "1\t011001\t0\t100\t5\t0.5\t8\t1\n" +
            "1\t011001\t1\t150\t7\t0.4\t8\t2\n" +
            "end\n" +
            "1\t011002\t0\t9\t9\t9\t9\t9\n"));

        ZombieData.init();

        Assert.Equal(2, ZombieData.zombieData.Count);
        // The key is the second row's region "1", type "011001" and variant "1" written together.
        ZombieProperty second = ZombieData.zombieProperties["10110011"];
        Assert.Equal(ZombieType.Normal_0_1001, second.type);
        Assert.Equal(150, second.life);
        Assert.Equal(0.4f, second.speed);
        Assert.Equal(1, ZombieData.zombieTypeProperties[ZombieType.Normal_0_1001]);
    }
}
