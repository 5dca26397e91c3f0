/*
 * Logs the time scale every frame while it differs from 1.
 */
using UnityEngine;

public class DebugTest : MonoBehaviour
{
    void Start()
    {
    
    }

    void Update()
    {
        if (Time.timeScale != 1)
        {
            Debug.Log("TIMESCALE = " + Time.timeScale);
        }
    }
    

}
