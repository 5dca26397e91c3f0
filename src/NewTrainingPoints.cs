using UnityEngine;

public class NewTrainingPoints : MonoBehaviour {
    public void CalcNewTrainingPoints(int points) { }
}
