// Stand-in of the ad service's video ads, not the service: it shows nothing and logs each request.
using UnityEngine;

public class UnityTestAd1 : MonoBehaviour {
    public void ShowShortVideoADS() { Debug.Log("Ad: short video requested"); }
}
