using UnityEngine;

namespace AdvancedShooterKit
{
    /// <summary>
    /// On the player's camera; its children are the six weapons in Global.WEAPON_NAME order. The
    /// two weapons chosen on the weapon screen are equipped, only the held one active.
    /// </summary>
    public class WeaponsManager : MonoBehaviour
    {
        /// <summary>Field of view while zoomed.</summary>
        public float zoomFieldOfView = 30.0f;

        private int m_Held;
        private int m_Other;
        private float m_FieldOfView;
        private bool m_Zoomed;

        private void Start()
        {
            // KEY_EQUIT1 is held, KEY_EQUIT2 the other, 1-based; a missing key (0) counts as 1.
            m_Held = Mathf.Max(PlayerPrefs.GetInt(Global.KEY_EQUIT1), 1) - 1;
            m_Other = Mathf.Max(PlayerPrefs.GetInt(Global.KEY_EQUIT2), 1) - 1;
            m_FieldOfView = Camera.main.fieldOfView;
            ShowHeld();
        }

        private void Update()
        {
            // The Zoom button asks through Global.zoom; each request toggles the zoom.
            if (Global.zoom)
            {
                Global.zoom = false;
                m_Zoomed = !m_Zoomed;
                Camera.main.fieldOfView = m_Zoomed ? zoomFieldOfView : m_FieldOfView;
            }
        }

        private void ShowHeld()
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(i == m_Held);
            }
        }

        private Smallarms Held
        {
            get { return transform.GetChild(m_Held).GetComponent<Smallarms>(); }
        }

        public void WeaponFire()
        {
            Held.PullTrigger();
        }

        public void WeaponReset()
        {
            Held.ReleaseTrigger();
        }

        public void SelectNextWeapon()
        {
            int held = m_Held;
            m_Held = m_Other;
            m_Other = held;
            ShowHeld();
        }
    }
}
