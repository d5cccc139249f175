/*
 * Plays the music, crowd loop and event sounds from GameManager and PlayerController flags. While
 * the round runs, the shared sfxFire flag lets at most one miss or perfect sound through per
 * one-second Refresh window, with miss checked first. After round end, sfxFire is pinned true to
 * silence those sounds and the sources are stopped. A win then plays a fanfare and, five seconds
 * later, sfxBoom.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    [SerializeField]
    private AudioSource musicSource;

    [SerializeField]
    private AudioSource crowdSource;

    [SerializeField]
    private AudioSource soundSource;

    // Music
    [SerializeField]
    private AudioClip musicClip;

    // SFXs
    [SerializeField]
    private AudioClip sfxMiss;
    [SerializeField]
    private AudioClip sfxPerf;
    [SerializeField]
    private AudioClip sfxWon;
    [SerializeField]
    private AudioClip sfxFuse;
    [SerializeField]
    private AudioClip sfxBoom;
    [SerializeField]
    private AudioClip sfxCrowd;

    // Music bool
    private bool audioPlay;

    // SFX Bools
    private bool sfxFire;
    private bool sfxWin;

    // Boom Bools
    private bool boomTime;

    // Timer
    private float boomTimer;
    private float stateTimer;

	// Use this for initialization
	private void Start ()
    {
        audioPlay = false;

        sfxFire = false;
        sfxWin = false;
    }
	
	// Update is called once per frame
	private void Update ()
    {
        
        if (!GameManager.roundEnd)
        {
            TitleTrack();
            Refresh();
            missSound();
            perfectSound();
        }
        else if (GameManager.roundEnd)
        {
            sfxFire = true;
            stateTimer = 0.0f;
            TitleTrack();
            winSound();
            boomSound();
        }
         



	}

    private void TitleTrack()
    {
        // audioPlay is set once, so the music starts on the first frame of the round instead of
        // restarting every frame.
        if (GameManager.roundStart && !audioPlay)
        {
            musicSource.PlayOneShot(musicClip);
            crowdSource.Play();
            audioPlay = true;
        }
        else if (GameManager.roundEnd)
        {
            musicSource.Stop();
            crowdSource.Stop();
        }
    }

    private void missSound()
    {
        if (PlayerController.wrongWord && !sfxFire)
        {
            sfxFire = true;
            soundSource.PlayOneShot(sfxMiss);
        }
    }

    private void perfectSound()
    {
        if (PlayerController.comboActive && !sfxFire)
        {
            sfxFire = true;
            // Clearing comboActive consumes the combo, so one completed sentence gives one perfect
            // sound. If sfxFire blocks it, the flag waits for the next window.
            PlayerController.comboActive = false;
            soundSource.PlayOneShot(sfxPerf);
        }
    }

    private void winSound()
    {
        if (GameManager.gameWin && !sfxWin)
        {
            sfxWin = true;
            soundSource.PlayOneShot(sfxWon);
            boomTime = true;
        }
    }

    private void boomSound()
    {
        if (boomTime)
        {
            boomTimer += Time.deltaTime;
            // sfxBoom plays once, 5 s after the win sound, because boomTime is cleared right
            // after.
            if (boomTimer >= 5.0f)
            {
                soundSource.PlayOneShot(sfxBoom);
                boomTime = false;
            }

        }
    }

    private void Refresh()
    {
        stateTimer += Time.deltaTime;

        if (stateTimer >= 1.0f)
        {
            stateTimer = 0.0f;
            sfxFire = false;
        }
    }

}
