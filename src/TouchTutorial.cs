using UnityEngine;

public class TouchTutorial : MonoBehaviour {
    public int StepCounter;
}
