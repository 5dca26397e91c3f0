using UnityEngine;

public class SelectionAnimation : MonoBehaviour {

    public float Interval;
    private float timer;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if (timer > Interval)
        {
            gameObject.GetComponent<Animator>().Play("LeftPunch");
            // Resetting to zero drops any overshoot, so punches come slightly more than Interval
            // apart.
            timer = 0;
        }
    }
}
