using UnityEngine;

/// <summary>
/// Shows the objects it is given, as the inspector lists them (the league's standings panel and the
/// like when LeaguePlayer.LeagueStarted brings up the in-league layout).
/// </summary>
public class ShowGameObject : MonoBehaviour {
    public GameObject[] ShowGO;

    public void Show()
    {
        for (int i = 0; i < ShowGO.Length; i++)
        {
            ShowGO[i].SetActive(true);
        }
    }
}
