/*
 * Makes a UI element act as one of several buttons, chosen by state. On pointer down, 1 fires
 * while held, 2 selects the next weapon and 3 turns zoom on. On pointer up, 4 toggles pause, 5
 * resumes, 6 and 7 toggle sound and music, 8 shows a full-screen ad and loads Home, 9 buys a
 * revival or leaves after a win, 10 loads the Weapon scene and 11 cycles the quality level.
 * Global.isPressed mirrors the pointer between down and up.
 */
using AdvancedShooterKit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PointerListener : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    /// <summary>
    /// 是否已经被按下
    /// </summary>
    private bool _pressed;

    public GameObject mFirstPerson;
    public GameObject pnPause;
    public int state;

    public void OnPointerDown(PointerEventData eventData)
    {
        // Held-fire buttons stay silent; every other state plays the click on press.
        if (state!=1)
        {
            AudioManager.Instance.PlayClick();
        }
        
        if (state==2)
        {
            mFirstPerson.GetComponentInChildren<WeaponsManager>().SelectNextWeapon();
        }else if (state==3)
        {
            Global.zoom = true;
        }
        Global.isPressed = true;
        _pressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (state == 4)
        {
            if (pnPause.activeSelf)
            {
                Time.timeScale = 1f;
                pnPause.SetActive(false);
                Ads.hideBanner();
            }
            else
            {
                if (Time.timeScale!=0){
                    Time.timeScale = 0f;
                    pnPause.SetActive(true);
                    Ads.showBanner();
                }
            }
        }else if (state == 5)
        {
            Time.timeScale = 1f;
            pnPause.SetActive(false);
            Ads.hideBanner();
        }else if (state == 6)
        {
            // Values other than 0 or 1 are left alone. The label is the Text on child 0.
            if (PlayerPrefs.GetInt("MusicSound")==0)
            {
                PlayerPrefs.SetInt("MusicSound",1);
                transform.GetChild(0).GetComponent<Text>().text = "SOUND/OFF";
            }else if (PlayerPrefs.GetInt("MusicSound") == 1)
            {
                PlayerPrefs.SetInt("MusicSound", 0);
                transform.GetChild(0).GetComponent<Text>().text = "SOUND/ON";
            }
        }else if (state == 7)
        {
            if (PlayerPrefs.GetInt("MusicMusic") == 0)
            {
                PlayerPrefs.SetInt("MusicMusic", 1);
                transform.GetChild(0).GetComponent<Text>().text = "MUSIC/OFF";
            }
            else if (PlayerPrefs.GetInt("MusicMusic") == 1)
            {
                PlayerPrefs.SetInt("MusicMusic", 0);
                transform.GetChild(0).GetComponent<Text>().text = "MUSIC/ON";
            }
            // Applies the new music setting at once by starting or stopping the background source.
            AudioManager.Instance.PlayBackground();
        }else if(state==8){
            Ads.showFullScreen(1);
            // Time.timeScale is global and survives a scene load, so it is reset before leaving a
            // paused game.
            Time.timeScale = 1f;
            Application.LoadLevel("Home");
        }else if(state==9){
            if (!Global.isWin)//saveme
            {
                int mCoin = PlayerPrefs.GetInt(Global.KEY_COIN);
                // Example: 2500 coins pass the 1000 check and 1500 are saved. With 900 coins
                // nothing happens and the result panel stays.
                if (mCoin>=Global.PRICE_SAVEME)
                {
                    Time.timeScale = 1f;
                    mCoin -= Global.PRICE_SAVEME;
                    HudElements.Instance.returnLive();
                    HudElements.Instance.hideResult();
                    ValriroUtil.destroyEnemies();
                    // The player's Health is taken from mFirstPerson's child at index 1.
                    mFirstPerson.transform.GetChild(1).GetComponent<Health>().returnLive();
                    PlayerPrefs.SetInt(Global.KEY_COIN, mCoin);
                    HudElements.Instance.UpdatePrice(mCoin);
                }
            }
            else
            {
                Time.timeScale = 1f;
                Application.LoadLevel("Weapon");
            }
        } else if (state == 10)
        {
            Time.timeScale = 1f;
            Application.LoadLevel("Weapon");
        } else if (state == 11)
        {
            int i = QualitySettings.GetQualityLevel();
            // Steps up one level and wraps after 3: level 3 becomes 4 and then 0 (LOW), and level
            // 1 becomes 2 (GOOD).
            if (i < 4)
                i += 1;
            if (i == 4)
                i = 0;
            switch (i)
            {
                case 0:
                    transform.GetChild(0).GetComponent<Text>().text = "QUALITY/LOW";
                    break;
                case 1:
                    transform.GetChild(0).GetComponent<Text>().text = "QUALITY/MEDIUM";
                    break;
                case 2:
                    transform.GetChild(0).GetComponent<Text>().text = "QUALITY/GOOD";
                    break;
                case 3:
                    transform.GetChild(0).GetComponent<Text>().text = "QUALITY/HIGH";
                    break;
            }
            // The chosen level is saved under KEY_QUALITY as well as applied.
            PlayerPrefs.SetInt(Global.KEY_QUALITY, i);
            QualitySettings.SetQualityLevel(i);
        }
        // Cleared after every pointer up, whatever the state.
        Global.isPressed = false;
        _pressed = false;
    }
    private void Update()
    {
        if (_pressed && state==1)
        {
            // While held, fires and resets every frame.
            mFirstPerson.GetComponentInChildren<WeaponsManager>().WeaponFire();
            mFirstPerson.GetComponentInChildren<WeaponsManager>().WeaponReset();
        }
    }
}
