/*
 * Relays hit-zone events to the TraingMiniGame on MiniGameGO by setting its GoodBool and
 * PerfectBool flags true or false. The two collider fields are not read by these methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderCollider : MonoBehaviour {
    public GameObject LeftCollider;
    public GameObject ReightCollider;
    public GameObject MiniGameGO;

    public void SendTrue()
    {
        MiniGameGO.GetComponent<TraingMiniGame>().GoodBool = true;
    }

    public void SendFalse()
    {
        MiniGameGO.GetComponent<TraingMiniGame>().GoodBool = false;
    }

    public void SendPerfektTrue()
    {
        MiniGameGO.GetComponent<TraingMiniGame>().PerfectBool = true;
    }

    public void SendPerfektFalse()
    {
        MiniGameGO.GetComponent<TraingMiniGame>().PerfectBool = false;
    }

}
