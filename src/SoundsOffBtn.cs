/*
 * A sound on/off button that saves its state in PlayerPrefs under "SoundON", with 1 meaning on and
 * 2 meaning off. It shows the state as label text and button color, white for on and red for off,
 * and applies it to the listed sound objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundsOffBtn : MonoBehaviour {

    public GameObject[] SoundsGO;

    public Text SoundText;
    public int CurrentSetting;


    void Start()
    {

        // An unset key reads 0, so the first run defaults to on and saves 1, which the next check
        // then picks up.
        if (PlayerPrefs.GetInt("SoundON")  == 0)
        {
            CurrentSetting = 1;
            PlayerPrefs.SetInt("SoundON", 1);
        }

        if (PlayerPrefs.GetInt("SoundON") == 1)
        {
            SoundText.text = "Sound ON";
            CurrentSetting = 1;
            this.gameObject.GetComponent<Image>().color = Color.white;
        }

       if (PlayerPrefs.GetInt("SoundON") == 2)
        {
            SoundText.text = "Sound OFF";
            CurrentSetting = 2;
            this.gameObject.GetComponent<Image>().color = Color.red;

            // At start, off disables the sound objects entirely; turning sound on enables them again.
            for (int i = 0; i < SoundsGO.Length; i++)
            {
                SoundsGO[i].SetActive(false);
            }
        }

    }

    public void SoundONBtnClick()
    {

        // Adding one and then reducing by parity flips between 1 and 2. A value of 1 becomes 2,
        // which is off. A value of 2 becomes 3, which is odd and so becomes 1, which is on.
        CurrentSetting += 1;
            
        if (CurrentSetting % 2 == 0)
        {
            
            CurrentSetting = 2;
        }
        else
        {

            CurrentSetting = 1;
        }        
        if (CurrentSetting == 1)
        {
            SoundText.text = "Sound ON";
            PlayerPrefs.SetInt("SoundON", 1);
            this.gameObject.GetComponent<Image>().color = Color.white;
            for (int i = 0; i < SoundsGO.Length; i++)
            {
                // Objects are reactivated here because Start deactivates them when sound was saved
                // as off.
                SoundsGO[i].SetActive(true);
                SoundsGO[i].GetComponent<AudioSource>().enabled = true;
            }
        }
        if(CurrentSetting == 2)
        {
            SoundText.text = "Sound OFF";
            PlayerPrefs.SetInt("SoundON", 2);
            this.gameObject.GetComponent<Image>().color = Color.red;
            for (int i = 0; i < SoundsGO.Length; i++)
            {
                // Turning sound off here only disables the AudioSources and leaves the objects
                // active, unlike the off case in Start.
                SoundsGO[i].GetComponent<AudioSource>().enabled = false;
            }
        }
           
        


    }

    

}
