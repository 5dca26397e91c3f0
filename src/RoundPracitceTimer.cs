using UnityEngine;
using UnityEngine.UI;

public class RoundPracitceTimer : MonoBehaviour {
    public Text RoundTimerText;

    public void AttackBtnFunc() { }
    public void BlockBtnFunc() { }
}
