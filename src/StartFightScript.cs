using UnityEngine;

public class StartFightScript : MonoBehaviour {
    public void StartFight() { }
}
