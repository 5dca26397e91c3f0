using UnityEngine;

public class LoadLevel : MonoBehaviour {
    public void LoadLevelFunc(string scene) { }
}
