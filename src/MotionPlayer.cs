using UnityEngine;

/// <summary>
/// On a fighter: plays the fall when the fighter is knocked out.
/// </summary>
public class MotionPlayer : MonoBehaviour {
    public void KOAnimation()
    {
        GetComponent<Animator>().Play("KO", 0);
    }
}
