using UnityEngine;

public class Tournament : MonoBehaviour {
    public void RandomizeFunc() { }
}
