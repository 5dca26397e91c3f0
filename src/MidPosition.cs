using UnityEngine;

/// <summary>
/// The ring volume: counts the fighters ("Player" and "Enemy") inside it from their enter and exit
/// contacts. PlayerMovement only picks random steps and turns while both are in the ring.
/// </summary>
public class MidPosition : MonoBehaviour {
    public int PlayersInTheRing;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") || other.CompareTag("Enemy"))
        {
            PlayersInTheRing++;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player") || other.CompareTag("Enemy"))
        {
            PlayersInTheRing--;
        }
    }
}
