using UnityEngine;

public class ReplayScript : MonoBehaviour {
    public void FirsCamStart(bool player1KO) { }
}
