using UnityEngine;

public class GambleScript : MonoBehaviour {
    public void WonFighter() { }
    public void WonCloth() { }
    public void WonHealthBoost() { }
    public void WonPerks() { }
    public void WonBoost() { }
    public void WonTraining() { }
}
