/*
 * Turns this object to face PlayerGO's position once, at start.
 */
using UnityEngine;

public class LookAtScript : MonoBehaviour {

	public GameObject PlayerGO;

	void Start () {
		gameObject.transform.LookAt (PlayerGO.transform.position);
	
	}
}
