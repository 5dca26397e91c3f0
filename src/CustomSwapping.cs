/*
 * Pages through five customization panels with left and right buttons. counter holds the current
 * page from 1 to 5 and wraps at either end. Each call hides all five panels, then shows the one
 * for the new counter: 1 player info, 2 body skin, 3 body morph, 4 hair and beard, 5 shorts and
 * gloves.
 */
using UnityEngine;

public class CustomSwapping : MonoBehaviour
{
    public GameObject PlayerInfoGO;
    public GameObject BodySkinGO;
    public GameObject BodyMorphGO;
    public GameObject HairBeardGO;
    public GameObject ShortsAndGlovesGO;

    public int counter;


    void Start()
    {
        // Start sets the page number but does not touch the panels, so the scene's own visibility
        // holds until the first swap.
        counter = 1;
    }

    public void SwapL()
    {
        counter--;

        // Going left from page 1 gives 0, which wraps to 5.
        if (counter < 1)
        {
            counter = 5;
        }

        // Hiding every panel first means exactly one is active after the call.
        PlayerInfoGO.SetActive(false);
        BodySkinGO.SetActive(false);
        HairBeardGO.SetActive(false);
        ShortsAndGlovesGO.SetActive(false);
        BodyMorphGO.SetActive(false);

        if (counter == 1)
        {
            PlayerInfoGO.SetActive(true);
        }
        if (counter == 2)
        {
            BodySkinGO.SetActive(true);
        }
        if (counter == 3)
        {
            BodyMorphGO.SetActive(true);
        }
        if (counter == 4)
        {
            HairBeardGO.SetActive(true);
        }
        if (counter == 5)
        {
            ShortsAndGlovesGO.SetActive(true);
        }
    }

    public void SwapR()
    {
        counter++;

        // Going right from page 5 gives 6, which wraps to 1.
        if (counter > 5)
        {
            counter = 1;
        }

        PlayerInfoGO.SetActive(false);
        BodySkinGO.SetActive(false);
        HairBeardGO.SetActive(false);
        ShortsAndGlovesGO.SetActive(false);
        BodyMorphGO.SetActive(false);

        if (counter == 1)
        {
            PlayerInfoGO.SetActive(true);
        }
        if (counter == 2)
        {
            BodySkinGO.SetActive(true);
        }
        if (counter == 3)
        {
            BodyMorphGO.SetActive(true);
        }
        if (counter == 4)
        {
            HairBeardGO.SetActive(true);
        }
        if (counter == 5)
        {
            ShortsAndGlovesGO.SetActive(true);
        }
    }

}
