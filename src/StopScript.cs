/*
 * Reacts to fighters entering this trigger. A collider tagged Player or Enemy resets
 * PlayerMovement's step backward, sets its own flag and stops movement; a Player then gets
 * PlayerForward and an Enemy gets PlayerBackward. Neither flag is cleared here.
 */
using UnityEngine;

public class StopScript : MonoBehaviour {

    public GameObject PlayerMovementGo;
	public bool Player1bool, Player2bool;

    void OnTriggerEnter(Collider other)
    {
		if (other.transform.CompareTag ("Player"))
        {
            PlayerMovementGo.GetComponent<PlayerMovement>().ResetStepBackward();
			Player1bool = true;
			Debug.Log ("Player1 Forward");
			PlayerMovementGo.GetComponent<PlayerMovement>().StopMovement();
			PlayerMovementGo.GetComponent<PlayerMovement>().PlayerForward();
		}
        if (other.transform.CompareTag("Enemy"))
        {
            PlayerMovementGo.GetComponent<PlayerMovement>().ResetStepBackward();
            Player2bool = true;
			Debug.Log ("Player2 Forward");
			PlayerMovementGo.GetComponent<PlayerMovement>().StopMovement();
			PlayerMovementGo.GetComponent<PlayerMovement>().PlayerBackward();
		}
    }

    /// <summary>
    /// While either fighter stays inside, the step backward is reset on every physics step, not
    /// only on entry.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
		if (other.transform.CompareTag ("Player"))
        {
            PlayerMovementGo.GetComponent<PlayerMovement>().ResetStepBackward();
		}
        if (other.transform.CompareTag("Enemy"))
        {
            PlayerMovementGo.GetComponent<PlayerMovement>().ResetStepBackward();
		}
    }
}
