using UnityEngine;

public class CameraScript : MonoBehaviour {
    public bool Player1Bool;

    public void StartShake(float strength) { }
}
