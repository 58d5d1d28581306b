// Stands in for the game's Android activity, the Java side behind UnityPlayer.currentActivity, which can't run here.
// The engine stand-in's AndroidJavaObject calls its methods by name. Billing is not rebuilt: it answers unpaid, and
// only a test's own call may mark a purchase paid. The leaderboard is not rebuilt: the last score is kept and printed.
using System;
using UnityEngine;

public class AndroidActivity
{
    int balance, coinsOrdered, coinsBought;

    /// <summary>The last score sent to the leaderboard.</summary>
    public int score { get; private set; }

    public int GetYear() => DateTime.Now.Year;
    public int GetMonth() => DateTime.Now.Month;
    public int GetDay() => DateTime.Now.Day;
    public int GetHour() => DateTime.Now.Hour;
    public int GetMinutes() => DateTime.Now.Minute;

    /// <summary>One coin for each 10 whole minutes since {year, month, day, hour, minutes}; 0 for no time saved or one ahead.</summary>
    public int GetFreeCoinsYMDHM(int[] time)
    {
        if (time[0] == 0) return 0;
        double minutes = (DateTime.Now - new DateTime(time[0], time[1], time[2], time[3], time[4], 0)).TotalMinutes;
        return minutes < 0 ? 0 : (int)minutes / 10;
    }

    /// <summary>{balance, coins, price}: the purchase goes to billing, which leaves it unpaid.</summary>
    public void BuyCoins(int[] order)
    {
        balance = order[0];
        coinsOrdered = order[1];
        coinsBought = 0;
        Console.WriteLine("billing: " + order[1] + " coins for " + order[2] + " asked, not paid");
    }

    /// <summary>Only a test calls this: billing reports the purchase paid.</summary>
    public void MarkPaid() => coinsBought = coinsOrdered;

    public int GetBoughtCoins() => coinsBought;
    public int GetICoinRemain() => balance + coinsBought;
    public void ClearBoughtCoins() => coinsOrdered = coinsBought = 0;

    public void SetScorePapaya(int[] xp)
    {
        score = xp[0];
        Console.WriteLine("leaderboard: score " + score);
    }

    /// <summary>The activity finishes, and the app quits.</summary>
    public void EndGame() => Application.Quit();

    public void Launch() => Console.WriteLine("activity: Launch asked");
}
