/*
 * Runs the home menu: it shows a banner ad on load, fills the sound, music and quality labels from
 * saved settings, and handles the menu buttons (play, more games, rate, leaderboard, sound, music,
 * quality). The PlayerPrefs keys "MusicSound" and "MusicMusic" use 0 for on and 1 for off, and
 * every handler reads "MusicSound" to decide whether to play the click. The leaderboard button
 * activates Google Play Games, signs the user in, reports the saved level as a score and then
 * opens the leaderboard.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
namespace Game.Screen
{
    public class Home : MonoBehaviour
    {
        public AudioSource click;
        /// <summary>
        /// Leaderboard that ProcessAuthentication reports to; clickRank passes its own literal ID
        /// instead.
        /// </summary>
        private String leaderboardID = "com.example.death.shooter.zombie.mission";
        public Text txtSound;
        public Text txtMusic;
        public Text txtQuality;
        void  Awake ()
        {
			// Awake runs before Start, so the banner is requested before the labels are filled.
			Ads.showBanner();

        }
        // Use this for initialization
        void  Start ()
        {
            //MusicSound= 0 then sound is ON 
            //MusicSound= 1 then sound is OFF
            switch (QualitySettings.GetQualityLevel ())
            {
            // Only quality indices 0 to 3 have labels; any other level leaves the text as set in
            // the scene.
            case 0:
                    txtQuality.text = "QUALITY/LOW";
                    break;
            case 1:
                    txtQuality.text = "QUALITY/MEDIUM";
                    break;
            case 2:
                    txtQuality.text = "QUALITY/GOOD";
                    break;
            case 3:
                    txtQuality.text = "QUALITY/HIGH";
                    break;
            }
            // PlayerPrefs.GetInt returns 0 for a missing key, so on first run this shows SOUND/ON.
            // A stored value other than 0 or 1 leaves the label unchanged.
            if (PlayerPrefs.GetInt ("MusicSound") == 0)
            {
                txtSound.text = "SOUND/ON";
            }
            else if (PlayerPrefs.GetInt ("MusicSound") == 1)
            {
                txtSound.text = "SOUND/OFF";
            }
         
            //MusicMusic= 0 then music is ON 
            //MusicMusic= 1 then music is OFF
            if (PlayerPrefs.GetInt ("MusicMusic") == 0)
            {
                txtMusic.text = "MUSIC/ON";
            }
            else if (PlayerPrefs.GetInt ("MusicMusic") == 1)
            {
                txtMusic.text = "MUSIC/OFF";
            }
            
        }
        public void  clickPlay ()
        {
            Application.LoadLevel ("Weapon");
            // Each button plays the click only while the sound flag is 0.
            if (PlayerPrefs.GetInt ("MusicSound") == 0)
            {
                click.Play ();
            }
        }
        public void  clickMore ()
        {
            Application.OpenURL ("https://play.google.com/store/apps/developer?id=example-developer");
            if (PlayerPrefs.GetInt ("MusicSound") == 0)
            {
                click.Play ();
            }
        }
        public void  clickRate ()
        {
            if (PlayerPrefs.GetInt ("MusicSound") == 0)
            {
                click.Play ();
            }
            Application.OpenURL ("market://details?id=com.example.death.shooter.vr");
        }
        public void  clickRank ()
        {
            if (PlayerPrefs.GetInt ("MusicSound") == 0)
            {
                click.Play ();
            }
            // Activate makes Play Games the Social.Active platform, which the cast to
            // PlayGamesPlatform in the callback depends on.
            PlayGamesPlatform.Activate ();
            Social.localUser.Authenticate ((bool success)=>{
                if (success) {
                    // The score sent is the value stored under Global.KEY_LEVEL, or 0 if nothing
                    // is stored.
                    int Score = PlayerPrefs.GetInt(Global.KEY_LEVEL);
                    // The leaderboard UI opens in the report callback even when success1 is false.
                    Social.ReportScore(Score,"LEADERBOARD_ID_PLACEHOLDER", (bool success1)=>{ 
                        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
                    } );
                }
            });
        }
        /// <summary>
        /// Has the signature of an Authenticate callback. On success it reports the same stored
        /// level, but opens the leaderboard only if the report succeeded.
        /// </summary>
        void ProcessAuthentication (bool success)
        {
            if (success) {
                int Score = PlayerPrefs.GetInt(Global.KEY_LEVEL);
                Social.ReportScore(Score,leaderboardID, (bool success1)=>{   
                        if (success1) {
                          Social.ShowLeaderboardUI();
                        }
                   } );
            } else {
                Debug.Log ("Reported score to leaderboard successfully Failed to report score");
            }
        }
        public void  clickSound ()
        {
            // The click is checked before the toggle, so turning sound off still clicks, while
            // turning it back on is silent.
            if (PlayerPrefs.GetInt ("MusicSound") == 0)
            {
                click.Play ();
            }
            if (PlayerPrefs.GetInt ("MusicSound") == 0)
            {
                PlayerPrefs.SetInt ("MusicSound", 1);
                txtSound.text = "SOUND/OFF";
            }
            else if (PlayerPrefs.GetInt ("MusicSound") == 1)
            {
                PlayerPrefs.SetInt ("MusicSound", 0);
                txtSound.text = "SOUND/ON";
            }
        }
        public void  clickMusic ()
        {
            if (PlayerPrefs.GetInt ("MusicMusic") == 0)
            {
                PlayerPrefs.SetInt ("MusicMusic", 1);
                txtMusic.text = "MUSIC/OFF";
            }
            else if (PlayerPrefs.GetInt ("MusicMusic") == 1)
            {
                PlayerPrefs.SetInt ("MusicMusic", 0);
                txtMusic.text = "MUSIC/ON";
            }
            // This reads the sound flag, not the music flag just toggled, so the music state has
            // no effect on the click.
            if (PlayerPrefs.GetInt ("MusicSound") == 0)
            {
                click.Play ();
            }
        }
        public void  clickQuality ()
        {
            // Cycles through the levels: 0 goes to 1 and 2 goes to 3, while 3 goes to 4 and wraps
            // to 0. A level of exactly 4 also wraps to 0, and a level above 4 is applied unchanged
            // with no label update.
            int qualityLevel = QualitySettings.GetQualityLevel ();
            if (qualityLevel < 4)
            {
                qualityLevel++;
            }
            if (qualityLevel == 4)
            {
                qualityLevel = 0;
            }
            switch (qualityLevel)
            {
            case 0:
                    txtQuality.text = "QUALITY/LOW";
                    break;
            case 1:
                    txtQuality.text = "QUALITY/MEDIUM";
                    break;
            case 2:
                    txtQuality.text = "QUALITY/GOOD";
                    break;
            case 3:
                    txtQuality.text = "QUALITY/HIGH";
                    break;
            }
            // The choice is saved under Global.KEY_QUALITY. Start on this screen reads the live
            // QualitySettings level, not this key.
            PlayerPrefs.SetInt (Global.KEY_QUALITY, qualityLevel);
            QualitySettings.SetQualityLevel (qualityLevel);
            if (PlayerPrefs.GetInt ("MusicSound") == 0)
            {
                click.Play ();
            }
        }
        void  Update ()
        {
            // Unity reports the Android back button as Escape, so the back button quits the app
            // from this screen.
            if (Input.GetKeyDown (KeyCode.Escape))
            {
                Application.Quit ();
            }
        }
    }
}
