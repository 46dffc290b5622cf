/*
 * Explosion variant thrown as a grenade, which explodes when lifetime seconds have passed since
 * Awake. With detonateAfterImpact set, it instead explodes on its first collision. Without it,
 * collisions only play a bounce sound. FixedUpdate is overridden empty so the base per-step logic
 * does not run.
 */
using AdvancedShooterKit.Utils;
using UnityEngine;

namespace AdvancedShooterKit
{
    [RequireComponent(typeof(Rigidbody))]
    public class Grenade : Explosion 
    {
		public bool detonateAfterImpact;
        public AudioClip effect;
		[Range(1.0f, 10.0f)]
        public float lifetime = 4.0f;
		protected AudioSource m_Audio;

        private float awakeTime;

        protected override void Awake()
        {
            base.Awake();

            awakeTime = Time.timeSinceLevelLoad;

            // An AudioSource is needed only in bounce mode, and one is added if the object has
            // none.
            if (!detonateAfterImpact)
            {
                m_Audio = GetComponent<AudioSource>();
                if (!m_Audio)
                {
                    m_Audio = gameObject.AddComponent<AudioSource>();
                }

                m_Audio.playOnAwake = false;
            }
        }

        protected override void Update()
        {
            if(Time.timeSinceLevelLoad > awakeTime + lifetime)
            {
                Explode(false);
            }

        }

        protected override void FixedUpdate()
        {
            
        }

        protected override void OnCollisionEnter(Collision collision)
        {
            if (detonateAfterImpact)
            {
                Rigidbody _rigidbody = GetComponent<Rigidbody>();
                _rigidbody.useGravity = false;
                _rigidbody.isKinematic = true;

                // Before exploding, the grenade is frozen and then moved back half a unit against
                // its forward direction.
                m_Transform.position -= m_Transform.forward * 0.5f;

                Explode(false);
            }
            else if (!detonateAfterImpact)
            {
                // Only contacts faster than 0.5 make a sound, and pitch follows timeScale, so slow
                // motion lowers it.
                if (collision.relativeVelocity.magnitude > 0.5f)
                {
                    m_Audio.pitch = Time.timeScale;
                    if (effect)
                    {
                        m_Audio.PlayOneShot(effect);
                    }
                }
            }
        }
    }
}
