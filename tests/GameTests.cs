using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
    [Fact]
    public void TapOnTheTableDropsACoinThatLandsAndCostsOne()
    {
        Host host = Playing();
        Assert.Equal(58, Balance());
        host.Tap(240, 290);
        host.Wait(2);
        GameObject coin = Objects("r_coin").Single();
        Assert.Equal(1, coin.transform.position.y);
        Assert.Equal(57, Balance());
    }
}
