using UnityEngine;

public class TouchScript : MonoBehaviour {
}
