using UnityEngine;

/// <summary>
/// On each hand collider. InputScript arms the hand (HitOnBool) when a punch is thrown; the armed
/// hand touching the opponent's head or body collider sets its own fighter's HeadBool or BodyBool
/// and disarms, so InputScript.Update resolves the hit or the block once.
/// </summary>
public class HitDetector : MonoBehaviour {
    public bool HitOnBool;

    // The fighter this hand belongs to, and the opponent's head and body colliders.
    public GameObject PlayerGO;
    public GameObject EnemyHeadGO;
    public GameObject EnemyBodyGO;

    void OnTriggerEnter(Collider other)
    {
        if (HitOnBool)
        {
            if (other.gameObject == EnemyHeadGO)
            {
                PlayerGO.GetComponent<InputScript>().HeadBool = true;
                HitOnBool = false;
            }
            if (other.gameObject == EnemyBodyGO)
            {
                PlayerGO.GetComponent<InputScript>().BodyBool = true;
                HitOnBool = false;
            }
        }
    }
}
