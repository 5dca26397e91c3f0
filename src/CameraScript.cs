using UnityEngine;

/// <summary>
/// On the main camera: StartShake shakes the camera for a moment, harder for a larger strength,
/// and it settles back where it was. Player1Bool records which side struck the last blow.
/// </summary>
public class CameraScript : MonoBehaviour {
    public bool Player1Bool;
    public float ShakeTime = 0.3f;
    public float ShakeAmount = 0.05f;

    private float ShakeStrength;
    private float ShakeTimer;
    private Vector3 StartPos;

    public void StartShake(float strength)
    {
        // A new shake during one keeps the resting position taken by the first.
        if (ShakeTimer <= 0)
        {
            StartPos = transform.position;
        }
        ShakeStrength = strength;
        ShakeTimer = ShakeTime;
    }

    void Update()
    {
        if (ShakeTimer > 0)
        {
            ShakeTimer -= Time.deltaTime;
            if (ShakeTimer <= 0)
            {
                transform.position = StartPos;
            }
            else
            {
                // The offset fades out over the shake time.
                float amount = ShakeStrength * ShakeAmount * ShakeTimer / ShakeTime;
                transform.position = StartPos + new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0);
            }
        }
    }
}
