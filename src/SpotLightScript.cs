/*
 * Aims this light at the midpoint between the two players every frame. When rotationBool is set,
 * it also places the light on the line through both players, distance beyond the midpoint on
 * Player1's side, plus Offset.
 */
using UnityEngine;

public class SpotLightScript : MonoBehaviour {

    public GameObject Player1;
    public GameObject Player2;
    public Vector3 Offset;
    public float distance;
    public bool rotationBool;



    void Start()
    {

    }


    void Update()
    {

        Vector3 MiddlePosition = Vector3.Lerp(Player1.transform.position, Player2.transform.position, 0.5f);

        if (rotationBool)
        {
            Vector3 DirectionFromPlayers = Player1.transform.position - Player2.transform.position;
            this.gameObject.transform.position = MiddlePosition + DirectionFromPlayers.normalized * distance + Offset;
        }

        


       

        this.gameObject.transform.LookAt(MiddlePosition);





    }
}
