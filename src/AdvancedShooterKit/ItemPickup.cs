using UnityEngine;

namespace AdvancedShooterKit
{
    /// <summary>
    /// Rounds the player collects by touching: they go into the held weapon when its ammoIndex
    /// matches, up to its maxAmmo, and the pickup is gone.
    /// </summary>
    public class ItemPickup : MonoBehaviour
    {
        public int ammoIndex;
        public int amount = 1;

        private void OnTriggerEnter(Collider other)
        {
            if (other.tag != "Player") return;

            // The player's collider sits beside the camera that holds the weapons; only the held
            // weapon is active.
            Smallarms weapon = other.transform.parent.GetComponentInChildren<Smallarms>();
            if (weapon && weapon.ammoIndex == ammoIndex)
            {
                weapon.currentAmmo = Mathf.Min(weapon.currentAmmo + amount, weapon.maxAmmo);
                Destroy(gameObject);
            }
        }
    }
}
