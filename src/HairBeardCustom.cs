/*
 * Lets the player cycle through hair and beard models and their colours, and stores each choice in
 * PlayerPrefs so Start can rebuild the look on the next load. Each public swap method steps a
 * counter with wraparound, switches the chosen GameObject on, writes the counter to PlayerPrefs,
 * and then reads the style key back to pick which object's first material gets tinted.
 * ColorSwitchFunc and ColorBeardSwitchFunc turn colour indices into Color values and store them in
 * fields, so one of them has to run before a tint that uses its result. Hair and beard follow the
 * same pattern but keep separate counters, colours and keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class HairBeardCustom : MonoBehaviour {
    // hair data
	public GameObject[] HairsList;
    public Image ColorGO;
    /// <summary>
    /// Index into HairsList, written to the HairStyle key after every hair style swap.
    /// </summary>
    int HairCounter;
    /// <summary>
    /// Index into BeardList; the beard swaps keep it between 0 and 2 whatever BeardList's length
    /// is.
    /// </summary>
    int BeardCounter;
    // hair data

    // Beard data
    public GameObject[] BeardList;
    /// <summary>
    /// Beard colour index; the swaps keep it between 1 and 10, while a missing BeardColor key loads
    /// as 0.
    /// </summary>
    int ColorBeardSwitchInt;
    Color BeardColorSetup;
    // Beard data

    int ColorSwitchInt;
    /// <summary>
    /// Set only by ColorSwitchFunc and read by every hair SetColor call, so it holds the last
    /// computed tint until that function runs again.
    /// </summary>
    Color HairColorSetup;

    void Start () {
        // grab integer from memory, set it in position
            HairCounter = PlayerPrefs.GetInt("HairStyle");
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts at style 0, which
        // activates no extra model and skips the tint below.
        if (HairCounter != 0)
        {
            HairsList[HairCounter].SetActive(true);
        }
        ColorSwitchInt = PlayerPrefs.GetInt("HairColor");
        // Must run before the tint, which reads HairColorSetup; a stored 0 maps to the same colour
        // as 1.
        ColorSwitchFunc();
        if (HairCounter != 0)
        {
            HairsList[PlayerPrefs.GetInt("HairStyle")].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
        }

        BeardCounter = PlayerPrefs.GetInt("BeardStyle");
        if (BeardCounter != 0)
        {
            // A saved beard index is at most 2, so BeardList needs at least three entries.
            BeardList[BeardCounter].SetActive(true);
        }
        ColorBeardSwitchInt = PlayerPrefs.GetInt("BeardColor");
        ColorBeardSwitchFunc();
        if (BeardCounter != 0)
        {
            BeardList[PlayerPrefs.GetInt("BeardStyle")].GetComponent<Renderer>().materials[0].SetColor("_Color", BeardColorSetup);
        }
    }
	
    public void HairSwapLeft()
    {
            HairCounter--;

            // Example: a left swap from 0 gives -1, which wraps to the last index, 4 for a
            // five-element list.
            if (HairCounter < 0)
            {
                HairCounter = HairsList.Length - 1;

            }
        // Element 0 is never switched off here and Start never switches it on, so its active state
        // is whatever the scene gives it; every other element goes off so only the new choice
        // stays on.
        for (int i = 0; i < HairsList.Length; i++)
            {
                if (i != 0)
                {
                    HairsList[i].SetActive(false);
                }
            }
        
        
            // Unity's implicit bool on a UnityEngine.Object is false for null or destroyed
            // objects, so an empty slot is not activated.
            if (HairsList[HairCounter])
            {
                HairsList[HairCounter].SetActive(true);
            }
        // The style is saved first because the tint line reads the slot back from HairStyle rather
        // than HairCounter; unlike Start, slot 0 gets tinted here too.
        PlayerPrefs.SetInt("HairStyle", HairCounter);
        // Re-saves the current colour index alongside the style.
        PlayerPrefs.SetInt("HairColor", ColorSwitchInt);
        // put color stuff
        ColorSwitchFunc();
        HairsList[PlayerPrefs.GetInt("HairStyle")].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
    }

    public void HairSwapRight()
    {
            HairCounter++;

            // Wraps past the last index back to 0: for five elements, 4 steps to 5 and becomes 0.
            if (HairCounter > HairsList.Length - 1)
            {
                HairCounter = 0;

            }
        for (int i = 0; i < HairsList.Length; i++)
        {
            if (i != 0)
            {
                HairsList[i].SetActive(false);
            }
        }
        if (HairsList[HairCounter])
            {
                HairsList[HairCounter].SetActive(true);
            }

        PlayerPrefs.SetInt("HairStyle", HairCounter);
        PlayerPrefs.SetInt("HairColor", ColorSwitchInt);
        ColorSwitchFunc();
        HairsList[PlayerPrefs.GetInt("HairStyle")].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
    }

    public void HairColorSwapLeft()
    {
            ColorSwitchInt--;
            // Example: 1 steps to 0 and wraps to 10; a loaded 0 steps to -1 and also becomes 10.
            if (ColorSwitchInt < 1)
            {
            ColorSwitchInt = 10;
            }
            PlayerPrefs.SetInt("HairColor", ColorSwitchInt);
            ColorSwitchFunc();
            // Tints the slot stored in HairStyle, which the style swaps keep equal to HairCounter.
            HairsList[PlayerPrefs.GetInt("HairStyle")].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
    }

    public void HairColorSwapRight()
    {
            ColorSwitchInt++;
            // Above 10 wraps to 1; a loaded 0 simply steps to 1.
            if (ColorSwitchInt > 10)
            {
            ColorSwitchInt = 1;
            }
            PlayerPrefs.SetInt("HairColor", ColorSwitchInt);
            ColorSwitchFunc();
            HairsList[PlayerPrefs.GetInt("HairStyle")].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
    }

    public void BeardSwapLeft()
    {
        BeardCounter--;
        if (BeardCounter < 0)
        {
            // The wrap bound is fixed at 2 rather than BeardList.Length - 1, so beard styles cycle
            // 0, 1, 2.
            BeardCounter = 2;

        }

        for (int i = 0; i < BeardList.Length; i++)
        {
            if (i != 0)
            {
                BeardList[i].SetActive(false);
            }
        }

        // Style 0 only saves the index: nothing is activated or tinted.
        if (BeardCounter != 0)
        {
            BeardList[BeardCounter].SetActive(true);
            
            PlayerPrefs.SetInt("BeardStyle", BeardCounter);
            Debug.Log(PlayerPrefs.GetInt("BeardStyle"));
            
            // ColorBeardSwitchFunc is not called here, so this reuses whatever tint
            // BeardColorSetup last received.
            BeardList[PlayerPrefs.GetInt("BeardStyle")].GetComponent<Renderer>().materials[0].SetColor("_Color", BeardColorSetup);
        }
        else
        {
            PlayerPrefs.SetInt("BeardStyle", BeardCounter);
        }
    }
    // right for beards
    public void BeardSwapRight()
    {
        BeardCounter++;
        // Example: 2 steps to 3 and wraps to 0.
        if (BeardCounter > 2)
        {
            BeardCounter = 0;

        }
        
        for (int i = 0; i < BeardList.Length; i++)
        {
            if (i != 0)
            {
                BeardList[i].SetActive(false);
            }
        }

        if (BeardCounter != 0)
        {
            BeardList[BeardCounter].SetActive(true);
            PlayerPrefs.SetInt("BeardStyle", BeardCounter);
            Debug.Log(PlayerPrefs.GetInt("BeardStyle"));

            BeardList[PlayerPrefs.GetInt("BeardStyle")].GetComponent<Renderer>().materials[0].SetColor("_Color", BeardColorSetup);
        }
        else
        {
            PlayerPrefs.SetInt("BeardStyle", BeardCounter);
        }
    }

    public void BeardColorSwapLeft()
    {
        ColorBeardSwitchInt--;
        if (ColorBeardSwitchInt < 1)
        {
            ColorBeardSwitchInt = 10;
        }
        PlayerPrefs.SetInt("BeardColor", ColorBeardSwitchInt);
        ColorBeardSwitchFunc();
        Debug.Log(PlayerPrefs.GetInt("BeardStyle"));
            // Unlike the style swaps, this tints BeardList[BeardStyle] even when the style is 0.
            BeardList[PlayerPrefs.GetInt("BeardStyle")].GetComponent<Renderer>().materials[0].SetColor("_Color", BeardColorSetup);
    }

    public void BeardColorSwapRight()
    {
        ColorBeardSwitchInt++;
        if (ColorBeardSwitchInt > 10)
        {
            ColorBeardSwitchInt = 1;
        }
        PlayerPrefs.SetInt("BeardColor", ColorBeardSwitchInt);
        ColorBeardSwitchFunc();
        Debug.Log(PlayerPrefs.GetInt("BeardStyle"));
            BeardList[PlayerPrefs.GetInt("BeardStyle")].GetComponent<Renderer>().materials[0].SetColor("_Color", BeardColorSetup);
    }
    // calling all beard colors, 10 max also dont touch, its all setup
    public void ColorBeardSwitchFunc()
    {
        // Same table as ColorSwitchFunc but writes BeardColorSetup; cases 0 and 1 give the same
        // colour, and a value outside 0 to 10 only prints a message and leaves the previous colour
        // in place.
        switch (ColorBeardSwitchInt)
        {
            case 10:
                Debug.Log("Green");
                
                BeardColorSetup = Color.green;
                break;
            case 9:
                Debug.Log("Blue");
                
                    BeardColorSetup = Color.blue;
                break;
            case 8:
                Debug.Log("VIOLETTE");
                
                    BeardColorSetup = new Color(0.658f, 0.0f, 0.75f, 1);
                break;
            case 7:
                Debug.Log("Gray");
                
                    BeardColorSetup = new Color(0.7137255f, 0.7137255f, 0.7137255f, 1);
                break;
            case 6:
                Debug.Log("Orange");
                
                    BeardColorSetup = new Color(1.0f, 0.4705882f, 0.2705882f, 1);
                break;
            case 5:
                Debug.Log("Red");
                
                    BeardColorSetup = new Color(0.7803922f, 0.0f, 0.0f, 1);
                break;
            case 4:
                Debug.Log("Black");
                    
                BeardColorSetup = Color.black;
                break;
            case 3:
                Debug.Log("Brown");
                    
                    // The three-argument Color constructor sets alpha to 1, matching the explicit
                    // 1 in the other cases.
                    BeardColorSetup = new Color(0.1921569f, 0.1843137f, 0.1098039f);
                break;
            case 2:
                Debug.Log("Blonde medium");
                    
                BeardColorSetup = new Color(0.7843137f, 0.7529412f, 0.4313726f);
                break;
            case 1:
                Debug.Log("Blonde light");
                
                    BeardColorSetup = new Color(1f, 0.9137255f, 0.6627451f);
                break;
            case 0:
                Debug.Log("Blonde light");
                
                    BeardColorSetup = new Color(1f, 0.9137255f, 0.6627451f);
                break;
            default:
                print("Incorrect RandomHit Int!");
                break;
        }
    }
    // calling all hair colors, 10 max also dont touch, its all setup
    public void ColorSwitchFunc()
    {
        // Maps the hair colour index to HairColorSetup, and the log text is the only name given to
        // each value; an index outside 0 to 10 hits default, which prints a message and keeps the
        // previous colour.
        switch (ColorSwitchInt)
        {
            case 10:
                Debug.Log("Green");
                    
                HairColorSetup = Color.green;
                break;
            case 9:
                Debug.Log("Blue");
                
                        HairColorSetup = Color.blue;
                break;
            case 8:
                Debug.Log("VIOLETTE");
                    
                        HairColorSetup = new Color(0.658f, 0.0f, 0.75f, 1);
                break;
            case 7:
                Debug.Log("Gray");
                    
                        HairColorSetup = new Color(0.7137255f, 0.7137255f, 0.7137255f, 1);
                break;
            case 6:
                Debug.Log("Orange");
                    
                        HairColorSetup = new Color(1.0f, 0.4705882f, 0.2705882f, 1);
                break;
            case 5:
                Debug.Log("Red");
                
                        HairColorSetup = new Color(0.7803922f, 0.0f, 0.0f, 1);
                break;
            case 4:
                Debug.Log("Black");
                    
                HairColorSetup = Color.black;
                break;
            case 3:
                Debug.Log("Brown");
                    
                        HairColorSetup = new Color(0.1921569f, 0.1843137f, 0.1098039f);
                break;
            case 2:
                Debug.Log("Blonde medium");
                    
                HairColorSetup = new Color(0.7843137f, 0.7529412f, 0.4313726f);
                break;
            case 1:
                Debug.Log("Blonde light");
                    
                        HairColorSetup = new Color(1f, 0.9137255f, 0.6627451f);
                break;
            // Covers a missing HairColor key, which loads as 0, by reusing the case 1 colour.
            case 0:
                Debug.Log("Blonde light");
               
                    HairColorSetup = new Color(1f, 0.9137255f, 0.6627451f);
                break;
            default:
                print("Incorrect RandomHit Int!");
                break;
        }
    }
}
