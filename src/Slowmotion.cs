/*
 * Toggles slow motion by the parity of a running counter. An odd total sets quarter speed and an
 * even total sets normal speed.
 */
using UnityEngine;

public class Slowmotion : MonoBehaviour {
    private int SlowMotionCounter;

    public void SlowMotionFunc(int counter)
    {
        SlowMotionCounter += counter;

        // Example: calls with 1 and then 1 give totals of 1 and 2, so slow motion and then normal
        // speed.
        if (SlowMotionCounter % 2 != 0)
        {
            Time.timeScale = 0.25f;
        }
        else
        {
            Time.timeScale = 1f;
        }
    }
}
