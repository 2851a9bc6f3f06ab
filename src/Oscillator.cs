/*
 * Sets the object's y position to a sine of time after a start delay, keeping x and z. The delay
 * is measured with the system clock, and the wave with Unity's Time.time.
 */
using System;
using UnityEngine;

public class Oscillator : MonoBehaviour
{
    public float oscillationAmpMultiplier;
    public float oscillationSpeedMultiplier;
    public int delaySeconds;
    private bool active;

    private DateTime startTime;
    private float oscillationStartSeconds;

    // Use this for initialization
    public void Start()
    {
        active = false;
        startTime = DateTime.Now;
        // With no delay, oscillationStartSeconds stays 0, so the phase is counted from the start
        // of the game.
        if (delaySeconds == 0)
        {
            active = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!active)
        {
            var timeSinceStart = (DateTime.Now - startTime).TotalSeconds;
            if (timeSinceStart >= delaySeconds)
            {
                active = true;
                oscillationStartSeconds = Time.time;
            }
        }

        if (active)
        {
            var currentPos = gameObject.transform.position;
            // This is an absolute y, not an offset: amplitude 0.5 and speed 2 swing y between -0.5
            // and 0.5 every π seconds.
            var newYPosition = Mathf.Sin((Time.time - oscillationStartSeconds) * oscillationSpeedMultiplier) * oscillationAmpMultiplier;
            gameObject.transform.position = new Vector3(currentPos.x, newYPosition, currentPos.z);
        }
    }

}
