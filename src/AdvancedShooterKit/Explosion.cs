using AdvancedShooterKit.Utils;
using UnityEngine;

namespace AdvancedShooterKit
{
    /// <summary>
    /// A blast that damages every Health and pushes every rigidbody within radius. A plain
    /// Explosion goes off on impact; Grenade and Rocket decide for themselves.
    /// </summary>
    public class Explosion : MonoBehaviour
    {
        public float damage = 100.0f;
        public float radius = 5.0f;
        public AudioClip explosionSound;

        protected Transform m_Transform;

        private bool m_Exploded;

        protected virtual void Awake()
        {
            m_Transform = transform;
        }

        protected virtual void Update()
        {
        }

        protected virtual void FixedUpdate()
        {
        }

        protected virtual void OnCollisionEnter(Collision collision)
        {
            Explode(false);
        }

        /// <summary>
        /// Goes off once, then the object is destroyed. Damage and force follow Firearms: with
        /// damage 100, each Health loses 10 with a force of 2000, and each body gets an impulse
        /// of 10 × 2000 / 100 = 200 away from the centre, divided by its mass.
        /// </summary>
        internal void Explode(bool silent)
        {
            if (m_Exploded) return;
            m_Exploded = true;

            if (!silent && explosionSound)
            {
                Audio.PlayClipAtPoint(explosionSound, m_Transform.position);
            }

            float forceMagnitude = damage / 10.0f;
            float forcePower = damage * 20.0f;

            foreach (Collider hit in Physics.OverlapSphere(m_Transform.position, radius))
            {
                Health m_Health = hit.GetComponent<Health>();
                if (m_Health)
                {
                    m_Health.DamageHealth(forceMagnitude, forcePower);
                }

                Rigidbody body = hit.attachedRigidbody;
                if (body)
                {
                    body.AddForce((hit.transform.position - m_Transform.position).normalized * (forceMagnitude * forcePower / 100.0f / body.mass), ForceMode.Impulse);
                }
            }

            Destroy(gameObject);
        }
    }
}
