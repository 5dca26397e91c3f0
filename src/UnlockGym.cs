/*
 * Greys out this object's button and disables it at start when the saved player points, truncated
 * to an integer, are below 250.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockGym : MonoBehaviour {


	// Use this for initialization
	void Start () {
        float scorePlayerFloat = PlayerPrefs.GetFloat("PlayerPoints");

        int scorePlayerINT = (int)scorePlayerFloat;


        if (scorePlayerINT < 250)
        {
            gameObject.GetComponent<Button>().enabled = false;
            gameObject.GetComponent<Image>().color = Color.gray;
        }

    }
}
