using UnityEngine;

public class HitDetector : MonoBehaviour {
    public bool HitOnBool;
}
