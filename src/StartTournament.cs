/*
 * Loads the level only while UnlockPlayer1 is inactive, and first stores LastScene 2, which
 * StartScript reads as a tournament fight.
 */
using UnityEngine;
using System.Collections;

public class StartTournament : LoadLevel {
    public GameObject UnlockPlayer1;

    public override void LoadLevelFunc(string LevelName)
    {
        if (UnlockPlayer1.activeSelf == false)
        {
            PlayerPrefs.SetInt("LastScene", 2);
            base.LoadLevelFunc(LevelName);
        }
       
    }
}
