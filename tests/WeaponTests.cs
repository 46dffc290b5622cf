/*
 * Plays the Main scene through the Drive helper and checks each weapon's effect on zombies, props
 * and the player by its numbers: health left, velocity, ammo, field of view and spawned clones.
 * Most tests start with Drive.Mission, whose third argument picks the held weapon, then spawn a
 * zombie at a distance and fire. Timed checks step the game with "wait" commands, so assertions
 * bracket a moment, such as a rocket that still exists at 9.9 s and is gone by 10.1 s. ZombieAt
 * supports the grenade and explosion tests by putting an object right above a frozen zombie.
 */
using AdvancedShooterKit;
using UnityEngine;
using Xunit;

/// <summary>The kit's weapons in the Main scene (jobs 17, 19, 23-28) and the rules they rest on.</summary>
public class WeaponTests
{
    /// <summary>
    /// Places the object one unit above a zombie spawned at the given distance and sets the
    /// zombie's speed to zero, so it cannot move out of a blast centred on it.
    /// </summary>
    private static Enemy ZombieAt(GameObject thing, float distance)
    {
        Enemy zombie = Drive.Zombie(distance);
        thing.transform.position = zombie.transform.position + Vector3.up;
        zombie.speed = 0;
        return zombie;
    }

    [Fact]
    public void FireHoldAndTriggerShootTheHeldWeapon()
    {
        Drive.Mission();
        Enemy zombie = Drive.Zombie(10);
        // Holding Fire for 0.02 s is expected to kill the zombie outright and leave a blood
        // effect.
        Drive.Run("hold Fire 0.02");
        Assert.Equal(0, zombie.curHeath);
        Assert.NotNull(GameObject.Find("Blood1(Clone)"));
        Drive.Run("trigger", "wait 1");
        Assert.Equal(8, Drive.Held.currentAmmo);
        // A second trigger is expected to leave the count at 8, the same as after the first.
        Drive.Run("trigger", "wait 1");
        Assert.Equal(8, Drive.Held.currentAmmo);
    }

    [Fact]
    public void SwitchAndZoom()
    {
        Drive.Mission(0, 0, 2);
        Assert.Equal("Rifle", Drive.Held.name);
        Drive.Run("tap Switch");
        Assert.Equal("Pistol", Drive.Held.name);
        Drive.Run("tap Zoom");
        // Zoom toggles the main camera's field of view between 30 and 60.
        Assert.Equal(30, Camera.main.fieldOfView);
        Drive.Run("tap Zoom");
        Assert.Equal(60, Camera.main.fieldOfView);
    }

    [Fact]
    public void FirearmsHitWithinRangePushAndMarkThePlayer()
    {
        Drive.Mission(0, 0, 3);
        Enemy zombie = Drive.Zombie(4);
        Drive.Fire();
        Assert.Equal(60, zombie.curHeath);
        // Moves the zombie 2.5 units back along the rig's forward axis; the next shot is still
        // expected to take 40 more, dropping health from 60 to 20.
        zombie.transform.position -= Drive.Rig.forward * 2.5f;
        // Gives the weapon 0.6 s before the next shot, as it does before each later Fire here.
        Drive.Run("wait 0.6");
        Drive.Fire();
        Assert.Equal(20, zombie.curHeath);
        zombie.gameObject.SetActive(false);
        Drive.Held.GetComponent<Firearms>().effectiveRange = 100;
        GameObject crate = new GameObject("Crate");
        crate.AddComponent<BoxCollider>();
        Rigidbody body = crate.AddComponent<Rigidbody>();
        // With gravity off, the crate's velocity comes only from the shot.
        body.useGravity = false;
        body.mass = 4;
        // One unit below the rig and 1.2 ahead, in the line of fire.
        crate.transform.position = Drive.Rig.position - Vector3.up + Drive.Rig.forward * 1.2f;
        Drive.Run("wait 0.6");
        Drive.Fire();
        // The impulse is divided by the mass, and by it again as an impulse.
        Assert.Equal(40 * 8000 / 100 / 4 / 4, Vector3.Dot(body.velocity, Drive.Rig.forward), 1);
        Drive.Rig.GetChild(1).gameObject.layer = 0;
        // Puts the rig's second child on the default layer and in front of the muzzle, so the next
        // shot is expected to hit the player, show the damage indicator and end in death.
        Drive.Rig.GetChild(1).localPosition = new Vector3(0, -1, 1.5f);
        Drive.Run("wait 0.6");
        Drive.Fire();
        Assert.True(HudElements.Instance.damageIndicator.activeSelf);
        Assert.Contains("YOU DIED", Host.Screen());
    }

    [Fact]
    public void ShotgunAimsEachPelletAnewAndEjectsShells()
    {
        Drive.Mission(0, 0, 4);
        Enemy zombie = Drive.Zombie(40, 3);
        Drive.Fire();
        // At 40 units not every pellet is expected to land, so only a range of 10 to 50 damage is
        // checked.
        Assert.InRange(zombie.heath - zombie.curHeath, 10, 50);
        Assert.NotNull(GameObject.Find("Shell(Clone)"));
    }

    [Fact]
    public void LaunchersLaunchWithImpulseOrLogWithout()
    {
        Drive.Mission(0, 0, 5);
        Drive.Fire();
        Assert.InRange(GameObject.Find("Arrow(Clone)").GetComponent<Rigidbody>().velocity.magnitude, 34, 46);
        Drive.Mission(0, 0, 6);
        Drive.Fire();
        // The rocket launcher fires with no impulse, so its rocket starts at rest.
        Assert.Equal(0, GameObject.Find("Rocket(Clone)").GetComponent<Rigidbody>().velocity.magnitude);
        GameObject empty = new GameObject("Empty");
        // The object stays inactive while the empty projectile list and the projectileOuter child
        // are set up, so both exist by the time it is enabled.
        empty.SetActive(false);
        empty.AddComponent<Launchers>().projectiles = new Launchers.Projectile[0];
        new GameObject("projectileOuter").transform.parent = empty.transform;
        empty.SetActive(true);
        empty.GetComponent<Launchers>().PullTrigger();
        // Firing with no projectiles is expected to log this error, naming the object.
        Assert.Contains("Error: ERROR: Projectile is empty! Error in: Empty", Drive.Log);
    }

    [Fact]
    public void LaunchersSwitchProjectileWrapsAndKeepsAmmo()
    {
        Drive.Mission(0, 0, 5);
        Launchers crossbow = (Launchers)Drive.Held;
        Launchers.Projectile arrow = crossbow.projectiles[0], rocket = arrow;
        // The second entry starts from the arrow's settings but takes ammo index 5 and two rounds,
        // so a switch to it can be told apart.
        rocket.ammoIndex = 5;
        rocket.currentAmmo = 2;
        crossbow.projectiles = new Launchers.Projectile[] { arrow, rocket };
        crossbow.PullTrigger();
        AudioClip clip = AudioClip.Create("switch", 4410, 1, 44100, false);
        crossbow.SwitchProjectileType(clip);
        Assert.Equal(5, crossbow.ammoIndex);
        Assert.Equal(2, crossbow.currentAmmo);
        crossbow.SwitchProjectileType(clip);
        // The second switch wraps back to the first entry: index 4 and 9 rounds, one fewer than
        // before the shot fired above.
        Assert.Equal(4, crossbow.ammoIndex);
        Assert.Equal(9, crossbow.currentAmmo);
    }

    [Fact]
    public void ArrowSticksInTheZombieAndIsPickedUp()
    {
        Drive.Mission(0, 0, 5);
        ((Launchers)Drive.Held).projectiles[0].projectile.GetComponent<Arrow>().hitDamage = 300;
        Enemy zombie = Drive.Zombie(10);
        Drive.Fire();
        Drive.Run("wait 0.4");
        Transform arrow = GameObject.Find("Arrow(Clone)").transform;
        Assert.Equal(zombie.heath - 30, zombie.curHeath);
        // The arrow's grandparent being the zombie shows that it stuck in the body.
        Assert.Equal(zombie.transform, arrow.parent.parent);
        Assert.True(arrow.GetComponent<ItemPickup>().enabled && arrow.GetComponent<Collider>().enabled);
        Assert.NotNull(GameObject.Find("Blood3(Clone)"));
        // Moving the arrow onto the player's child picks it up: the arrow is destroyed and ammo is
        // back to 10.
        arrow.position = Drive.Rig.GetChild(1).position;
        Drive.Run("wait 0.1");
        Assert.False(arrow);
        Assert.Equal(10, Drive.Held.currentAmmo);
        ((Launchers)Drive.Held).projectiles[0].projectile.GetComponent<Arrow>().lifetime = 1;
        // With the zombie gone the next arrow hits nothing and has to disappear once its
        // one-second lifetime runs out.
        zombie.gameObject.SetActive(false);
        Drive.Run("wait 1");
        Drive.Fire();
        Drive.Run("wait 1.1");
        Assert.Null(GameObject.Find("Arrow(Clone)"));
    }

    [Fact]
    public void ArrowHittingThePlayerNeverSticks()
    {
        Drive.Mission(0, 0, 5);
        Drive.PlayerHealth.maxHealth = 1000;
        // Health is raised to 1000 and restored so the player survives the arrow.
        Drive.PlayerHealth.returnLive();
        Drive.Rig.GetChild(1).gameObject.layer = 0;
        Drive.Rig.GetChild(1).localPosition = new Vector3(0, -1, 4);
        Drive.Fire();
        Transform arrow = GameObject.Find("Arrow(Clone)").transform;
        Drive.Run("wait 0.06");
        Assert.True(HudElements.Instance.damageIndicator.activeSelf);
        // An arrow that hits the player is expected to keep no parent and to be gone 0.1 s later.
        Assert.Null(arrow.parent);
        Drive.Run("wait 0.1");
        Assert.False(arrow);
    }

    [Fact]
    public void ArrowWithAnExplosionExplodes()
    {
        Drive.Mission(0, 0, 5);
        ((Launchers)Drive.Held).projectiles[0].projectile.gameObject.AddComponent<Explosion>().damage = 200;
        Enemy zombie = Drive.Zombie(10, 3);
        Drive.Fire();
        Drive.Run("wait 0.4");
        Assert.Null(GameObject.Find("Arrow(Clone)"));
        // Adding an Explosion to the arrow prefab is expected to destroy the arrow and take 40
        // from the zombie.
        Assert.Equal(zombie.heath - 40, zombie.curHeath);
    }

    [Fact]
    public void RocketExplodesOnImpactOrAfterItsLifetime()
    {
        Drive.Mission(0, 0, 6);
        Enemy zombie = Drive.Zombie(10, 3);
        Drive.Fire();
        Drive.Run("wait 0.5");
        Assert.Null(GameObject.Find("Rocket(Clone)"));
        Assert.Equal(zombie.heath - 160, zombie.curHeath);
        Assert.NotNull(GameObject.Find("OneShotSound"));
        zombie.gameObject.SetActive(false);
        Drive.Run("wait 2");
        Drive.Fire();
        // The rocket must still exist at 9.9 s and be gone by 10.1 s, which brackets its timed
        // explosion.
        Drive.Run("wait 9.9");
        Assert.NotNull(GameObject.Find("Rocket(Clone)"));
        Drive.Run("wait 0.2");
        Assert.Null(GameObject.Find("Rocket(Clone)"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void GrenadeExplodesTimedOrOnImpact(bool impact)
    {
        Drive.Mission();
        GameObject go = new GameObject("Grenade");
        go.SetActive(false);
        go.AddComponent<SphereCollider>();
        Grenade grenade = go.AddComponent<Grenade>();
        grenade.detonateAfterImpact = impact;
        grenade.lifetime = 0.5f;
        grenade.effect = AudioClip.Create("bounce", 44100, 1, 44100, false);
        Enemy zombie = ZombieAt(go, 15);
        go.SetActive(true);
        Drive.Run("wait 0.4");
        // At 0.4 s only the impact grenade is gone, having taken 60 from the zombie, while the
        // timed one still exists and is playing its sound.
        Assert.Equal(impact, !go);
        Assert.Equal(impact ? 40 : 60, zombie.curHeath);
        if (impact) return;
        Assert.True(go.GetComponent<AudioSource>().isPlaying);
        Drive.Run("wait 0.2");
        // After its 0.5 s lifetime the timed grenade is gone and the zombie has taken the same 60.
        Assert.False(go);
        Assert.Equal(40, zombie.curHeath);
    }

    [Fact]
    public void ExplosionDamagesAndPushesWithinItsRadius()
    {
        Drive.Mission();
        GameObject blast = new GameObject("Blast");
        Explosion explosion = blast.AddComponent<Explosion>();
        explosion.explosionSound = AudioClip.Create("boom", 44100, 1, 44100, false);
        Enemy near = ZombieAt(blast, 15), far = Drive.Zombie(22);
        Rigidbody crate = new GameObject("Crate").AddComponent<Rigidbody>();
        crate.gameObject.AddComponent<BoxCollider>();
        crate.transform.position = blast.transform.position + Vector3.right * 2;
        blast.AddComponent<BoxCollider>();
        Drive.Run("wait 0.02");
        Assert.False(blast);
        Assert.Equal(40, near.curHeath);
        // The zombie 15 units out, right under the blast, drops to 40; the one at 22 keeps 60, and
        // the crate two units to the right is pushed along +x.
        Assert.Equal(60, far.curHeath);
        Assert.True(crate.velocity.x > 0);
        Assert.Equal(blast.transform.position, GameObject.Find("OneShotSound").transform.position);
    }

    [Fact]
    public void TriggerModesRateOfFireAndReload()
    {
        Drive.Mission();
        Smallarms pistol = Drive.Held;
        pistol.rateOfFire = 0;
        foreach (FiringMode mode in new[] { FiringMode.Single, FiringMode.Triple, FiringMode.Automatic })
        {
            pistol.firingMode = mode;
            pistol.currentAmmo = 12;
            for (int i = 0; i < 5; i++) pistol.PullTrigger();
            pistol.ReleaseTrigger();
            // With rateOfFire at 0 each pull can fire. Single and Triple fire as many rounds as
            // the mode's integer value over five pulls. Automatic fires once per pull, 12 - 5 = 7.
            Assert.Equal(mode == FiringMode.Automatic ? 7 : 12 - (int)mode, pistol.currentAmmo);
        }
        pistol.rateOfFire = 0.3f;
        pistol.PullTrigger();
        pistol.PullTrigger();
        // At 0.3 s between shots only the first of two quick pulls fires, taking the 7 left by
        // Automatic down to 6.
        Assert.Equal(6, pistol.currentAmmo);
        Drive.Run("wait 0.32");
        pistol.currentAmmo = 1;
        pistol.PullTrigger();
        Drive.Run("wait 0.32");
        // Pulling again after the last round is spent leaves the count at 0.
        pistol.PullTrigger();
        Assert.Equal(0, pistol.currentAmmo);
        Drive.Run("wait 1.2");
        // 1.2 s later the magazine is expected to be full again at 12.
        Assert.Equal(12, pistol.currentAmmo);
    }
}
