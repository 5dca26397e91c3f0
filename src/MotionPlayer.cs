using UnityEngine;

public class MotionPlayer : MonoBehaviour {
    public void KOAnimation() { }
}
