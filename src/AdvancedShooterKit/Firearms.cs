/*
 * Hitscan weapon built on Smallarms that overrides the later shooting stages. The third stage
 * ejects a pooled shell from a child named "shellOuter", if one exists. The final stage casts rays
 * from projectileOuter before calling the base stage. In shotgun mode each ray is re-aimed first
 * through MuzzleToCameraPoint. Each ray that hits damages any Health, spawns a surface effect and
 * pushes any rigidbody.
 */
using AdvancedShooterKit.Utils;
using UnityEngine;

namespace AdvancedShooterKit
{
     public class Firearms : Smallarms 
    {
		public float damage = 45.0f;
		public float effectiveRange = 256.0f;
		public float shelloutForce = 25.0f;
        public LayerMask firingMask = 1;
		public int projectiles = 1;
		public bool shotgunMode;

		protected Transform shellOuter;

        private RaycastHit shootHit;

		protected override void Awake()
        {
            base.Awake();
		
            shellOuter = transform.FindChild("shellOuter");
        }

        protected override void ThirdStageShooting()
        {
            base.ThirdStageShooting();

            if (shellOuter)
            {
                // Shell ejector
                GameObject shell = ObjectPoolerManager.Instance.shellPooler.GetPooledObject();
                shell.transform.position = shellOuter.position;
                // The impulse is a random 75–125% of shelloutForce divided by 45, so the default
                // 25 gives about 0.42 to 0.69.
                shell.GetComponent<Rigidbody>().AddForce(shellOuter.forward * Random.Range(shelloutForce * 0.75f, shelloutForce * 1.25f) / 45.0f, ForceMode.Impulse);
            }
        }

        protected override void FinalStageShooting()
        {
			// Shotgun mode needs more than one projectile; otherwise a single ray is cast without
			// re-aiming.
			if (shotgunMode && projectiles > 1)
			{
				for (int i = 0; i < projectiles; i++)
				{
					MuzzleToCameraPoint();
					Raycasting();
				}
			}
			else
			{
				Raycasting();
			}

            base.FinalStageShooting();
        }

        private void Raycasting()
        {
            if (Physics.Raycast(projectileOuter.position, projectileOuter.forward, out shootHit, effectiveRange, firingMask))
            {
                float forceMagnitude = damage / 10.0f;
                float forcePower = damage * 20.0f;

                Health m_Health = shootHit.collider.GetComponent<Health>();

                if (m_Health)
                {
                    // For the player, the HUD damage marker is set from the muzzle position before
                    // the damage is applied.
                    if (m_Health.tag == "Player")
                    {
						HudElements.Instance.SetDamageTargetPosition(projectileOuter.position);
					}
					m_Health.DamageHealth(forceMagnitude, forcePower);

				}

                SurfaceDetector.Instance.SpawnHitEffect(shootHit, true, forceMagnitude);

                if (shootHit.rigidbody)
                {
                    // The impulse is forceMagnitude × forcePower / 100, divided by the mass with a
                    // floor of 1. Damage 45 gives 4.5 × 900 / 100 = 40.5 on any body of mass 1 or
                    // less.
                    shootHit.rigidbody.AddForce(projectileOuter.forward * (forceMagnitude * forcePower / 100.0f / (shootHit.rigidbody.mass > 1.0f ? shootHit.rigidbody.mass : 1.0f)), ForceMode.Impulse);
                }
            }

        }
    }
}
