using UnityEngine;

public class StageScript : MonoBehaviour {
    public int StagePoinCount;

    public void UpdateStage(int delta) { }
}
