using UnityEngine;

public class StartTraining : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Creates the training fighter as your own fighter (99); TrainingBool keeps it bare.
        gameObject.GetComponent<CreatePrefabPlayer>().CreatePlayerFunc(99,true,"");
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
