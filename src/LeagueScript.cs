using UnityEngine;

public class LeagueScript : MonoBehaviour {
    public GameObject YourFighter;

    public void StartNewLeague() { }
    public void GetCalcuations() { }
    public void StartLeagueScript() { }
}
