using UnityEngine;

public class StartTraining : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Creates the training fighter from a fixed index of 14.
        gameObject.GetComponent<CreatePrefabPlayer>().CreatePlayerFunc(14,true,"");
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
