using UnityEngine;

namespace AdvancedShooterKit
{
    /// <summary>
    /// On each part of a zombie, which hands its damage to the Enemy, and on the player, who dies
    /// once at zero.
    /// </summary>
    public class Health : MonoBehaviour
    {
        /// <summary>The zombie part: 1 body, 2 head.</summary>
        public int stateBody = 1;
        public float maxHealth = 100.0f;
        public AudioClip painSound;

        private float m_Health;
        private bool m_Dead;

        private void Awake()
        {
            m_Health = maxHealth;
        }

        /// <summary>The force is not used: neither a zombie nor the player is pushed.</summary>
        public void DamageHealth(float damage, float force)
        {
            Enemy enemy = GetComponentInParent<Enemy>();
            if (enemy)
            {
                enemy.setDamage(damage, stateBody);
                return;
            }

            m_Health -= damage;
            if (m_Health <= 0.0f && !m_Dead)
            {
                m_Dead = true;
                HudElements.Instance.showResult(false);
            }
        }

        /// <summary>The player's pain sound, when sound is on (MusicSound 0).</summary>
        public void PlayPainEffects(bool playSound)
        {
            if (playSound && painSound && PlayerPrefs.GetInt("MusicSound") == 0)
            {
                GetComponent<AudioSource>().PlayOneShot(painSound);
            }
        }

        /// <summary>Full health and alive again (save me).</summary>
        public void returnLive()
        {
            m_Health = maxHealth;
            m_Dead = false;
        }
    }
}
