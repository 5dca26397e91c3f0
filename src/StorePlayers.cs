/*
 * Builds the list of unlocked fighters: for each name in StoreCharacters it reads the pref made of
 * the name plus "Store", and when that pref is 1 it takes the GameObject at the same index in
 * AllStoreCharacters. Awake also copies the list into a LeaguePlayer on the same object and only
 * then enables it; CalcAgain rebuilds the list without copying it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class StorePlayers : MonoBehaviour {
    public List<Sprite> StorePlayerImages = new List<Sprite>();

    public List<string> StoreCharacters = new List<string>();

    public List<GameObject> AllStoreCharacters = new List<GameObject>();
    public List<GameObject> AvaibleCharacters = new List<GameObject>();

    public List<string> CompleteRealNames = new List<string>();

    private void Awake()
    {
        // AllStoreCharacters must be at least as long as StoreCharacters, because both are read
        // with the same index.
        for (int i = 0; i < StoreCharacters.Count; i++)
        {
            if (PlayerPrefs.GetInt(StoreCharacters[i] + "Store") == 1)
            {
                AvaibleCharacters.Add(AllStoreCharacters[i]);
            }
        }
        if (GetComponent<LeaguePlayer>())
        {
            for (int i = 0; i < AvaibleCharacters.Count; i++)
            {
                // Appends to LeaguePlayer's list without clearing it first.
                GetComponent<LeaguePlayer>().AvaibleCharacters.Add(AvaibleCharacters[i]);
            }
            GetComponent<LeaguePlayer>().enabled = true;
        }
    }

    public void CalcAgain()
    {
        AvaibleCharacters.Clear();
        for (int i = 0; i < StoreCharacters.Count; i++)
        {
            if (PlayerPrefs.GetInt(StoreCharacters[i] + "Store") == 1)
            {
                AvaibleCharacters.Add(AllStoreCharacters[i]);
            }
        }
    }
}
