// The Android activity's part of the game, through FrenziedControl as the example joins it.
using System;
using UnityEngine;
using Xunit;

public class ActivityTests : Play
{
    /// <summary>Saved as a pause 25 minutes ago saves it: two coins earned while away.</summary>
    void PausedAgo(int balance)
    {
        // The pause is dated 25 minutes back, so start-up finds two whole offline periods of ten
        // minutes (the rate the welcome screen shows) and adds two coins.
        DateTime t = DateTime.Now.AddMinutes(-25);
        Saved(("i_coin_remain", balance), ("last_year", t.Year), ("last_month", t.Month), ("last_day", t.Day),
              ("last_hour", t.Hour), ("last_minutes", t.Minute));
    }

    [Fact]
    public void CoinsEarnedWhileAwayAreAddedAtStartUpAndOnResume()
    {
        PausedAgo(50);
        Host host = Load();
        // 50 plus the two coins gives 52. Nothing is saved between start-up and the resume, so the
        // resume counts the same 25 minutes again and gives 54.
        Assert.Contains("您现在拥有 52 金币!", Label("您现在拥有"));
        host.Resume();
        host.Frames(1);
        Assert.Contains("您现在拥有 54 金币!", Label("您现在拥有"));
    }

    [Fact]
    public void CoinsEarnedWhileAwayStopAtTheDailyCap()
    {
        // 59 plus two would be 61, so the free coins stop at the cap of 60.
        PausedAgo(59);
        Load();
        Assert.Contains("您现在拥有 60 金币!", Label("您现在拥有"));
        // A balance already over the cap stays as it is and is not cut down to 60.
        PausedAgo(80);
        Load();
        Assert.Contains("您现在拥有 80 金币!", Label("您现在拥有"));
    }

    [Fact]
    public void AnUnpaidPurchaseBuysNothingAndKeepsTheBalance()
    {
        Host host = Playing();
        host.Tap(410, 170);
        host.Tap(240, 137);
        Assert.Equal("您购买了 0 金币!\n\n您现在拥有 58 金币!", Label("您购买了"));
        host.Tap(240, 620);
        Assert.Equal(58, Balance());
    }

    [Fact]
    public void APaidPurchaseAddsItsCoins()
    {
        Host host = Playing();
        host.Tap(410, 170);
        host.Tap(240, 250);
        host.activity.MarkPaid();
        host.Frames(1);
        Assert.Equal("您购买了 1200 金币!\n\n您现在拥有 1258 金币!", Label("您购买了"));
        host.Tap(240, 620);
        // Balance reads only the three HUD digits, so 1258 reads as 258. GetBoughtCoins then
        // returns 0, so the bought coins are added once.
        Assert.Equal(258, Balance());
        Assert.Equal(0, host.activity.GetBoughtCoins());
    }

    [Fact]
    public void APauseSavesTheClocksTimeAndSendsTheScore()
    {
        Host host = Playing();
        host.Tap(120, 290);
        host.Wait(2);
        host.Push(-14, 0);
        host.Wait(1);
        host.Pause();
        DateTime now = DateTime.Now;
        Assert.Equal(now.Year, Pref("last_year"));
        Assert.Equal(now.Day, Pref("last_day"));
        // This counts minutes since midnight, so the saved time may trail the clock by one if a
        // minute turns between the pause and this check.
        Assert.InRange(now.Hour * 60 + now.Minute - Pref("last_hour") * 60 - Pref("last_minutes"), 0, 1);
        Assert.Equal(1, host.activity.score);
    }

    [Fact]
    public void TheQuitDialogsYesEndsTheActivity()
    {
        Host host = Playing();
        host.Tap(240, 290);
        host.Key(KeyCode.Escape);
        host.Tap(170, 545);
        Assert.True(Engine.Stopped);
        // The tap at 290 drops one coin, leaving 57. The Yes of the quit dialog saves that
        // balance.
        Assert.Equal(57, Pref("i_coin_remain"));
    }

    [Fact]
    public void AScreenUnder480x800EndsTheActivity()
    {
        Load(width: 480, height: 700);
        Assert.True(Engine.Stopped);
    }
}
