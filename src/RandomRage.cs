using UnityEngine;

/// <summary>
/// On each fighter. While enabled and timing, a rage phase starts at a random time: RageBool is set
/// and the fighter's punches deal RageDamage times their damage (InputScript.AddRageDamageValue)
/// for RageTime seconds, then back to 1. Reset ends a rage and stops the timing (round end, KO);
/// StartAgain starts the timing afresh (round start).
/// </summary>
public class RandomRage : MonoBehaviour {
    public bool RageBool;
    public float RageDamage = 1.5f;
    public float RageTime = 5f;
    public float MinWaitTime = 15f;
    public float MaxWaitTime = 40f;

    private bool TimingBool;
    private float timer;
    private float NextRageTime;

    public void Reset()
    {
        RageBool = false;
        TimingBool = false;
        timer = 0;
        GetComponent<InputScript>().AddRageDamageValue = 1;
    }

    public void StartAgain()
    {
        Reset();
        TimingBool = true;
        NextRageTime = Random.Range(MinWaitTime, MaxWaitTime);
    }

    void Update()
    {
        if (TimingBool)
        {
            timer += Time.deltaTime;
            if (!RageBool && timer > NextRageTime)
            {
                Debug.Log(name + " RAGE");
                RageBool = true;
                timer = 0;
                GetComponent<InputScript>().AddRageDamageValue = RageDamage;
            }
            if (RageBool && timer > RageTime)
            {
                RageBool = false;
                timer = 0;
                NextRageTime = Random.Range(MinWaitTime, MaxWaitTime);
                GetComponent<InputScript>().AddRageDamageValue = 1;
            }
        }
    }
}
