/*
 * Launcher built on Smallarms that cycles through Projectile entries, each carrying its own ammo
 * index, round count, prefab and launch force. SetProjectile copies one entry into the weapon's
 * state. SwitchProjectileType saves the current count back before advancing, so each type keeps
 * its own ammo. The final stage instantiates the selected prefab at projectileOuter.
 */
using UnityEngine;

namespace AdvancedShooterKit
{
    public class Launchers : Smallarms 
    {
		public Projectile[] projectiles;
		private Rigidbody projectile;
		private int projectileIndex;
		private float projectileOutForce;

        protected override void Awake()
        {
            base.Awake();

			// With an empty array no projectile is set, and FinalStageShooting then logs an error
			// instead of firing.
			if(projectiles.Length > 0)
			{
				SetProjectile(0);
			}
        }
		
		private void SetProjectile(int index)
		{
			ammoIndex = projectiles[index].ammoIndex;
			// The stored count is clamped to maxAmmo and written back, so the entry and the weapon
			// agree.
			currentAmmo = Mathf.Min(projectiles[index].currentAmmo, maxAmmo);
			projectiles[index].currentAmmo = currentAmmo;
			projectile = projectiles[index].projectile;
			projectileOutForce = projectiles[index].projectileOutForce;
		}

		internal override void SwitchProjectileType(AudioClip clip)
		{
			// With fewer than two entries there is nothing to switch to, and no sound plays.
			if(projectiles.Length < 2) return;

			projectiles[projectileIndex].currentAmmo = currentAmmo;

			projectileIndex++;

			// The index wraps, so with three entries, index 2 goes back to 0.
			if(projectileIndex >= projectiles.Length)
			{
				projectileIndex = 0;
			}
			
			SetProjectile(projectileIndex);

			m_Audio.PlayOneShot(clip);
		}

        protected override void FinalStageShooting()
        {
			if (!projectile)
			{
				Debug.LogError("ERROR: Projectile is empty! Error in: " + name);
                return;
			}

            // A positive force gives an impulse of a random 85–115% of it divided by 5, so 50
            // gives 8.5 to 11.5; otherwise the projectile spawns without force.
            if (projectileOutForce > 0.0f)
            {
                ((Rigidbody)Instantiate(projectile, projectileOuter.position, projectileOuter.rotation)).AddForce(projectileOuter.forward * (Random.Range(projectileOutForce * 0.85f, projectileOutForce * 1.15f))/5.0f, ForceMode.Impulse);
            }
            else
            {
                Instantiate(projectile, projectileOuter.position, projectileOuter.rotation);
            }

			base.FinalStageShooting();
		}
		
		[System.Serializable]
		public struct Projectile
		{
			public int ammoIndex;
			public int currentAmmo;
			public Rigidbody projectile;
			public float projectileOutForce;
		}
	}
}
