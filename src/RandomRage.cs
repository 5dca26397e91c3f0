using UnityEngine;

public class RandomRage : MonoBehaviour {
    public bool RageBool;

    public void Reset() { }
    public void StartAgain() { }
}
