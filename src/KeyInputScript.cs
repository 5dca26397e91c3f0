/*
 * Maps keyboard keys to the first fighter's punches, combos and movement, and also to slow motion
 * and the second fighter's blocking. It polls keys every frame and calls the matching InputScript,
 * Slowmotion or PlayerMovement method directly. Combo and super punch keys work only while their
 * on-screen button component is enabled. Each letter key alternates between a left-hand and a
 * right-hand version of its punch through one shared counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyInputScript : MonoBehaviour
{
    public GameObject Player1GO;
    public GameObject Player2GO;
    public GameObject SlowMotionGO;

    public GameObject ComboBtn1;
    public GameObject ComboBtn2;
    public GameObject ComboBtn3;

    public GameObject SuperPunchBtn1;
    public GameObject SuperPunchBtn2;
    public GameObject SuperPunchBtn3;

    /// <summary>
    /// Shared by all six letter keys. Each press increments it, and an odd value picks the left
    /// hand while an even value picks the right. Pressing a, then s, then d gives LeftUppercut,
    /// RightHook, LeftJab, because the count runs 1, 2, 3 across different keys.
    /// </summary>
    private int HitCounter;
	// Update is called once per frame
	void Update ()
	{
	    // Combo keys check the Image component of their button, while the super punch keys below
	    // check the Button component instead.
	    if (Input.GetKeyDown("1") && ComboBtn1.GetComponent<Image>().enabled == true)
	    {
	        Player1GO.GetComponent<InputScript>().Combo1();
	    }
        if (Input.GetKeyDown("2") && ComboBtn2.GetComponent<Image>().enabled == true)
        {
            Player1GO.GetComponent<InputScript>().Combo2();
        }
        if (Input.GetKeyDown("3") && ComboBtn3.GetComponent<Image>().enabled == true)
        {
            Player1GO.GetComponent<InputScript>().Combo3();
        }

        if (Input.GetKeyDown("4") && SuperPunchBtn1.GetComponent<Button>().enabled == true)
        {
            Player1GO.GetComponent<InputScript>().SuperJab();
        }
        if (Input.GetKeyDown("5") && SuperPunchBtn2.GetComponent<Button>().enabled == true)
        {
            Player1GO.GetComponent<InputScript>().SuperHook();
        }
        if (Input.GetKeyDown("6") && SuperPunchBtn3.GetComponent<Button>().enabled == true)
        {
            Player1GO.GetComponent<InputScript>().SuperUppercut();
        }

        if (Input.GetKeyDown("a"))
        {
            HitCounter ++;
            if (HitCounter % 2 != 0)
            {
                Player1GO.GetComponent<InputScript>().LeftUppercut();
            }
            else
            {
                Player1GO.GetComponent<InputScript>().RightUppercut();
            }
        }
        if (Input.GetKeyDown("s"))
        {
            HitCounter++;
            if (HitCounter % 2 != 0)
            {
                Player1GO.GetComponent<InputScript>().LeftHook();
            }
            else
            {
                Player1GO.GetComponent<InputScript>().RightHook();
            }
        }
        if (Input.GetKeyDown("d"))
        {
            HitCounter++;
            if (HitCounter % 2 != 0)
            {
                Player1GO.GetComponent<InputScript>().LeftJab();
            }
            else
            {
                Player1GO.GetComponent<InputScript>().RightJab();
            }
        }
        if (Input.GetKeyDown("q"))
        {
            HitCounter++;
            if (HitCounter % 2 != 0)
            {
                Player1GO.GetComponent<InputScript>().LeftUppercutBody();
            }
            else
            {
                Player1GO.GetComponent<InputScript>().RightUppercutBody();
            }
        }
        if (Input.GetKeyDown("w"))
        {
            HitCounter++;
            if (HitCounter % 2 != 0)
            {
                Player1GO.GetComponent<InputScript>().LeftHookBody();
            }
            else
            {
                Player1GO.GetComponent<InputScript>().RightHookBody();
            }
        }
        if (Input.GetKeyDown("e"))
        {
            HitCounter++;
            if (HitCounter % 2 != 0)
            {
                Player1GO.GetComponent<InputScript>().LeftJabBody();
            }
            else
            {
                Player1GO.GetComponent<InputScript>().RightJabBody();
            }
        }
        if (Input.GetKeyDown("space"))
        {
            // Each press adds one to Slowmotion's count, switching between normal and slow speed.
            SlowMotionGO.GetComponent<Slowmotion>().SlowMotionFunc(1);
        }
        if (Input.GetKeyDown(KeyCode.RightShift))
        {
            // Blocking lasts only while Right Shift is held: key down turns it on for the second
            // fighter and key up turns it off.
            Player2GO.GetComponent<InputScript>().AutoBlockingON();
        }
        if (Input.GetKeyUp(KeyCode.RightShift))
        {
            Player2GO.GetComponent<InputScript>().AutoBlockingOff();
        }
        if (Input.GetKeyDown(KeyCode.UpArrow)) //LEFT
        {
            // The turn methods are called on this object's own PlayerMovement, not on a fighter
            // object.
            gameObject.GetComponent<PlayerMovement>().Turnleft();

        }
        if (Input.GetKeyDown(KeyCode.DownArrow)) //RIGHT
        {
            gameObject.GetComponent<PlayerMovement>().TurnRight();

        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
           Player1GO.GetComponent<InputScript>().StartBigStepBackward();

        }
    }

}
