using UnityEngine;
using UnityEngine.UI;

public class RoundTimer : MonoBehaviour {
    public Text RoundTimerText;
    public int RoundsInt;

    public void ResetTimer() { }
}
