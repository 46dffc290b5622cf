/*
 * Runs a gameplay scene. Awake reads the level and shows the quality label. Start shows the sound
 * and music labels, places mPos from the level's MapModel, and after 5 seconds starts a coroutine
 * that spawns the map's enemy groups in order, setting Global.isWin once the last one has spawned.
 * Update handles the Escape pause and the Cardboard trigger, and initBlood places pooled blood
 * effects.
 */
using AdvancedShooterKit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InitSprite : MonoBehaviour
{
    public Transform mPlayer;
    public Transform mPos;
    public Text txtSound;
    public Text txtMusic;
    /// <summary>
    /// Created once in Start and kept so that refresh can stop and resume the very same iterator.
    /// </summary>
    private IEnumerator mInitEnemy;
    private List<GroupEnemyModel> mEnemies;
    private int mWave;
    public Text txtQuality;
    public Text txtPause;
    public GameObject pnPause;
    public GameObject pnResult;

    private void Awake()
    {
        Global.isStart = false;
        Global.map = PlayerPrefs.GetInt(Global.KEY_LEVEL);
        Global.isWin = false;
        // Only levels 0 to 3 have labels; any other level leaves the text as it is.
        switch (QualitySettings.GetQualityLevel())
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
        Ads.hideBanner();
    }

    // Use this for initialization
    private void Start()
    {
        if (PlayerPrefs.GetInt("MusicSound") == 0)
            txtSound.text = "SOUND/ON";
        else if (PlayerPrefs.GetInt("MusicSound") == 1)
            txtSound.text = "SOUND/OFF";

        if (PlayerPrefs.GetInt("MusicMusic") == 0)
            txtMusic.text = "MUSIC/ON";
        else if (PlayerPrefs.GetInt("MusicMusic") == 1)
            txtMusic.text = "MUSIC/OFF";
        AudioManager.Instance.PlayBackground();
        mWave = 0;
        Global.instance.camSize = new Vector2(Screen.width, Screen.height);
        mInitEnemy = initEnemies();
        MapModel tmpMap = Maps.getMap(Global.map);
        mPos.position = new Vector3(tmpMap.mPos.x, tmpMap.mPos.y+3, tmpMap.mPos.z);
        mPos.eulerAngles = tmpMap.mRot;
        mEnemies = tmpMap.mEnemies;
        Invoke("initMap", 5);
        HudElements.Instance.UpdateMission(Global.map);
    }

    /// <summary>
    /// state 1: normal 2: headshot
    /// </summary>
    public void initBlood(int state, Vector3 pos,Transform parent)
    {
        // States 1 and 2 play the squirt clip. State 2 also starts the headshot source, but only
        // when it is not already playing, so rapid headshots don't restart it. State 3 plays
        // nothing, parents the effect to the hit transform and gives it a random rotation. Any
        // other state does nothing.
        GameObject mBloodEffect = null;
        switch (state)
        {
            case 1:
                AudioManager.Instance.PlaybloodSquirt();
                mBloodEffect = ObjectPoolerManager.Instance.blood1Pooler.GetPooledObject();
                mBloodEffect.transform.position = pos;
                break;
            case 2:
                AudioManager.Instance.PlaybloodSquirt();
                if (!AudioManager.Instance.headshot.isPlaying)
                    AudioManager.Instance.PlayHeadshot();
                mBloodEffect = ObjectPoolerManager.Instance.blood2Pooler.GetPooledObject();
                mBloodEffect.transform.position = pos;
                break;
            case 3:
                mBloodEffect = ObjectPoolerManager.Instance.blood3Pooler.GetPooledObject();
                mBloodEffect.transform.position = pos;
                mBloodEffect.transform.parent = parent;
                mBloodEffect.transform.eulerAngles = new Vector3(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                break;
        }
    }

    private void initMap()
    {
        StartCoroutine(mInitEnemy);
    }

    private IEnumerator initEnemies()
    {
        // The start index is read only when the iterator first runs, while mWave is still 0. After
        // refresh, the existing loop continues.
        for (int i = mWave; i < mEnemies.Count; i++)
        {
            mWave = i;
            // Example timeline: a group with mTime 10 and mSize 3 waits 10 s, spawns at 10, 12 and
            // 14 s, and hands over to the next group at 16 s, because a 2 s wait follows every
            // spawn.
            yield return new WaitForSeconds(mEnemies[i].mTime);
            AudioManager.Instance.PlayLive();
            for (int j = 0; j < mEnemies[i].mSize; j++)
            {
                Vector3 pos = new Vector3(mEnemies[i].mPos.x + Random.Range(-3f, 3f), mEnemies[i].mPos.y, mEnemies[i].mPos.z + Random.Range(-3f, 3f));
                // mLevel 1 to 3 choose a pool. Any other level spawns nothing but still takes the
                // 2 s wait.
                switch (mEnemies[i].mLevel)
                {
                    case 1:
                        GameObject go1 = ObjectPoolerManager.Instance.enemy1Pooler.GetPooledObject();
                        go1.transform.position = pos;
                        break;
                    case 2:
                        GameObject go2 = ObjectPoolerManager.Instance.enemy2Pooler.GetPooledObject();
                        go2.transform.position = pos;
                        break;
                    case 3:
                        GameObject go3 = ObjectPoolerManager.Instance.enemy3Pooler.GetPooledObject();
                        go3.transform.position = pos;
                        break;
                }
                yield return new WaitForSeconds(2);
            }
            // Set only after the last group's final spawn wait, not when its enemies are defeated.
            if (i == mEnemies.Count - 1)
            {
                Global.isWin = true;
            }
        }
    }
    public void refresh()
    {
        StopCoroutine(mInitEnemy);
        // When a later group exists, its delay becomes 1 second. For example, at mWave 2 of 5
        // groups, group 3 waits 1 s. On the last group nothing is changed.
        if (mWave<mEnemies.Count-1)
        mEnemies[mWave+1].mTime = 1;
        // Starting the same iterator continues it from its last yield instead of restarting from
        // group 0.
        StartCoroutine(mInitEnemy);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AudioManager.Instance.PlayClick();
            if (pnPause.activeSelf)
            {
                Time.timeScale = 1f;
                pnPause.SetActive(false);
                txtPause.text = "PAUSE";
                Ads.hideBanner();
            }
            else
            {
                // Pauses only while time is still running, so Escape does not open the panel while
                // timeScale is already 0.
                if (Time.timeScale!=0){
                    Time.timeScale = 0f;
                    pnPause.SetActive(true);
                    txtPause.text = "PLAY";
                    Ads.showBanner();
                 }
            }
        }else if (Cardboard.SDK.Triggered)
        {
            // Each trigger press toggles isStart, so one press starts continuous firing and the
            // next stops it. Escape takes precedence when both happen in the same frame.
            if (!Global.isStart)
            {
                Global.isStart = true;
            }
            else
            {
                Global.isStart = false;
            }
            if (pnResult.activeSelf)
            {
                Time.timeScale = 1f;
                Application.LoadLevel("Weapon");
            }
        }
        else if (Global.isStart)
        {
            mPlayer.GetComponentInChildren<WeaponsManager>().WeaponFire();
            mPlayer.GetComponentInChildren<WeaponsManager>().WeaponReset();
        }
    }
}
