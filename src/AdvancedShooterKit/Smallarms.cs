using UnityEngine;

namespace AdvancedShooterKit
{
    /// <summary>
    /// A weapon that shoots from its muzzle, the child named "projectileOuter". A shot goes when
    /// the rate of fire allows, a round is in the magazine and the firing mode allows; an empty
    /// magazine refills to maxAmmo after reloadTime (there is no ammo reserve).
    /// </summary>
    public abstract class Smallarms : MonoBehaviour
    {
        public FiringMode firingMode = FiringMode.Automatic;
        /// <summary>Seconds between two shots.</summary>
        public float rateOfFire = 0.1f;
        public float reloadTime = 2.0f;
        /// <summary>Degrees a shot may stray from the centre of the view, either way.</summary>
        public float spread = 1.0f;
        public int ammoIndex;
        public int currentAmmo = 10;
        public int maxAmmo = 10;
        public AudioClip shotSound;

        protected AudioSource m_Audio;
        protected Transform projectileOuter;

        private float m_NextShotTime;
        private int m_ShotsThisPull;

        protected virtual void Awake()
        {
            m_Audio = GetComponent<AudioSource>();
            if (!m_Audio)
            {
                m_Audio = gameObject.AddComponent<AudioSource>();
            }

            projectileOuter = transform.FindChild("projectileOuter");
        }

        /// <summary>
        /// The trigger is held. Automatic fires while held; Single, Double and Triple give one,
        /// two and three shots a pull (the enum's value) until ReleaseTrigger.
        /// </summary>
        internal void PullTrigger()
        {
            if (Time.time < m_NextShotTime || currentAmmo <= 0) return;
            if (firingMode != FiringMode.Automatic && m_ShotsThisPull >= (int)firingMode) return;

            m_NextShotTime = Time.time + rateOfFire;
            m_ShotsThisPull++;

            MuzzleToCameraPoint();
            ThirdStageShooting();
            FinalStageShooting();
        }

        internal void ReleaseTrigger()
        {
            m_ShotsThisPull = 0;
        }

        /// <summary>The shot's sound.</summary>
        protected virtual void ThirdStageShooting()
        {
            if (shotSound)
            {
                m_Audio.PlayOneShot(shotSound);
            }
        }

        /// <summary>Spends the round; the last one starts the reload.</summary>
        protected virtual void FinalStageShooting()
        {
            currentAmmo--;
            if (currentAmmo <= 0)
            {
                Invoke("Reload", reloadTime);
            }
        }

        private void Reload()
        {
            currentAmmo = maxAmmo;
        }

        /// <summary>A weapon with a single kind of projectile has nothing to switch.</summary>
        internal virtual void SwitchProjectileType(AudioClip clip)
        {
        }

        /// <summary>
        /// Turns the muzzle toward what lies at the centre of the main camera's view (or 256 units
        /// ahead), then strays by up to spread degrees, anew on each call.
        /// </summary>
        protected void MuzzleToCameraPoint()
        {
            Transform view = Camera.main.transform;
            RaycastHit hit;
            Vector3 point = Physics.Raycast(view.position, view.forward, out hit, 256.0f) ? hit.point : view.position + view.forward * 256.0f;

            projectileOuter.LookAt(point);
            projectileOuter.Rotate(new Vector3(Random.Range(-spread, spread), Random.Range(-spread, spread), 0.0f));
        }
    }
}
