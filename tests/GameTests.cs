// The game's scene (FrenziedControl and the pieces that report to it), played as the example joins it.
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
    [Fact]
    public void StartUpRestoresProgressAndTheBonusesOfThePrizeSets()
    {
        // Level 12 with 50 of 100 points, and set 4 held at 2, 2, 2 and 3, so every part of that
        // set is owned.
        Saved(("i_coin_remain", 40), ("i_your_current_level", 12), ("i_your_level_count", 50), ("i_current_level_needing", 100),
              ("i_a_prize4_0", 2), ("i_a_prize4_1", 2), ("i_a_prize4_2", 2), ("i_a_prize4_3", 3));
        Host host = Load();
        Assert.Contains("您现在拥有 40 金币!", Label("您现在拥有"));
        // With the whole of set 4 owned, the cap reads 103 instead of the 60 shown with no prefs.
        Assert.Contains("免费金币产生上限: 103 金币", Label("您现在拥有"));
        host.Tap(240, 620);
        // Level 12 is drawn as two digits: 1 at x 270 and 2 at x 300.
        Assert.Equal(1, Digit("t_snums", 270));
        Assert.Equal(2, Digit("t_snums", 300));
        // The full bar is 194 wide, so 50 of 100 points gives 194 · 50 / 100 = 97.
        Assert.Equal(97, Progress());
    }

    [Fact]
    public void OffAndroidTheBalanceIs9999()
    {
        Saved(("i_coin_remain", 40));
        Load(desktop: true);
        // Off Android the balance shows 9999 even though 40 is saved.
        Assert.Contains("您现在拥有 9999 金币!", Label("您现在拥有"));
    }

    [Fact]
    public void AScreenUnder480x800Quits()
    {
        Load(desktop: true, width: 320, height: 480);
        Assert.True(Engine.Stopped);
    }

    [Fact]
    public void WelcomeScreenShowsTheRatesAndContinueStartsPlay()
    {
        Host host = Load();
        string text = Label("您现在拥有");
        Assert.Contains("不在线: 10分钟", text);
        Assert.Contains("在线时: 45秒", text);
        Assert.Contains("免费金币产生上限: 60 金币", text);
        Assert.True(Painted("t_continue"));
        host.Tap(240, 620);
        Assert.False(Painted("t_continue"));
        Assert.True(Painted("t_tap_here"));
        // With no prefs saved, play starts at 58 coins.
        Assert.Equal(58, Balance());
    }

    [Fact]
    public void TheVoiceButtonTurnsTheSoundsOffAndOn()
    {
        Host host = Load();
        Assert.True(Painted("t_voiceOn"));
        host.Tap(455, 25);
        Assert.True(Painted("t_voiceOff"));
        host.Tap(455, 25);
        Assert.True(Painted("t_voiceOn"));
    }

    [Fact]
    public void TapOnTheTableDropsACoinThatLandsAndCostsOne()
    {
        Host host = Playing();
        host.Tap(240, 290);
        host.Wait(2);
        GameObject coin = Objects("r_coin").Single();
        Assert.Equal(1, coin.transform.position.y);
        Assert.Equal(57, Balance());
        Assert.False(Painted("t_tap_here"));

        // On a taller screen the table is drawn lower, and a tap where it is drawn still drops a coin.
        Host tall = Load(width: 480, height: 960);
        // The continue button scales with height: 620 · 960 / 800 = 744.
        tall.Tap(240, 744);
        tall.Tap(240, 440);
        Assert.Single(Objects("r_coin"));
    }

    [Fact]
    public void FourDropsABurstRefilledThreeSecondsAfterTheLast()
    {
        Host host = Playing();
        // Drop waits only after every fourth tap, so these three drops and the two taps that
        // follow come in one burst. The fifth tap drops nothing.
        host.Drop(3);
        host.Tap(240, 290);
        host.Tap(240, 290);
        Assert.Equal(4, Objects("r_coin").Length);
        // Each coin used is drawn as a blue panda. Red pandas return only after 3 s, which these
        // two waits of 2.5 s and 3.1 s bracket.
        Assert.Equal(4, Engine.painted.Count(p => p.what == "t_panda_blue"));
        host.Wait(2.5f);
        Assert.False(Painted("t_panda_red"));
        host.Wait(0.6f);
        Assert.Equal(4, Engine.painted.Count(p => p.what == "t_panda_red"));
        host.Tap(240, 290);
        Assert.Equal(5, Objects("r_coin").Length);
        // One tap uses one refilled coin, leaving three red.
        Assert.Equal(3, Engine.painted.Count(p => p.what == "t_panda_red"));
    }

    [Fact]
    public void OffAndroidAMouseClickDropsACoin()
    {
        Host host = Load(desktop: true);
        host.Click(240, 620);
        host.Click(240, 290);
        Assert.Single(Objects("r_coin"));
    }

    [Fact]
    public void TheCoinButtonCyclesAsTheBalanceAllowsAndStepsDown()
    {
        Host host = Playing();
        // With 58 coins the button goes 1, 2, then back to 0. Two more taps select coin 2, which
        // drops as r_coin_10.
        host.Tap(430, 250);
        Assert.True(Painted("t_which_coin[1]"));
        host.Tap(430, 250);
        Assert.True(Painted("t_which_coin[2]"));
        host.Tap(430, 250);
        Assert.True(Painted("t_which_coin[0]"));
        host.Tap(430, 250);
        host.Tap(430, 250);
        host.Drop(5);
        Assert.Equal(5, Objects("r_coin_10").Length);
        host.Wait(1);
        // Five drops of coin 2 cost 50, leaving 8. That is below the next drop's price, so the
        // button steps down to coin 1.
        Assert.Equal(8, Balance());
        Assert.True(Painted("t_which_coin[1]"));
        host.Drop(1);
        host.Wait(1);
        // One coin 1 drop takes 8 to 3, so it costs 5. The button steps down to coin 0 and stays
        // there when tapped.
        Assert.Equal(3, Balance());
        Assert.True(Painted("t_which_coin[0]"));
        host.Tap(430, 250);
        Assert.True(Painted("t_which_coin[0]"));
    }

    [Fact]
    public void PiecesOffTheFrontPayAndLightALamp()
    {
        Host host = Playing();
        host.Tap(120, 290);
        host.Wait(2);
        host.Push(-14, 0);
        host.Wait(1);
        Assert.Empty(Objects("r_coin"));
        // The coin dropped at 120 costs one and pays one back, so the balance stays 58. The bar
        // shows one point of the 50 needed: 194 / 50.
        Assert.Equal(58, Balance());
        Assert.True(Painted("t_leftlight"));
        Assert.False(Painted("t_rightlight"));
        Assert.Equal(194f / 50, Progress(), 3);
        host.Tap(360, 290);
        host.Wait(2);
        host.Push(-14, 0);
        host.Wait(1);
        Assert.True(Painted("t_rightlight"));
    }

    [Fact]
    public void PiecesOffTheSidePayOnlyWhileTheSideLightsAreOn()
    {
        Host host = Playing(desktop: true);
        host.Drop(29);
        host.Wait(2);
        host.Push(0, 7);
        host.Wait(5);
        // Desktop starts at 9999. 29 drops leave 9970, read as 970. Pushing sideways with the side
        // lights off pays nothing.
        Assert.Equal(970, Balance());
        host.Drop(2);
        // The thirtieth drop lights the side lights. With the 31st drop the balance is 968, and a
        // side push now pays both coins back: 970.
        Assert.True(PaintedFrame("t_sideslight"));
        host.Wait(2);
        Assert.Equal(968, Balance());
        host.Push(0, 7);
        host.Wait(1);
        Assert.Equal(970, Balance());
    }

    [Fact]
    public void PointsOverTheLevelsNeedLevelUpWithAPrizeAndFiveCoins()
    {
        Host host = Playing(desktop: true);
        host.Tap(430, 250);
        host.Tap(430, 250);
        host.Drop(5);
        host.Wait(2);
        host.Push(-14, 0);
        host.Wait(1);
        Assert.Equal(0, Digit("t_snums", 300));
        // Five drops of coin 2 fill the bar to its full 194 without a level-up. The sixth drop
        // passes the need, so the level becomes 1 and the bar starts from 0.
        Assert.Equal(194, Progress());
        host.Drop(1);
        host.Wait(2);
        host.Push(-14, 0);
        host.Wait(0.5f);
        Assert.Equal(1, Digit("t_snums", 300));
        Assert.Equal(0, Progress());
        Assert.True(PaintedFrame("texiao_level_up"));
        Assert.Single(Engine.objects, o => o.name.StartsWith("r_prizes"));
        // The level-up drops one prize and five coins.
        Assert.Equal(5, Objects("r_coin").Length);
    }

    [Fact]
    public void BothLampsRollTheEyesAndAMatchingPairDropsItsReward()
    {
        // Seed 5 makes the two rolled eyes match. Seed 1 in the next test doesn't, so nothing is
        // cloned.
        Host host = Playing(seed: 5);
        host.Tap(120, 290);
        host.Tap(360, 290);
        host.Wait(2);
        host.Push(-14, 0);
        host.Wait(1);
        Assert.True(Painted("t_roll_b"));
        Assert.True(PaintedFrame("t_rolleyes"));
        host.Wait(5);
        // The matching pair drops two XP coins, then both lamps go out and the panda looks normal
        // again.
        Assert.Equal(2, Objects("r_coin_xp").Length);
        Assert.True(Painted("t_normal_b"));
        Assert.False(Painted("t_leftlight"));
        Assert.False(Painted("t_rightlight"));
    }

    [Fact]
    public void AnUnmatchedPairDropsNothing()
    {
        Host host = Playing(seed: 1);
        host.Tap(120, 290);
        host.Tap(360, 290);
        host.Wait(2);
        host.Push(-14, 0);
        host.Wait(6);
        Assert.DoesNotContain(Engine.objects, o => o.name.EndsWith("(Clone)"));
        Assert.False(Painted("t_leftlight"));
    }

    /// <summary>Thirty drops bring a special piece (which the seed chooses), then everything is pushed off the front.</summary>
    Host Special(int seed, string piece)
    {
        // A desktop balance of 9999 means 30 drops never run out of coins.
        Host host = Playing(desktop: true, seed: seed);
        host.Drop(30);
        host.Wait(2);
        Assert.Single(Objects(piece));
        Assert.True(PaintedFrame("t_sideslight"));
        host.Push(-14, 0);
        host.Wait(1);
        Assert.Empty(Objects(piece));
        return host;
    }

    [Fact]
    public void TheBigCoinBringsTheGiantCoin()
    {
        Host host = Special(2, "r_coin_big");
        host.Wait(2);
        Assert.Equal(1, Objects("r_giant_coin").Single().transform.position.y);
        // The giant coin alone gives 35 of the 50 points. Pushing it off too takes the level to 1.
        Assert.Equal(194f * 35 / 50, Progress(), 3);
        host.Push(-14, 0);
        host.Wait(1);
        Assert.Equal(1, Digit("t_snums", 300));
    }

    [Fact]
    public void TheBlueCoinPaysCoinsAndPoints()
    {
        Special(5, "r_coin_spec").Wait(6);
        Assert.Equal(194f * 45 / 50, Progress(), 3);
        // 9999, less 30 dropped, plus 30 returned, plus the 5 the blue coin pays, makes 10004,
        // read as 4. The bar shows 45 points.
        Assert.Equal(4, Balance());
    }

    [Fact]
    public void TheXPCoinPaysPointsAndTheBalanceCountsUp()
    {
        Host host = Special(3, "r_coin_xp");
        // The balance counts up over several frames, so just after the push it is somewhere below
        // 999. Four seconds later it reaches 999 (9999 in all), with 40 points.
        Assert.InRange(Balance(), 970, 998);
        host.Wait(4);
        Assert.Equal(194f * 40 / 50, Progress(), 3);
        Assert.Equal(999, Balance());
    }

    [Fact]
    public void TheWallCoinRaisesTheBambooWallWhichHoldsAndSinks()
    {
        Host host = Special(1, "r_coin_wall");
        GameObject wall = Objects("r_wall").Single();
        host.Wait(5);
        // The wall is up at about y = 0 after 5 s and still there at 19 s. By 22 s it is sinking
        // below -1, and by 27 s it is gone.
        Assert.InRange(wall.transform.position.y, -0.1f, 0.1f);
        host.Wait(14);
        Assert.InRange(wall.transform.position.y, -0.1f, 0.1f);
        host.Wait(3);
        Assert.True(wall.transform.position.y < -1);
        host.Wait(5);
        Assert.Empty(Objects("r_wall"));
    }

    [Fact]
    public void APrizePartCountsInTheCollection()
    {
        Host host = Special(0, "r_prizes21");
        Assert.True(PaintedFrame("texiao_prize"));
        Assert.True(PaintedFrame("t_star_b"));
        host.Tap(410, 60);
        // The grid has 24 cells (six sets of four). The part just won shows x1 at (95, 885), and
        // the other 23 show x0.
        Assert.True(Painted("x1", 95, 885));
        Assert.Equal(23, Engine.painted.Count(p => p.what == "x0"));
    }

    [Fact]
    public void OverEightyCoinsOnTheTableBringTheBombAndItsBlast()
    {
        Host host = Playing(desktop: true);
        host.Drop(80);
        // Eighty coins on the table bring no bomb; the 81st brings one within half a second.
        Assert.Empty(Objects("r_bomb"));
        host.Drop(1);
        host.Wait(0.5f);
        Assert.Single(Objects("r_bomb"));
        Assert.True(Painted("t_scary_b"));
        // While the bomb is out, the force object is raised above -10. After the blast it is back
        // at -10.
        Assert.True(GameObject.Find("force").transform.position.y > -10);
        host.Wait(1.2f);
        Assert.Empty(Objects("r_bomb"));
        Assert.True(PaintedFrame("texiao_bomb"));
        Assert.Equal(-10, GameObject.Find("force").transform.position.y);
    }

    [Fact]
    public void ThePrizeScreenSelectsScrollsSellsAndBuys()
    {
        Host host = Playing(desktop: true);
        host.Tap(410, 60);
        Assert.True(Painted("t_prizeCollection"));
        host.Tap(190, 230);
        // A tap at (190, 230) selects the cell drawn at (180, 200) and shows its large picture.
        Assert.True(Painted("t_prizeBG", 180, 200));
        Assert.True(Painted("t_singleprize[6]", 80, 690));
        host.Tap(380, 745);
        Assert.True(Painted("x1", 180, 285));
        host.Tap(250, 745);
        host.Tap(250, 745);
        // One buy gives x1. Two sells take it back to x0, and the second sell finds nothing to
        // sell.
        Assert.True(Painted("x0", 180, 285));
        host.Drag(240, 400, 240, 300);
        // Dragging up 100 moves the first cell from -50 to -150.
        Assert.True(Painted("t_singleprize[0]", 10, -150));
        host.Tap(50, 25);
        Assert.True(Painted("t_prize_shop"));
        host.Wait(1);
        // One buy and one sell leave 9839, read as 839, so the pair cost 160 net.
        Assert.Equal(839, Balance());
    }

    [Fact]
    public void ACompleteSetUnlocksItsRowAndItsBonus()
    {
        Host host = Playing(desktop: true);
        host.Tap(410, 60);
        Assert.True(Painted("t_prizes_notclicked", 370, 500));
        foreach (int x in new[] { 50, 130, 220, 300 })
        {
            // These four taps buy one of each part of the set in the row at y 530. The set's
            // button then shows as clicked.
            host.Tap(x, 530);
            host.Tap(380, 745);
        }
        Assert.True(Painted("t_prizes_clicked", 370, 500));
        host.Tap(50, 25);
        host.Pause();
        // The welcome screen drawn after the pause shows the set's bonus: the cap rises from 60 to
        // 80.
        host.Frames(1);
        Assert.Contains("免费金币产生上限: 80 金币", Label("您现在拥有"));
    }

    [Fact]
    public void ThePrizeGridMapsTapsToCellsAndBoundsTheScroll()
    {
        Host host = Playing();
        host.Tap(410, 60);
        host.Tap(470, 630);
        // Cells map to the tapped spot: (470, 630) selects the one at (370, 500), and (5, 60) the
        // one at (10, 50).
        Assert.True(Painted("t_prizeBG", 370, 500));
        host.Tap(5, 60);
        Assert.True(Painted("t_prizeBG", 10, 50));
        host.Drag(240, 600, 240, 100);
        // Dragging up 500 from -50 would reach -550, but the scroll stops at -300. Dragging back
        // 500 would reach 200, but it stops at 100.
        Assert.True(Painted("t_singleprize[0]", 10, -300));
        host.Drag(240, 100, 240, 600);
        Assert.True(Painted("t_singleprize[0]", 10, 100));
    }

    [Fact]
    public void SellingWithNoneHeldAndBuyingWithoutThePriceChangeNothing()
    {
        Host host = Playing();
        host.Tap(410, 60);
        host.Tap(190, 230);
        host.Tap(250, 745);
        host.Tap(380, 745);
        Assert.True(Painted("x0", 180, 285));
        host.Tap(50, 25);
        // At 58 coins the buy is refused, and the sell had nothing to sell, so the balance doesn't
        // change.
        Assert.Equal(58, Balance());
    }

    [Fact]
    public void BackFromTheCoinShopReturnsToPlay()
    {
        Host host = Playing();
        host.Tap(410, 170);
        Assert.True(Painted("t_coin_shop_show"));
        host.Tap(240, 640);
        Assert.True(Painted("t_prize_shop"));
    }

    [Fact]
    public void OnlineAFreeCoinComesEverySoManySecondsUnderTheCap()
    {
        Host host = Playing();
        host.Wait(10.5f - Time.time);
        Assert.Equal(3, Digit("t_ynums", 100));
        // At 10.5 s the countdown to the next free coin reads 34, from the 45-second online rate.
        Assert.Equal(4, Digit("t_ynums", 115));
        host.Wait(46 - Time.time);
        Assert.Equal(59, Balance());
        host.Wait(91 - Time.time);
        // At 46 s one coin gives 59, and at 91 s another gives 60. At the cap no more come, and at
        // 140 s the countdown reads 0.
        Assert.Equal(60, Balance());
        host.Wait(140 - Time.time);
        Assert.Equal(60, Balance());
        Assert.Equal(0, Digit("t_ynums", 115));
    }

    [Fact]
    public void TheBalanceCountsUpAndFlashesAtTenOrLess()
    {
        Saved(("i_coin_remain", 10));
        Host host = Load();
        host.Tap(240, 620);
        host.Wait(0.2f);
        bool red = Painted("t_coin_remain[0]");
        host.Wait(0.14f);
        // At ten coins or less the balance flashes: the frame seen at 0.2 s has the other frame
        // shown 0.14 s later.
        Assert.Equal(red, Painted("t_coin_remain[1]"));
        host.Tap(120, 290);
        host.Wait(2);
        host.Push(-14, 0);
        host.Wait(1);
        Assert.Equal(10, Balance());
        host.Tap(430, 250);
        // With ten coins, coin 1 can still be chosen.
        Assert.True(Painted("t_which_coin[1]"));
    }

    [Fact]
    public void ThePandaWaitsWhenIdleAndTurnsBackOnADrop()
    {
        Host host = Playing();
        host.Wait(11);
        // After 11 idle seconds the panda waits; a drop turns it back to normal.
        Assert.True(Painted("t_waiting_b"));
        host.Tap(240, 290);
        Assert.True(Painted("t_normal_b"));
    }

    [Fact]
    public void TheBackKeyOpensTheQuitDialogOrReturnsToPlay()
    {
        Host host = Load(desktop: true);
        host.Key(KeyCode.Escape);
        Assert.True(Painted("t_quit"));
        // (310, 545) is No, which goes back to play. Escape then closes the dialog, and from the
        // prize screen it returns to play.
        host.Tap(310, 545);
        Assert.True(Painted("t_prize_shop"));
        host.Key(KeyCode.Escape);
        Assert.True(Painted("t_quit"));
        host.Key(KeyCode.Escape);
        host.Tap(410, 60);
        host.Key(KeyCode.Escape);
        Assert.True(Painted("t_prize_shop"));
        host.Key(KeyCode.Escape);
        host.Tap(170, 545);
        Assert.True(Engine.Stopped);
        // Yes quits and saves the desktop balance of 9999.
        Assert.Equal(9999, Pref("i_coin_remain"));
    }

    [Fact]
    public void PauseSavesTheProgressAndReturnsToTheWelcomeScreen()
    {
        Host host = Playing();
        host.Tap(240, 290);
        host.Pause();
        Assert.Equal(57, Pref("i_coin_remain"));
        host.Resume();
        host.Frames(1);
        // After pause and resume, the welcome screen with Continue is back.
        Assert.True(Painted("t_continue"));
    }

    [Fact]
    public void QuitSavesTheProgress()
    {
        Host host = Playing(desktop: true);
        host.Tap(120, 290);
        host.Wait(2);
        host.Push(-14, 0);
        host.Wait(1);
        host.Quit();
        Assert.Equal(1, Pref("i_your_level_count"));
        // The one coin pushed off gives one point, and the save records a level count of 1 and an
        // XP of 1.
        Assert.Equal(1, Pref("i_your_xp"));
    }

    [Fact]
    public void ThePrizeSetBonusesKeepTheirFloorsAndCaps()
    {
        var saved = new System.Collections.Generic.List<(string, int)> { ("i_your_current_level", 200) };
        for (int row = 1; row <= 6; row++)
            for (int col = 0; col < 4; col++) saved.Add(("i_a_prize" + row + "_" + col, 20));
        Saved(saved.ToArray());
        Host host = Load(desktop: true, seed: 5);
        Assert.Contains("在线时: 15秒", Label("您现在拥有"));
        Assert.Contains("免费金币产生上限: 199 金币", Label("您现在拥有"));
        var control = GameObject.Find("Main Camera").GetComponent<FrenziedControl>();
        // With every set held at 20 and level 200, the bonuses reach their limits: online rate 15
        // s, cap 199 and a wall lasting 60.
        Assert.Equal(60, control.GetWallTimeLasting());
        host.Tap(240, 620);
        host.Drop(14);
        Assert.False(PaintedFrame("t_sideslight"));
        host.Drop(1);
        // The side lights now come after 15 drops instead of 30 and stay on for 30 s.
        Assert.True(PaintedFrame("t_sideslight"));
        host.Wait(29);
        Assert.True(PaintedFrame("t_sideslight"));
        host.Wait(2);
        Assert.False(PaintedFrame("t_sideslight"));
        host.Push(-14, 0);
        host.Wait(4);
        Assert.Equal(9, Balance()); // the blue coin pays 5 and 5 extra, the fifteen coins 15
        // The bar shows 40 of the 50 points.
        Assert.Equal(194f * 40 / 50, Progress(), 3);
    }

    [Fact]
    public void APrizePartOffTheSideWithTheLightsOffCountsNothingAndSaddensThePanda()
    {
        Host host = Playing(desktop: true, seed: 0);
        host.Drop(30);
        // Eleven seconds after the thirtieth drop the side lights are out.
        host.Wait(11);
        Assert.False(PaintedFrame("t_sideslight"));
        host.Push(0, 7);
        host.Wait(1);
        Assert.Empty(Objects("r_prizes21"));
        Assert.True(Painted("t_sad_b"));
        host.Tap(410, 60);
        // The part fell off the side with the lights out, so every cell still shows x0.
        Assert.Equal(24, Engine.painted.Count(p => p.what == "x0"));
    }

    [Fact]
    public void AtMostFourSpecialPiecesLieOnTheTable()
    {
        Saved(("i_a_prize1_0", 15), ("i_a_prize1_1", 15), ("i_a_prize1_2", 15), ("i_a_prize1_3", 15));
        Host host = Playing(desktop: true);
        host.Drop(75);
        host.Wait(2);
        // 75 drops would bring more special pieces, but no more than four lie on the table at
        // once.
        Assert.Equal(4, Specials());
        host.Push(-14, 0);
        host.Wait(2);
        // Pushing pieces off frees their places, so 15 more drops add a special piece again.
        Assert.Equal(1, Specials()); // the prize of the level-up that the 75 coins paid for
        host.Drop(15);
        host.Wait(2);
        Assert.Equal(2, Specials());
    }

    [Fact]
    public void ABigCoinOffTheSideWithTheLightsOffGivesBackItsPlace()
    {
        Saved(("i_a_prize1_0", 15), ("i_a_prize1_1", 15), ("i_a_prize1_2", 15), ("i_a_prize1_3", 15));
        Host host = Playing(desktop: true);
        host.Drop(75);
        host.Wait(11);
        Assert.Single(Objects("r_coin_big"));
        // A big coin pushed off the side with the lights out still gives back its place, so 75
        // more drops again bring the count to four.
        host.Push(0, 7);
        host.Wait(1);
        host.Drop(75);
        host.Wait(2);
        Assert.Equal(4, Specials());
    }

    static readonly string[] specials = { "r_coin_big", "r_coin_spec", "r_coin_wall", "r_coin_xp", "r_prizes" };

    /// <summary>
    /// This counts by prefix, so every r_prizes part counts as a special piece.
    /// </summary>
    static int Specials() => Engine.objects.Count(o => specials.Any(s => o.name.StartsWith(s)));
}
