/*
 * Tests the game through the example's helpers by reading what the stubs print to the console.
 * xUnit builds a fresh class instance for each test. The constructor therefore gives each test its
 * own output buffer and new managers with default rates before it starts.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>The game's tests; one class, so they run in turn.</summary>
public class GameTests {

    readonly StringWriter output = new();

    public GameTests() {
        Console.SetOut(output);
        Program.StartMain("rwd", "int");
    }

    [Fact]
    public void StartShowsBannerAndLoadsFullScreenAdAndVideo() {
        Assert.Contains("ads: banner shown ban", output.ToString());
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
        Assert.True(AdManager.instance.interstitialAd.IsLoaded());
    }

    [Theory]
    [InlineData("Btn_Buff_Gold", 2f, 1f, 1f)]
    [InlineData("Btn_Buff_Speed", 1f, 2f, 1f)]
    [InlineData("Btn_Buff_Damage", 1f, 1f, 1.5f)]
    [InlineData("Btn_Other", 1f, 1f, 1f)]
    public void BuffButtonRaisesItsRateOnceForBuffTime(string stButton, float flGold, float flSpeed, float flDamage) {
        Program.Tap(stButton);
        Assert.Contains("analytics: act_ad_request\nads: rewarded video shown rwd", output.ToString());
        // The stub unloads a video once it is shown, so finding it loaded again proves the close
        // handler requested a new one.
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
        UIManager ui = UIManager.instance;
        // Speed is compared as the multiplier times the base of 300, and Btn_Other leaves every
        // rate at its base.
        Assert.Equal((flGold, flSpeed * 300f, flDamage), (ui.flGold, ui.flSpeed, ui.flDamage));
        // The wait is due when the clock reaches the buff time, so one tick of that length undoes
        // the buff.
        MonoBehaviour.Tick(ui.flBuffTime);
        Assert.Equal((1f, 300f, 1f), (ui.flGold, ui.flSpeed, ui.flDamage));
    }

    [Theory]
    [InlineData("int", true)]
    [InlineData("", false)]
    public void WithoutVideoFullScreenAdGrantsTheBuff(string stInt, bool blShown) {
        // A second StartMain replaces the singletons. With an empty video id the stub never loads
        // the video, so the tap falls back to the full-screen ad, which loads only for a non-empty
        // id.
        Program.StartMain("", stInt);
        Program.Tap("Btn_Buff_Gold");
        string stOut = output.ToString();
        Assert.Contains("analytics: err_reward_not_loaded", stOut);
        Assert.Equal(blShown, stOut.Contains("ads: interstitial shown int"));
        Assert.Equal(!blShown, stOut.Contains("analytics: err_ad_not_loaded"));
        Assert.Equal(blShown ? 2f : 1f, UIManager.instance.flGold);
        Assert.Equal(blShown, AdManager.instance.interstitialAd.IsLoaded());
    }

    [Fact]
    public void BallLaunchesAtSpeedAndSpins() {
        Cs_Ball ball = Program.StartBall(15);
        Assert.Equal(300f, ball.rigidbody2d.velocity.magnitude, 2);
        Assert.Contains(ball.gameObject, Cs_Main.instance.Ball_List);
        ball.gameObject.SendMessage("Update");
        // Checks only the size of the turn from one Update, not its direction.
        Assert.Equal(5f, Math.Abs(ball.tfImage.eulerAngles.z));
    }

    [Fact]
    public void BallHitDamagesTintsAndFellsEnemy() {
        UIManager ui = UIManager.instance;
        // Damage of 15 × 1.5 = 22.5 is cut to 22. So 44 HP drops to 22, then to 0 on the second
        // hit, paying 50 × 2 = 100 gold.
        ui.flDamage = 1.5f;
        ui.flGold = 2f;
        GameObject body = Program.BuildEnemy(44, 50);
        EnemyManager enemy = body.transform.parent.GetComponent<EnemyManager>();
        Cs_Ball ball = Program.StartBall(15);
        for (int i = 0; i < 5; i++) Program.StartBall(15);
        // A speed of 5, which the hit is expected to bring back to 300.
        ball.rigidbody2d.velocity = new Vector2(3f, 4f);
        Program.Hit(ball, body);
        Assert.Equal((22L, true, 0L), (enemy.lgHP, enemy.gameObject.activeSelf, ui.lgGold));
        Assert.Equal(300f, ball.rigidbody2d.velocity.magnitude, 2);
        Color color = body.GetComponent<UISprite>().color;
        Assert.Equal(1.1f, color.r);
        Program.Hit(Program.StartBall(15), body);
        // The second hit leaves the tint as it was after the first.
        Assert.Equal((color, false, 100L), (body.GetComponent<UISprite>().color, enemy.gameObject.activeSelf, ui.lgGold));
    }

    [Fact]
    public void BallsMeetingPlayTheCrashSound() {
        Program.Hit(Program.StartBall(15), Program.StartBall(15).gameObject);
        Assert.Contains("sound: crash", output.ToString());
    }
}
