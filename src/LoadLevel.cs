using UnityEngine;
using System.Collections;

/// <summary>
/// Loads a scene asynchronously behind a loading screen (the training menu loads "Training" this
/// way); StartTournament loads the tournament fights through it.
/// </summary>
public class LoadLevel : MonoBehaviour {
    public GameObject LoadingScreen, LoadingCircle;

    IEnumerator StartLoading(string LevelName)
    {
        AsyncOperation async = Application.LoadLevelAsync(LevelName);
        for (; async.isDone == false; )
        {
            Debug.Log(async.progress);
            yield return async;
        }
    }

    public virtual void LoadLevelFunc(string LevelName)
    {
        LoadingScreen.SetActive(true);
        LoadingCircle.SetActive(true);
        // timeScale is reset because a paused or slowed scene would otherwise carry that over
        // into the load.
        Time.timeScale = 1;
        StartCoroutine("StartLoading", LevelName);
    }
}
