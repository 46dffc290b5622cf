using System;
using System.IO;
using AdvancedShooterKit;
using UnityEngine;

// The stand-in is one global world.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game from a fresh install with the example's commands and scenes.</summary>
static class Drive
{
    private static StringWriter s_Log = new StringWriter();

    /// <summary>What Debug.Log printed since Start.</summary>
    public static string Log { get { return s_Log.ToString(); } }

    public static string Start(params string[] lines)
    {
        PlayerPrefs.DeleteAll();
        QualitySettings.SetQualityLevel(0);
        Time.timeScale = 1;
        Player.quit = false;
        Cardboard.SDK.Triggered = false;
        Ads.bannerView = null;
        UnityEngine.Random.InitState(1);
        Console.SetOut(s_Log = new StringWriter());
        Host.Start();
        return Run(lines);
    }

    public static string Run(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line);
        return Host.Screen();
    }

    /// <summary>From Home through the weapon screen into the mission of that level, with those coins and that weapon held.</summary>
    public static string Mission(int level = 0, int coins = 0, int weapon = 1)
    {
        Start();
        PlayerPrefs.SetInt(Global.KEY_LEVEL, level);
        PlayerPrefs.SetInt(Global.KEY_COIN, coins);
        PlayerPrefs.SetInt(Global.KEY_EQUIT1, weapon);
        return Run("tap Play", "tap Start");
    }

    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static Transform Rig { get { return GameObject.Find("Root").transform.GetChild(0); } }

    public static Health PlayerHealth { get { return Rig.GetChild(1).GetComponent<Health>(); } }

    public static Smallarms Held { get { return Weapons.GetComponentInChildren<Smallarms>(); } }

    public static int Alive { get { return Array.FindAll(UnityEngine.Object.FindObjectsOfType<Enemy>(), e => e.curHeath > 0).Length; } }

    public static WeaponsManager Weapons { get { return Find<WeaponsManager>("Camera"); } }

    /// <summary>One pull and release of the trigger, as the game's callers do each frame.</summary>
    public static void Fire()
    {
        Weapons.WeaponFire();
        Weapons.WeaponReset();
    }

    /// <summary>A zombie of that kind on the ground, that far straight ahead of the player.</summary>
    public static Enemy Zombie(float distance, int kind = 1)
    {
        ObjectPoolerManager pools = ObjectPoolerManager.Instance;
        GameObject zombie = (kind == 1 ? pools.enemy1Pooler : kind == 2 ? pools.enemy2Pooler : pools.enemy3Pooler).GetPooledObject();
        zombie.transform.position = Rig.position + Rig.forward * distance - Vector3.up * 3;
        return zombie.GetComponent<Enemy>();
    }
}
