using UnityEngine;

public class ShowGameObject : MonoBehaviour {
    public void Show() { }
}
