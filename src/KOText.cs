/*
 * Counts a knockout on screen: every second a new digit sprite appears, and within that second the
 * image grows and fades. Update drives the count, KOCounterSoundStart plays the counting clip, and
 * ResetAndKO ends the bout for both fighters and swaps cameras. Two separately cased flags steer
 * it. Player1Bool gates the sound, and Player1bool picks the ending: at count 11 it calls
 * ResetAndKO, otherwise it just hides the count at 9. Both endings deactivate the object, which
 * stops Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class KOText : MonoBehaviour {
public Image KoImageText;
public float Timer;
public int KoCounter;
public bool Player1bool;

public GameObject GameLogicGO;
public GameObject KOCamera;
public GameObject MainCamera;
public GameObject FirstKOCameraGO;

public Sprite[] KOSprites;

public AudioClip KoCounterSound;
public GameObject KOEyeCloseImg;

public bool Player1Bool;
public bool StartOnce;

public GameObject Player1GO;
public GameObject Player2GO;

public GameObject MiniBarGO;

public void KOCounterSoundStart()
{
        // StartOnce stays true once set, so the clip is assigned and started only on the first
        // call, and later calls do nothing until the flag is cleared.
        if(StartOnce == false)
        {
    gameObject.GetComponent<AudioSource>().enabled = true;
    gameObject.GetComponent<AudioSource>().clip = KoCounterSound;
    gameObject.GetComponent<AudioSource>().Play();
    StartOnce = true;
        }
}

    public void KOCounterSoundStop()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
    }

    public void ResetAndKO()
    {
        // Leaves both fighters at zero life with no block, dodge or counter-attack chance, and
        // hides the mini bar.
        FirstKOCameraGO.SetActive(true);
        KOCamera.SetActive(false);
        Player1GO.GetComponent<HealthScript>().life = 0;
        Player2GO.GetComponent<HealthScript>().life = 0;

        GameLogicGO.GetComponent<ReplayScript>().FirsCamStart(true);
        Player1GO.GetComponent<RandomRage>().Reset();
        Player1GO.gameObject.GetComponent<MotionPlayer>().KOAnimation();
        Player1GO.GetComponent<InputScript>().EnemyBlockChance = 0;
        Player1GO.GetComponent<InputScript>().EnemyBlockChanceBody = 0;
        Player2GO.GetComponent<InputScript>().EnemyBlockChance =0;
        Player2GO.GetComponent<InputScript>().EnemyBlockChanceBody = 0;
        Player1GO.GetComponent<InputScript>().DodgeChance = 0;
        Player2GO.GetComponent<InputScript>().DodgeChance = 0;
        Player2GO.GetComponent<AI>().CounterAttackChance = 0;
        MiniBarGO.SetActive(false);
    }

    // Update is called once per frame
    void Update ()
	{
		if(Player1Bool == true)
        {
                KOCounterSoundStart();
        }

        Timer += Time.deltaTime;
        // Scale and alpha follow Timer within each second. With KoCounter 3 and Timer 0.5 the
        // image is scaled 1.8 and its alpha is 0.6, and near Timer 1 the alpha is 0.2 just before
        // the next digit.
        KoImageText.rectTransform.localScale = new Vector3(1 + KoCounter / 10f + Timer, 1 + KoCounter / 10f + Timer, 1 + KoCounter / 10f + Timer);
        KoImageText.color = new Color(1,1,1,1-Timer/1.25f) ;
        if (Timer > 1)
        {
            if(KoCounter <= 9)
            {
                 // Only counts 0 to 9 index KOSprites, so it needs at least ten entries.
                 KoImageText.sprite = KOSprites[KoCounter];
            }
            KoCounter ++;
            Timer = 0;

            if(Player1bool == true)
            {
                    if(KoCounter >= 11)
                    {
                        Debug.Log("YOOUUU LOOOSE");
                        KoCounter = 9;
                        KoImageText.sprite = null;
                        ResetAndKO();
                        KOEyeCloseImg.SetActive(false);
                        gameObject.SetActive(false);
                    }
            }
            else if(KoCounter >= 9)
            {
                KoCounter = 9;
                KoImageText.sprite = null;
                gameObject.SetActive(false);
            }
            
            
        }
	}
}
