/*
 * Explosion variant that flies itself. Each physics step can restore the starting local angles,
 * jitters the heading by a quarter of noise, and sets velocity along forward. It then casts a ray
 * using the global hit mask and explodes once the hit is nearer than impactDistance. It also
 * explodes after lifetime seconds. Its audio loops from Awake, and collisions themselves are
 * ignored.
 */
using AdvancedShooterKit.Utils;
using UnityEngine;

namespace AdvancedShooterKit
{
    [RequireComponent(typeof(Rigidbody))]
    [RequireComponent(typeof(AudioSource))]
    public class Rocket : Explosion 
    {
        public AudioClip effect;
        [Range(1.0f, 15.0f)]
        public float lifetime = 10.0f;
        [Range(0.2f, 2.0f)]
        public float impactDistance = 1.0f;
		[Range(50.0f, 400.0f)]
        public float speed = 100.0f;
        public Vector3 noise = Vector3.zero;
        public ResetModes resetAngles;

        private Rigidbody m_Rigidbody;

        private RaycastHit hitInfo;

        private Vector3 defaultAngles = Vector3.zero;

        private float awakeTime;
		protected AudioSource m_Audio;

        protected override void Awake()
        {
            base.Awake();

			m_Audio = GetComponent<AudioSource>();
            if (effect)
            {
                m_Audio.clip = effect;
            }
			m_Audio.loop = true;
			m_Audio.Play();
			
			m_Rigidbody = GetComponent<Rigidbody>();
            defaultAngles = m_Transform.localEulerAngles;

            awakeTime = Time.timeSinceLevelLoad;



            // Damage is forced to 800 after base setup, whatever the inspector holds.
            damage = 800.0f;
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
            // UpdateStart restores the angles before this step's jitter, so the jitter still
            // steers the current velocity; UpdateEnd restores them after the velocity has been
            // set.
            if (resetAngles == ResetModes.UpdateStart) m_Transform.localEulerAngles = defaultAngles;

            // A random sign means a noise of (2,0,0) turns the rocket 0.5 degrees one way or the
            // other.
            if (Random.value > 0.5f)
            {
                m_Transform.Rotate(noise / 4.0f);
            }
            else
            {
                m_Transform.Rotate(noise / -4.0f);
            }

            // The velocity is independent of the accumulated physics state: speed 100 at a 0.02
            // fixed step gives 100 × 15 × 0.02 = 30 units per second.
            m_Rigidbody.velocity = m_Transform.forward * speed * 15.0f * Time.fixedDeltaTime;


            if (resetAngles == ResetModes.UpdateEnd) m_Transform.localEulerAngles = defaultAngles;

            if (Physics.Raycast(m_Transform.position, m_Transform.forward, out hitInfo, 25.0f, Global.instance.hitMask) && Vector3.Distance(m_Transform.position, hitInfo.point) < impactDistance)
            {
                Explode(false);
            }
        }

        protected override void OnCollisionEnter(Collision collision)
        {
            
        }
    }
}
