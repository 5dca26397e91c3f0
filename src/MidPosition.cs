using UnityEngine;

public class MidPosition : MonoBehaviour {
    public int PlayersInTheRing;
}
