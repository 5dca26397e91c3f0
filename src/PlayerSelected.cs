using UnityEngine;

public class PlayerSelected : MonoBehaviour {
    public void PowerFunc(float power, bool player1) { }
}
