/*
 * Drives the Home, Weapon and Store screens, the mission's pause panel, ads and interop. Checks
 * run against the screen text from Host.Screen, the log captured by Drive, and PlayerPrefs values.
 * Tests that set PlayerPrefs after Drive.Start see them only once a scene is loaded again, which
 * is why a tap follows each set.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Home, Weapon and Store, the pause panel, ads and interop (jobs 1-14, 20, 29, 30).</summary>
public class ScreenTests
{
    [Fact]
    public void HomeOpensWithBannerAndSettings()
    {
        // A fresh install shows every setting on, quality LOW, and a banner logged at the bottom.
        Assert.Equal("Home: SOUND/ON | MUSIC/ON | QUALITY/LOW", Drive.Start());
        Assert.Contains("banner YOUR_WINDOWS_BANNER_AD_UNIT_ID at the Bottom shown", Drive.Log);
        // A 1 under MusicMusic means music off, and Home reads it again when reloaded.
        PlayerPrefs.SetInt("MusicMusic", 1);
        Assert.Equal("Home: SOUND/ON | MUSIC/OFF | QUALITY/LOW", Drive.Run("tap Play", "tap Home"));
    }

    [Theory]
    [InlineData("Sound", "MusicSound", "SOUND/OFF", "SOUND/ON")]
    [InlineData("Music", "MusicMusic", "MUSIC/OFF", "MUSIC/ON")]
    public void HomeTogglesSoundAndMusic(string button, string key, string off, string on)
    {
        // Each toggle stores 1 for off and 0 for on under its own key.
        Assert.Contains(off, Drive.Start("tap " + button));
        Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.Contains(on, Drive.Run("tap " + button));
        Assert.Equal(0, PlayerPrefs.GetInt(key));
    }

    [Fact]
    public void HomeQualityCyclesAndWraps()
    {
        // From level 0, three taps reach HIGH, stored as 3, and a fourth wraps back to LOW and
        // level 0.
        Assert.Contains("QUALITY/HIGH", Drive.Start("tap Quality", "tap Quality", "tap Quality"));
        Assert.Equal(3, PlayerPrefs.GetInt(Global.KEY_QUALITY));
        Assert.Contains("QUALITY/LOW", Drive.Run("tap Quality"));
        Assert.Equal(0, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void HomeLinksLeaderboardPlayAndBack()
    {
        // More and Rate each log an OpenURL line.
        Drive.Start("tap More", "tap Rate");
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=example-developer", Drive.Log);
        Assert.Contains("OpenURL market://details?id=com.example.death.shooter.vr", Drive.Log);
        PlayerPrefs.SetInt(Global.KEY_LEVEL, 7);
        // Rank logs the leaderboard with the stored level, 7, as the best score.
        Drive.Run("tap Rank");
        Assert.Contains("leaderboard LEADERBOARD_ID_PLACEHOLDER, best score 7", Drive.Log);
        Drive.Run("key Escape");
        // Escape on Home sets Player.quit, which the next Drive.Start clears.
        Assert.True(Player.quit);
        Assert.StartsWith("Weapon:", Drive.Start("tap Play"));
    }

    [Fact]
    public void WeaponScreenLocksByLevelAndStays()
    {
        Drive.Start();
        PlayerPrefs.SetInt(Global.KEY_COIN, 1200);
        // At level 0 only the first weapon is open: one EQUIPPED and five LOCKED. Tapping a locked
        // one keeps PISTOL shown.
        Assert.Equal("Weapon: $1,200 | EQUIPPED | LOCKED | LOCKED | LOCKED | LOCKED | LOCKED | $500 | PISTOL | UPGRADE | DAMAGE: 55 | ACCURATE: 15", Drive.Run("tap Play"));
        Assert.Contains("PISTOL", Drive.Run("tap Weapon2"));
        // The weapon screen does not leave by itself within 2 s.
        Assert.StartsWith("Weapon:", Drive.Run("wait 2"));
        Drive.Start();
        PlayerPrefs.SetInt(Global.KEY_LEVEL, 10);
        // At level 10, three slots stay locked.
        Assert.Equal(3, Drive.Run("tap Play").Split("LOCKED").Length - 1);
    }

    [Fact]
    public void WeaponSelectEquipsAndUpgradeCosts()
    {
        Drive.Start();
        PlayerPrefs.SetInt(Global.KEY_LEVEL, 30);
        PlayerPrefs.SetInt(Global.KEY_COIN, 3000);
        // KEY_LEVEL plus a weapon number holds that weapon's upgrade step, here 8 for weapon 3.
        PlayerPrefs.SetInt(Global.KEY_LEVEL + 3, 8);
        Assert.Contains("CROWBAR | UPGRADE | DAMAGE: 160 | ACCURATE: 5", Drive.Run("tap Play", "tap Weapon3"));
        // Equipping weapon 3 moves the earlier first choice, weapon 1, to the second slot.
        Assert.Equal(3, PlayerPrefs.GetInt(Global.KEY_EQUIT1));
        Assert.Equal(1, PlayerPrefs.GetInt(Global.KEY_EQUIT2));
        // The upgrade raises the step to 9 and damage from 160 to 170, and shows MAX in place of
        // UPGRADE. The balance has gone from 3,000 to $400.
        Assert.Equal("Weapon: $400 | EQUIPPED | EQUIPPED | MAX | CROWBAR | DAMAGE: 170 | ACCURATE: 5", Drive.Run("tap Upgrade"));
        Assert.Equal(9, PlayerPrefs.GetInt(Global.KEY_LEVEL + 3));
        Assert.Equal(Color.white, Drive.Find<UnityEngine.UI.Image>("Step9").color);
        // Trying to upgrade weapon 1 with $400 leaves the balance unchanged.
        Assert.Contains("$400", Drive.Run("tap Weapon1", "tap Upgrade"));
    }

    [Theory]
    [InlineData("Home", "Home:")]
    [InlineData("Store", "Store: 0")]
    [InlineData("Start", "Main: MISSION 1")]
    public void WeaponScreenButtons(string button, string scene)
    {
        Assert.StartsWith(scene, Drive.Start("tap Play", "tap " + button));
    }

    [Fact]
    public void StoreShowsBalanceAndLeaves()
    {
        Drive.Start();
        PlayerPrefs.SetInt(Global.KEY_COIN, 1500);
        // Balances are shown with thousands separators, and the store hides the banner. Play leads
        // to Weapon, while Back and Escape both lead to Home.
        Assert.Equal("Store: 1,500", Drive.Run("tap Play", "tap Store"));
        Assert.EndsWith("hidden", Drive.Log.TrimEnd());
        Assert.StartsWith("Weapon:", Drive.Run("tap Play"));
        Assert.StartsWith("Home:", Drive.Run("tap Store", "tap Back"));
        Assert.StartsWith("Home:", Drive.Start("tap Play", "tap Store", "key Escape"));
    }

    [Fact]
    public void StorePurchaseUnpaidChangesNothing()
    {
        Drive.Start("tap Play", "tap Store");
        // An unpaid purchase only logs, and coins stay at 0.
        Assert.Equal("Store: 0", Drive.Run("tap Buy2"));
        Assert.Contains("Billing: purchase of com.valriro.death.shooter.zombie.20 not paid", Drive.Log);
        Assert.Equal(0, PlayerPrefs.GetInt(Global.KEY_COIN));
    }

    [Fact]
    public void StorePurchasePaidAddsThePack()
    {
        Drive.Start("tap Play", "tap Store");
        PlayerPrefs.SetInt(Global.KEY_COIN, 300);
        // The paid answer comes from the test: the billing stand-in never pays.
        OpenIABEventManager billing = Drive.Find<OpenIABEventManager>("OpenIABEventManager");
        // The handler sits in a private field found by the name purchaseSucceededEvent, so
        // renaming that field breaks this test.
        Action<string> paid = (Action<string>)typeof(OpenIABEventManager).GetField("purchaseSucceededEvent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(billing);
        // SKU 3 adds 50,000: 300 becomes 50,300, and the open store shows it without reloading.
        paid(Global.SKU[3]);
        Assert.Equal(50300, PlayerPrefs.GetInt(Global.KEY_COIN));
        Assert.Equal("Store: 50,300", Host.Screen());
    }

    [Fact]
    public void MissionPausesAndResumes()
    {
        Drive.Mission();
        // Escape pauses the mission: time scale goes to 0, music stops, and the panel offers the
        // settings. One Quality tap moves LOW to MEDIUM.
        Assert.Equal("Main: MISSION 1 | $0 | PLAY | PLAY | SOUND/OFF | MUSIC/OFF | QUALITY/MEDIUM", Drive.Run("key Escape", "tap Sound", "tap Music", "tap Quality"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Drive.Find<AudioManager>("AudioManager").background.isPlaying);
        // Resume restores time scale 1. Pause later reopens the panel with the changes kept, and
        // the banner is shown.
        Assert.Equal("Main: MISSION 1 | $0 | PLAY", Drive.Run("tap Resume"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("SOUND/OFF", Drive.Run("tap Pause"));
        Assert.Contains("shown", Drive.Log.Substring(Drive.Log.LastIndexOf("banner")));
    }

    [Fact]
    public void AdsBannerAndEveryNthInterstitial()
    {
        Drive.Start();
        Ads.hideBanner();
        Assert.Contains("hidden", Drive.Log);
        // Six calls with 3 give two interstitials, one on every third call, and the count under
        // Ads ends at 0.
        for (int i = 0; i < 6; i++) Ads.showFullScreen(3);
        Assert.Equal(2, Drive.Log.Split("interstitial").Length - 1);
        Assert.Equal(0, PlayerPrefs.GetInt("Ads"));
    }

    [Fact]
    public void InteropRaisesItsEvents()
    {
        // A call with no handlers must not throw. The handlers are removed at the end so these
        // static events stay empty for other tests.
        Interop.EnableAdDuplex();
        string raised = "";
        EventHandler enabled = (s, e) => raised += "on ", disabled = (s, e) => raised += "off";
        Interop.AdDuplexEnabled += enabled;
        Interop.AdDuplexDisabled += disabled;
        // Each call raises its own event once.
        Interop.EnableAdDuplex();
        Interop.DisableAdDuplex();
        Interop.AdDuplexEnabled -= enabled;
        Interop.AdDuplexDisabled -= disabled;
        Assert.Equal("on off", raised);
    }
}
