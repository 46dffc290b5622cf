/*
 * Plays the Main scene through Drive and checks wave timing, zombie attacks and hits, pool reuse,
 * the win and loss panels, and map data. Each test starts from Drive.Start, which clears
 * PlayerPrefs, resets time scale, the trigger and ad state, and seeds Random with 1 so runs
 * repeat. The player, weapons and health are reached by object name or by their place under Root.
 */
using AdvancedShooterKit;
using UnityEngine;
using Xunit;

/// <summary>The Main scene's mission (jobs 15, 16, 18, 21, 22) and the rules they rest on.</summary>
public class MissionTests
{
    [Fact]
    public void MissionStartsAndZombiesComeInWaves()
    {
        // Level 1 is stored zero-based and shown as MISSION 2. The rig starts at (-20, 3, 0),
        // music plays, and the banner's last log line reads hidden.
        Assert.Equal("Main: MISSION 2 | $300 | PAUSE", Drive.Mission(1, 300));
        Assert.True(Vector3.Distance(new Vector3(-20, 3, 0), Drive.Rig.position) < 0.01f);
        Assert.True(Drive.Find<AudioManager>("AudioManager").background.isPlaying);
        Assert.EndsWith("hidden", Drive.Log.TrimEnd());
        // No zombie is alive 4.9 s in, one is by 5.1 s, and a second arrives within 2 s more.
        Drive.Run("wait 4.9");
        Assert.Equal(0, Drive.Alive);
        Drive.Run("wait 0.2");
        Assert.Equal(1, Drive.Alive);
        Drive.Run("wait 2");
        Assert.Equal(2, Drive.Alive);
    }

    [Fact]
    public void ZombieReachesAndAttacksThePlayer()
    {
        Drive.Mission();
        // Drive.Zombie puts it 4 units ahead and 3 below the rig, on the ground at y 0. Within 3 s
        // its Animator State reads 3, and one zombie alone has not killed the player.
        Enemy zombie = Drive.Zombie(4);
        Drive.Run("wait 3");
        Assert.Equal(3, zombie.GetComponent<Animator>().GetInteger("State"));
        Assert.DoesNotContain("YOU DIED", Host.Screen());
        // Three zombies together bring the player down within another 3 s.
        Drive.Zombie(4);
        Drive.Zombie(4);
        Assert.Contains("YOU DIED | SAVE ME", Drive.Run("wait 3"));
    }

    [Fact]
    public void ZombieHitStaggersShowsHeadshotAndDies()
    {
        Drive.Mission();
        Enemy zombie = Drive.Zombie(15), boss = Drive.Zombie(15, 3);
        // A body hit halves the health bar to scale 0.5 and sets State 1, with no HEADSHOT text.
        zombie.transform.FindChild("Body").GetComponent<Health>().DamageHealth(30, 600);
        Assert.Equal(0.5f, zombie.mGoHeathBar.transform.localScale.x);
        Assert.Equal(1, zombie.GetComponent<Animator>().GetInteger("State"));
        Assert.DoesNotContain("HEADSHOT", Host.Screen());
        // The same hit to the kind 3 zombie's head leaves its State at 0 but shows HEADSHOT.
        boss.transform.FindChild("Head").GetComponent<Health>().DamageHealth(30, 600);
        Assert.Equal(0, boss.GetComponent<Animator>().GetInteger("State"));
        Assert.Contains("HEADSHOT", Host.Screen());
        // A second hit, this time to the head, kills the zombie: State becomes 2 and its bar is
        // hidden.
        zombie.transform.FindChild("Head").GetComponent<Health>().DamageHealth(30, 600);
        Assert.Equal(2, zombie.GetComponent<Animator>().GetInteger("State"));
        Assert.False(zombie.mGoHeathBar.activeSelf);
        // The corpse stays active 9.9 s after death, and a hit then does not remove it early. By
        // 10.1 s it has been deactivated.
        Drive.Run("wait 9.9");
        zombie.transform.FindChild("Body").GetComponent<Health>().DamageHealth(30, 600);
        Assert.True(zombie.gameObject.activeSelf);
        Drive.Run("wait 0.2");
        Assert.False(zombie.gameObject.activeSelf);
    }

    [Fact]
    public void KillingTheLastAliveBringsTheNextAtOnce()
    {
        Drive.Mission();
        Drive.Run("wait 5.1");
        Enemy first = Object.FindObjectsOfType<Enemy>()[0];
        // Killing the only zombie alive brings another in the same call, so Alive stays 1 with no
        // wait.
        first.setDamage(100, 1);
        Assert.Equal(1, Drive.Alive);
        Assert.NotEqual(first, Object.FindObjectsOfType<Enemy>()[1]);
    }

    [Fact]
    public void MissionWonPaysAndOpensTheNext()
    {
        Drive.Mission();
        // The only difference from the lost test is the trigger command: with it the player lasts
        // 150 s and wins. The win pays PRICE_WIN, shown as $1,500, and stores level 1.
        Assert.Equal("Main: MISSION 1 | $1,500 | MISSION COMPLETE | NEXT", Drive.Run("trigger", "wait 150"));
        Assert.Equal(1, PlayerPrefs.GetInt(Global.KEY_LEVEL));
        Assert.Equal(Global.PRICE_WIN, PlayerPrefs.GetInt(Global.KEY_COIN));
        // After a win, the button named SaveMe reads NEXT and leads through the weapon screen's
        // Start into mission 2.
        Assert.StartsWith("Main: MISSION 2", Drive.Run("tap SaveMe", "tap Start"));
        Global.isWin = true;
        HudElements.Instance.showResult(true);
        Assert.StartsWith("Weapon:", Drive.Run("trigger"));
    }

    [Fact]
    public void MissionLostOffersSaveMeForCoins()
    {
        Drive.Mission(0, 999);
        // 999 coins are too few, so SaveMe leaves the death panel as it was.
        Assert.Equal("Main: MISSION 1 | $999 | YOU DIED | SAVE ME", Drive.Run("wait 150"));
        Assert.Equal("Main: MISSION 1 | $999 | YOU DIED | SAVE ME", Drive.Run("tap SaveMe"));
        PlayerPrefs.SetInt(Global.KEY_COIN, 1500);
        // With 1,500 coins SaveMe revives for 1,000, leaving $500. It also clears every zombie and
        // keeps time at normal speed.
        Assert.Equal("Main: MISSION 1 | $500 | PAUSE", Drive.Run("tap SaveMe"));
        Assert.Equal(0, Drive.Alive);
        Assert.Equal(1, Time.timeScale);
        // The revived player has 10 health: 9 damage leaves them alive and 1 more kills.
        Drive.PlayerHealth.DamageHealth(9, 0);
        Assert.DoesNotContain("YOU DIED", Host.Screen());
        Drive.PlayerHealth.DamageHealth(1, 0);
        Assert.StartsWith("Weapon:", Drive.Run("tap Weapons"));
        Drive.Mission();
        // Leaving a lost mission for Home logs an interstitial.
        Drive.PlayerHealth.DamageHealth(10, 0);
        Assert.StartsWith("Home:", Drive.Run("tap Home"));
        Assert.Contains("interstitial", Drive.Log);
    }

    [Fact]
    public void PlayerDiesOnlyOnce()
    {
        Drive.Mission();
        // The panel is hidden by hand, so only a second death report could bring it back.
        Drive.PlayerHealth.DamageHealth(20, 0);
        HudElements.Instance.hideResult();
        Drive.PlayerHealth.DamageHealth(20, 0);
        Assert.DoesNotContain("YOU DIED", Host.Screen());
    }

    [Fact]
    public void PoolGrowsOnlyWhenAllAreInUse()
    {
        Drive.Mission();
        ObjectPooler pool = ObjectPoolerManager.Instance.blood1Pooler;
        // Two requests while the first object is active give two objects, the new one parented
        // under pool.parent. Once the first is deactivated, it is handed out again.
        GameObject first = pool.GetPooledObject(), second = pool.GetPooledObject();
        Assert.NotEqual(first, second);
        Assert.Equal(pool.parent, second.transform.parent);
        first.SetActive(false);
        Assert.Equal(first, pool.GetPooledObject());
    }

    [Fact]
    public void LaterMissionsAreLongerAndStronger()
    {
        MapModel first = Maps.getMap(0), later = Maps.getMap(10);
        Assert.True(later.mEnemies.Count > first.mEnemies.Count);
        Assert.True(first.mEnemies.TrueForAll(g => g.mLevel == 1));
        Assert.Contains(later.mEnemies, g => g.mLevel == 2);
        Assert.Equal(3, later.mEnemies[later.mEnemies.Count - 1].mLevel);
        foreach (GroupEnemyModel group in later.mEnemies)
        {
            // ahead is the group's offset from the map position, dotted with the map's forward
            // direction from its Euler rotation. Each group must lie 13 to 22 units ahead and at
            // the map's height.
            float ahead = Vector3.Dot(group.mPos - later.mPos, Quaternion.Euler(later.mRot) * Vector3.forward);
            Assert.InRange(ahead, 13, 22);
            Assert.Equal(later.mPos.y, group.mPos.y);
        }
        // getMap builds a fresh model on each call, so this change leaves a new map 0 with time
        // 10.
        first.mEnemies[1].mTime = 1;
        Assert.Equal(10, Maps.getMap(0).mEnemies[1].mTime);
    }
}
