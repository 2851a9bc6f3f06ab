/*
 * Pulses the object's x and y scale above its starting scale using a modulated SineWave, leaving z
 * unchanged.
 */
using UnityEngine;

public class SizeOscillator : MonoBehaviour
{
    public float oscillationAmpMultiplier;
    public float oscillationSpeedMultiplier;
    public int delaySeconds;

    Vector3 initialScale;
    SineWave waveGenerator;

    private void Start()
    {
        // Speed 2 gives a waveDuration of 0.5, so each pulse lasts about 1.57 s and is followed by
        // a fixed 5 s pause.
        var waveDuration = 1.0f / oscillationSpeedMultiplier;
        waveGenerator = new SineWave(delaySeconds, waveDuration, 5.0f, true);

        initialScale = gameObject.transform.localScale;
    }

    void Update()
    {
        var amp = waveGenerator.GetAmplitude();
        // A zero amplitude leaves the last written scale in place.
        if (amp > 0)
        {
            var offsetScale = amp * oscillationAmpMultiplier;
            gameObject.transform.localScale = new Vector3
            {
                x = initialScale.x + offsetScale,
                y = initialScale.y + offsetScale,
                z = initialScale.z
            };
        }
    }
}
