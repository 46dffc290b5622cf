/*
 * Drives a fired arrow. While it is still moving, each physics step casts a ray ahead, and the
 * impact is resolved once the hit point is nearer than hitDistance. On impact the arrow either
 * hands off to an attached Explosion, or it applies damage and a hit effect and then lodges in
 * what it struck, unless that was the player. A timer started in Awake destroys the arrow after
 * lifetime seconds, whether or not it hit anything.
 */
using AdvancedShooterKit.Utils;
using UnityEngine;

namespace AdvancedShooterKit
{
    [RequireComponent(typeof(CapsuleCollider))]
	[RequireComponent(typeof(Rigidbody))]
    public class Arrow : MonoBehaviour 
    {
        private Transform m_Transform;

        private RaycastHit hitInfo;

        [Range(30.0f, 120.0f)]
        public float lifetime = 45.0f;
        [Range(0.2f, 2.0f)]
        public float hitDistance = 2.0f;
        [Range(5.0f, 1000.0f)]
		public float hitDamage = 65.0f;
        public LayerMask hitMask = 1;

        private float awakeTime;

        private bool movement = true;

		private ItemPickup pickup;

		private void Awake()
		{
			// The collider stays off in flight so the arrow never collides physically; Impact
			// turns it back on only after the arrow has lodged.
			GetComponent<Collider>().enabled = false;

			m_Transform = transform;

			pickup = GetComponent<ItemPickup>();
			if (pickup) pickup.enabled = false;
			
			awakeTime = Time.timeSinceLevelLoad; 
			
		}
        
        private void Update()
        {
            if(Time.timeSinceLevelLoad > awakeTime + lifetime)
            {
                Destroy(gameObject);
            }

        }

        private void FixedUpdate()
        {
            // The ray reaches 25 units, but an impact counts only inside hitDistance; clearing
            // movement in Impact keeps it from running twice.
            if (movement && Physics.Raycast(m_Transform.position, m_Transform.forward, out hitInfo, 25.0f, hitMask) && Vector3.Distance(m_Transform.position, hitInfo.point) < hitDistance)
            {
                Impact();
            }

        }

        private void Impact()
        {
            movement = false;

            Explosion explosion = GetComponent<Explosion>();
            if (explosion)
            {
                explosion.Explode(false);
                return;
            }


            // forceMagnitude is a tenth of hitDamage, and forcePower twenty times it.
            float forceMagnitude = hitDamage/10.0f;
            // With the default hitDamage of 65 this gives forceMagnitude 6.5 and forcePower 1300.
            float forcePower = hitDamage * 20.0f;

            SurfaceDetector.Instance.SpawnHitEffect(hitInfo, false, forceMagnitude);

            Health m_Health = hitInfo.collider.GetComponent<Health>();
            if (m_Health)
            {
                m_Health.DamageHealth(forceMagnitude, forcePower);

                // A player hit sets the HUD damage direction and removes the arrow after 0.1 s, so
                // it never sticks or becomes a pickup.
                if (m_Health.tag == "Player")
                {
					HudElements.Instance.SetDamageTargetPosition(m_Transform.position);
					Destroy(gameObject, 0.1f);
                    return;
                }
            }

			if (pickup) pickup.enabled = true;

			GetComponent<Collider>().enabled = true;

			if (hitInfo.rigidbody)
            {
                // The push is divided by mass, so the default 6.5 × 1300 = 8450 becomes 845 on a
                // 10-unit body.
                hitInfo.rigidbody.AddForce(m_Transform.forward * (forceMagnitude * forcePower / hitInfo.rigidbody.mass));
            }

			Rigidbody _rigidbody = GetComponent<Rigidbody>();
			_rigidbody.velocity = Vector3.zero;
			_rigidbody.useGravity = false;
			_rigidbody.isKinematic = true;
			_rigidbody.Sleep();
			m_Transform.position = hitInfo.point;
			// Parenting to the hit transform makes the lodged arrow follow the object it struck.
			m_Transform.parent = hitInfo.transform;
			
		}
		
		private void OnDisable()
		{
			Destroy(gameObject);
		}

	}
}
