using UnityEngine;
using System.Collections;

/// <summary>
/// Loads a tournament scene asynchronously behind a loading screen and records LastScene 2 so the
/// match picks the tournament intro camera.
/// </summary>
public class StartTournament : MonoBehaviour {
    public GameObject LoadingScreen, LoadingCircle, UnlockPlayer1;

    IEnumerator StartLoading(string LevelName)
    {
        AsyncOperation async = Application.LoadLevelAsync(LevelName);
        for (; async.isDone == false; )
        {
            Debug.Log(async.progress);
            yield return async;
        }
    }

    public void LoadLevelFunc(string LevelName)
    {
        // Loading is blocked while UnlockPlayer1 is shown.
        if (UnlockPlayer1.activeSelf == false)
        {
            LoadingScreen.SetActive(true);
            LoadingCircle.SetActive(true);
            // timeScale is reset because a paused or slowed scene would otherwise carry that over
            // into the load.
            Time.timeScale = 1;
            PlayerPrefs.SetInt("LastScene", 2);
            StartCoroutine("StartLoading", LevelName);
        }
       
    }
}
