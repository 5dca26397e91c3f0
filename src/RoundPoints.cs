using UnityEngine;

public class RoundPoints : MonoBehaviour {
    public void CalcRoundText(bool player1WonRound, int knockdownsPlayer1, int knockdownsPlayer2) { }
}
