using System;
using UnityEngine;
using UnityEngine.UI;

namespace AdvancedShooterKit
{
    /// <summary>
    /// The mission's HUD: mission and coin labels, the controls, the damage indicator and the
    /// result panel.
    /// </summary>
    public class HudElements : MonoBehaviour
    {
        public static HudElements Instance { get; private set; }

        public Text txtMission;
        public Text txtCoin;
        public GameObject pnControls;
        public GameObject damageIndicator;
        public GameObject pnResult;
        public Text txtResult;
        /// <summary>The label of the result's button (PointerListener state 9).</summary>
        public Text txtNext;

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            UpdatePrice(PlayerPrefs.GetInt(Global.KEY_COIN));
        }

        public void UpdateMission(int map)
        {
            txtMission.text = "MISSION " + (map + 1);
        }

        public void UpdatePrice(int coins)
        {
            txtCoin.text = String.Format("{0:C0}", coins);
        }

        /// <summary>
        /// The game stops and the result shows. A win pays Global.PRICE_WIN coins and opens the
        /// next mission; its button goes on (NEXT), after a loss it revives (SAVE ME).
        /// </summary>
        public void showResult(bool win)
        {
            Time.timeScale = 0.0f;
            pnControls.SetActive(false);
            pnResult.SetActive(true);
            txtResult.text = win ? "MISSION COMPLETE" : "YOU DIED";
            txtNext.text = win ? "NEXT" : "SAVE ME";
            if (win)
            {
                int coins = PlayerPrefs.GetInt(Global.KEY_COIN) + Global.PRICE_WIN;
                PlayerPrefs.SetInt(Global.KEY_COIN, coins);
                PlayerPrefs.SetInt(Global.KEY_LEVEL, PlayerPrefs.GetInt(Global.KEY_LEVEL) + 1);
                UpdatePrice(coins);
                AudioManager.Instance.PlayWin();
            }
        }

        public void hideResult()
        {
            pnResult.SetActive(false);
        }

        /// <summary>The controls back after save me.</summary>
        public void returnLive()
        {
            pnControls.SetActive(true);
        }

        /// <summary>Shows the damage indicator, turned toward where the hit came from.</summary>
        public void SetDamageTargetPosition(Vector3 position)
        {
            damageIndicator.SetActive(true);
            damageIndicator.transform.LookAt(position);
        }
    }
}
