// The older landscape screen: AllStatus with CoinDestroy, SpecialPrize, MoveMesh and QuitKey, as the example joins them.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AllStatusTests : Play
{
    /// <summary>The coin stock: nothing on screen shows it.</summary>
    static int Stock() => (int)typeof(AllStatus).GetField("i_coin_remain", BindingFlags.NonPublic | BindingFlags.Instance)
        .GetValue(GameObject.Find("UI show").GetComponent<AllStatus>());

    /// <summary>
    /// This counts prizes by name prefix, so every prize object counts, whatever follows the
    /// prefix.
    /// </summary>
    static int Prizes() => Engine.objects.Count(o => o.name.StartsWith("r_prize"));

    Host Playing()
    {
        Host host = Load(old: true);
        // This is the same touch that takes the welcome screen to the launch screen in the first
        // test.
        host.Tap(10, 470);
        return host;
    }

    [Fact]
    public void ATouchLeavesTheWelcomeScreen()
    {
        Host host = Load(old: true);
        Assert.True(Painted("t_free_coin"));
        Assert.Equal("Welcome to xxx\nNice meeting you!", Label("Welcome"));
        host.Tap(10, 470);
        Assert.True(Painted("launch"));
    }

    [Fact]
    public void TapsInTheDropZoneDropCoinsFromTheStockFourABurst()
    {
        Host host = Playing();
        // Five taps give only four coins because the fifth finds the burst empty. The stock falls
        // from 999 to 995.
        for (int i = 0; i < 5; i++) host.Tap(200, 200);
        Assert.Equal(4, Objects("r_coin").Length);
        Assert.Equal(995, Stock());
        // After 3.1 s the burst has refilled, so the next tap drops a fifth coin. After two more
        // seconds all five rest at y = 1.
        host.Wait(3.1f);
        host.Tap(200, 200);
        host.Wait(2);
        Assert.Equal(5, Objects("r_coin").Count(c => c.transform.position.y == 1));
        Assert.Contains("time = ", GameObject.Find("GUI Text").guiText.text);
    }

    [Fact]
    public void ThePrizeScreenOpensAndCloses()
    {
        Host host = Playing();
        host.Tap(440, 30);
        Assert.True(Painted("t_a_prizes[0]"));
        host.Tap(10, 470);
        Assert.True(Painted("launch"));
    }

    [Fact]
    public void APrizeFallsEveryTenDropsAtMostTwoAtOnce()
    {
        Host host = Playing();
        host.Drop(9, 200, 200);
        // Nine drops bring no prize. The tenth brings one, and 20 more (two prizes' worth) still
        // leave only two on the table.
        Assert.Equal(0, Prizes());
        host.Drop(1, 200, 200);
        host.Wait(2);
        Assert.Equal(1, Prizes());
        host.Drop(20, 200, 200);
        host.Wait(2);
        Assert.Equal(2, Prizes());
    }

    [Fact]
    public void The320x480LayoutMovesTheZones()
    {
        // At 320x480 the drop zone sits at (120, 80) and the prize button at (280, 30). At the
        // default size the same tap drops nothing.
        Host host = Load(old: true, width: 320, height: 480);
        host.Tap(10, 470);
        host.Tap(120, 80);
        Assert.Single(Objects("r_coin"));
        host.Tap(280, 30);
        Assert.True(Painted("t_a_prizes[0]"));
        host = Playing();
        host.Tap(120, 80);
        Assert.Empty(Objects("r_coin"));
    }

    [Fact]
    public void CoinsOffTheFrontReturnToTheStock()
    {
        Host host = Playing();
        host.Drop(2, 200, 200);
        host.Wait(2);
        // Pushed off the front, both coins return, so the stock is back at 999. A coin pushed
        // sideways with (0, 10) vanishes too, but the stock stays at 998.
        host.Push(-17, 0);
        host.Wait(1);
        Assert.Empty(Objects("r_coin"));
        Assert.Equal(999, Stock());
        host.Drop(1, 200, 200);
        host.Wait(2);
        host.Push(0, 10);
        host.Wait(1);
        Assert.Empty(Objects("r_coin"));
        Assert.Equal(998, Stock());
    }

    [Fact]
    public void APrizeOffTheFrontPaysAndFreesItsPlace()
    {
        Host host = Playing();
        host.Drop(20, 200, 200);
        host.Wait(2);
        Assert.Equal(2, Prizes());
        host.Push(-17, 0);
        host.Wait(1);
        Assert.Equal(0, Prizes());
        // The 20 drops cost 20, the twenty coins pushed off return 20, and the two prizes together
        // pay 20 more.
        Assert.Equal(999 - 20 + 20 + 20, Stock());
        // Ten more drops bring one prize again, so prizes that fell off no longer count toward the
        // limit of two.
        host.Drop(10, 200, 200);
        host.Wait(2);
        Assert.Equal(1, Prizes());
    }

    [Fact]
    public void ThePusherMeshSweepsBetweenZeroAnd4_27()
    {
        Host host = Load(old: true);
        Transform mesh = GameObject.Find("tuijinbi_plus/Mesh").transform;
        float min = 0, max = 0;
        for (int i = 0; i < 300; i++)
        {
            host.Frames(1);
            min = System.Math.Min(min, mesh.position.x);
            max = System.Math.Max(max, mesh.position.x);
        }
        // Over 300 frames the mesh's x stays between about 0 and 4.27, with a small margin at each
        // end.
        Assert.InRange(min, -0.1f, 0);
        Assert.InRange(max, 4.27f, 4.4f);
    }

    [Fact]
    public void TheClearKeyQuits()
    {
        Host host = Load(old: true);
        host.Key(KeyCode.Escape);
        // Escape alone doesn't stop the engine; only Clear does.
        Assert.False(Engine.Stopped);
        host.Key(KeyCode.Clear);
        Assert.True(Engine.Stopped);
    }
}
