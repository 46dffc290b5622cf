using UnityEngine;

namespace AdvancedShooterKit
{
    /// <summary>
    /// Hit effects by surface. Only zombies have one, blood through the Main scene's InitSprite;
    /// other surfaces have no effect pool.
    /// </summary>
    public class SurfaceDetector : MonoBehaviour
    {
        public static SurfaceDetector Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// A bullet makes blood 1 on a body (stateBody 1) and 2 on a head (stateBody 2); an arrow
        /// (bullet false) makes blood 3, left on the part it hit.
        /// </summary>
        internal void SpawnHitEffect(RaycastHit hit, bool bullet, float force)
        {
            Health m_Health = hit.collider.GetComponent<Health>();
            if (!m_Health || !hit.collider.GetComponentInParent<Enemy>()) return;

            InitSprite init = GameObject.Find("Root").GetComponent<InitSprite>();
            init.initBlood(bullet ? m_Health.stateBody : 3, hit.point, hit.collider.transform);
        }
    }
}
