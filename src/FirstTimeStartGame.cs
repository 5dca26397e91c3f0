using UnityEngine;

public class FirstTimeStartGame : MonoBehaviour {
}
