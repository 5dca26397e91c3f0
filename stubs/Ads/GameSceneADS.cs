// Stand-in of the ad service's banner, not the service: it shows nothing and logs each request.
using UnityEngine;

public class GameSceneADS : MonoBehaviour {
    public void ShowBanner() { Debug.Log("Ad: banner shown"); }
    public void HideBanner() { Debug.Log("Ad: banner hidden"); }
}
