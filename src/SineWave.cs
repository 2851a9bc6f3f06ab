/*
 * Produces a sine amplitude driven by Time.time through a small state machine. It waits startDelay
 * after construction, then oscillates. In modulated mode, each negative value is returned as 0 and
 * starts a pause of peakDelay seconds, after which the phase restarts at zero so the next positive
 * half-wave begins. Callers poll GetAmplitude each frame, and the states advance only inside those
 * calls.
 */
using UnityEngine;

public class SineWave
{
    private float delayedStartSeconds;
    private float waveDurationSeconds;
    private float delayBetweenPeaksSeconds;
    private bool positivePeaksOnly;

    private float startTime;
    private float delayStartTime;
    private float oscillationStartSeconds;
    private OscillatorState state;

    /// <summary>
    /// waveDuration divides elapsed time inside Sin, so one full cycle takes 2π·waveDuration seconds,
    /// not waveDuration; modulated keeps only the positive half-waves.
    /// </summary>
    public SineWave(float startDelay = 0.0f, float waveDuration = 1.0f, float peakDelay = 0.0f, bool modulated = false)
    {
        delayedStartSeconds = startDelay;
        waveDurationSeconds = waveDuration;
        delayBetweenPeaksSeconds = peakDelay;
        positivePeaksOnly = modulated;

        // The start delay counts from construction time.
        startTime = Time.time;
        state = OscillatorState.Initialized;
    }

    public float GetAmplitude()
    {
        if (IsOscillating())
        {
            var val = Mathf.Sin((Time.time - oscillationStartSeconds) / waveDurationSeconds);

            if (positivePeaksOnly && val < 0)
            {
                val = 0;
                // With waveDuration 0.5, values stay positive for about 1.57 s (π·0.5); the first
                // negative reading then starts the pause.
                StartInterwaveDelay();
            }
            return val;
        }

        return 0;
    }

    private bool IsOscillating()
    {
        bool result = false;

        switch (state)
        {
            case OscillatorState.Oscillating:
                result = true;
                break;

            case OscillatorState.Initialized:
                // Leaving the delay restarts the phase, so the wave begins at sin 0 and rises.
                result = !HasDelay(startTime, delayedStartSeconds);
                if (result) { ResumeOscillating(); }
                break;

            case OscillatorState.InterwaveDelay:
                result = !HasDelay(delayStartTime, delayBetweenPeaksSeconds);
                if (result) { ResumeOscillating(); }
                break;

            // Stopped, and any other value, gives no amplitude.
            case OscillatorState.Stopped:
            default:
                break;
        }

        return result;
    }

    private bool HasDelay(float delayStartTime, float delaySeconds)
    {
        // A zero delay never waits, even when Time.time has not advanced.
        if (delaySeconds != 0 && (Time.time - delayStartTime < delaySeconds))
        {
            return true;
        }

        return false;
    }

    private void StartInterwaveDelay()
    {
        state = OscillatorState.InterwaveDelay;
        delayStartTime = Time.time;
    }

    private void ResumeOscillating()
    {
        state = OscillatorState.Oscillating;
        oscillationStartSeconds = Time.time;
    }

    private enum OscillatorState
    {
        Initialized,
        Oscillating,
        InterwaveDelay,
        Stopped
    }
}
