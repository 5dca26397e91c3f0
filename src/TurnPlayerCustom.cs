/*
 * Rescales and moves PlayerGO once at start to suit the screen's aspect ratio, and sets its yaw on
 * demand through Rotation.
 */
using UnityEngine;

public class TurnPlayerCustom : MonoBehaviour {

	public GameObject PlayerGO;
	public GameObject PlayerPos;

	RectTransform UI_Element;
	private float realx;
	
	void Start () {
		float ratio = (float)Camera.main.pixelWidth/(float)Camera.main.pixelHeight;
		// The factor is 1 + 16/9 − screen ratio: 4:3 gives about 1.444, so size and x,y shrink by
		// that; 16:9 gives 1 and leaves them unchanged.
		realx = 16.0f/9.0f;
		// calculate the difference
		realx = 1.00f + realx - ratio;
		// recalculate the object size
		PlayerGO.transform.localScale = PlayerGO.transform.localScale / realx;
		// recalculate the object x and y position
		PlayerGO.transform.position = new Vector3(PlayerGO.transform.position.x /realx, PlayerGO.transform.position.y /realx, PlayerGO.transform.position.z);
		
	}
	public void Rotation(float RotationV)
	{
		PlayerGO.transform.eulerAngles = new Vector3(5.631531f,180+(RotationV*360),0.0f);
	}

	void Update () {
	

	}
}
