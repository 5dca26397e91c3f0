/*
 * Plays named clips through the single AudioSource on this object. Each method swaps the clip and
 * calls Play, so a new sound replaces whatever that source was playing. The starting,
 * between-rounds, logo and win clips are skipped when the MusicOn preference is 2. The bells, hits
 * and tapping always play.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {
    public AudioClip BoxingBellSound;
    public AudioClip EndRoundBoxingBellSound;
    public AudioClip CriticalHitSound;
    public AudioClip StartingSound;
    public AudioClip RoundEndsTapping;
    public AudioClip NewRoundSound;
    public AudioClip BoxLogoSound;
    public AudioClip WinSound;
    public GameObject BGSoundGO;
    public AudioClip CompleteCriticalSound;

    public void CompleteCiritcalSoundFunc()
    {
        // The clip must be assigned before Play, because Play starts whatever clip the source
        // holds at that moment.
        this.gameObject.GetComponent<AudioSource>().clip = CompleteCriticalSound;
        this.gameObject.GetComponent<AudioSource>().Play();
    }

    public void BoxingBell()
    {
        // The bell ignores the MusicOn setting and plays in every case.
        this.gameObject.GetComponent<AudioSource>().clip = BoxingBellSound;
        this.gameObject.GetComponent<AudioSource>().Play();
    }

    public void PlayCriticalSound()
    {
        this.gameObject.GetComponent<AudioSource>().clip = CriticalHitSound;
        this.gameObject.GetComponent<AudioSource>().Play();
    }

    public void EndRoundBoxingBell()
    {
        this.gameObject.GetComponent<AudioSource>().clip = EndRoundBoxingBellSound;
        this.gameObject.GetComponent<AudioSource>().Play();
    }

    public void StartingSoundFunc()
    {
        // A MusicOn value of 2 means off. An unset key reads 0, so this sound still plays on a
        // fresh install.
        if (PlayerPrefs.GetInt("MusicOn")!=2)
        {
            this.gameObject.GetComponent<AudioSource>().clip = StartingSound;
            this.gameObject.GetComponent<AudioSource>().Play();
        }
        
    }

    public void RoundEndsTappingFunc()
    {
        this.gameObject.GetComponent<AudioSource>().clip = RoundEndsTapping;
        this.gameObject.GetComponent<AudioSource>().Play();
    }

    public void MusicBetweenRounds()
    {
        if (PlayerPrefs.GetInt("MusicOn") != 2)
        {
            this.gameObject.GetComponent<AudioSource>().clip = NewRoundSound;
            this.gameObject.GetComponent<AudioSource>().Play();
        }
        
    }

    public void BoxLogoSoundPlay()
    {
        if (PlayerPrefs.GetInt("MusicOn") != 2)
        {
            this.gameObject.GetComponent<AudioSource>().clip = BoxLogoSound;
            this.gameObject.GetComponent<AudioSource>().Play();
        }
        
    }

    public void WinSoundFunc()
    {

        // The win sound is gated the same way as the other music-like clips.
        if (PlayerPrefs.GetInt("MusicOn") != 2)
        {
            this.gameObject.GetComponent<AudioSource>().clip = WinSound;
            this.gameObject.GetComponent<AudioSource>().Play();

        }

            
            

    }


    void Update()
    {

    }
}
