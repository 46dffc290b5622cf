/*
 * Plays the game's sounds: one-shot clips go through pooled audio objects that a coroutine
 * deactivates after the clip's length, while the background, headshot and ghost sources are played
 * directly. PlayerPrefs key MusicSound gates effects and MusicMusic gates music, and a value of 0
 * means on. A missing key also reads as 0, so sound and music start out on.
 */
using System.Collections;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance { get; private set; }

    public AudioSource background;
    public AudioSource headshot;
    public AudioSource randomGhost;

    public AudioClip click;
    public AudioClip dead;
    public AudioClip live;
    public AudioClip bloodSquirt;
    public AudioClip dead2;
    public AudioClip dead3;
    public AudioClip win;

    private void Awake()
    {
        Instance = this;
    }

    public void PlayWin()
    {
        StartCoroutine(PlaySound(win));
    }

    public void PlayAttack()
    {
        StartCoroutine(PlaySound(dead2));
    }

    public void PlayDeath()
    {
        // Random.Range with ints excludes the upper bound, so i is 0 to 7: dead3 and dead each
        // play 1 time in 8, and dead2 plays the other 6 in 8.
        int i = Random.Range(0, 8);
        if (i == 0)
            StartCoroutine(PlaySound(dead3));
        else if (i == 1)
            StartCoroutine(PlaySound(dead));
        else
            StartCoroutine(PlaySound(dead2));
    }

    public void PlayClick()
    {
        StartCoroutine(PlaySound(click));
    }

    public void PlayLive()
    {
        StartCoroutine(PlaySound(live));
    }

    public void PlayrandomGhost()
    {
        if (PlayerPrefs.GetInt("MusicMusic") == 0)
        {
            randomGhost.Play();
        }
    }

    public void PlaybloodSquirt()
    {
        StartCoroutine(PlaySound(bloodSquirt));
    }

    public void PlayBackground()
    {
        if (PlayerPrefs.GetInt("MusicMusic") == 0)
        {
            background.Play();
        }
        else
        {
            background.Stop();
        }
    }

    public void PlayHeadshot()
    {
        if (PlayerPrefs.GetInt("MusicSound") == 0)
        {
            headshot.Play();
        }
    }

    private IEnumerator PlaySound(AudioClip clip)
    {
        if (PlayerPrefs.GetInt("MusicSound") == 0)
        {
            GameObject go = ObjectPoolerManager.Instance.AudioPooler.GetPooledObject();
            go.GetComponent<AudioSource>().PlayOneShot(clip);
            // The wait runs in scaled time, so while Time.timeScale is 0 the pooled object stays
            // active until play resumes.
            yield return new WaitForSeconds(clip.length);
            go.SetActive(false);
        }
    }
}
