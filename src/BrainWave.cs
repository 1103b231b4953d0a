/*
 * Holds a brain wave's current and normal values and applies changes to the current one. Amplitude
 * and frequency changes, from stimulation or from the Q/A and W/S keys, are added and then capped
 * at their maximum and floored at zero. Wavelength changes from E/D are not clamped. The waves
 * count as normal when both values lie within tolerance of the normal wave, and other code uses
 * this to decide a win and to recolor the display.
 */
using UnityEngine;

[System.Serializable]
public class Wave
{
    public float Amplitude;
    public float Frequency;
    public float Wavelength;

    public float Period
    {
        get
        {
            // A zero frequency, which the clamps allow, gives an infinite period under float
            // division and so a speed of zero.
            return 1.0f / Frequency;
        }
    }

    public float Speed
    {
        get
        {
            return Wavelength / Period;
        }
    }
}
public enum WaveType
{
    Alpha,
    Beta,
    Gamma
}
public class BrainWave : MonoBehaviour
{
    public WaveType waveType;
    public Wave currentWave;
    public Wave normalWave;

    public float maxAmplitude;
    public float minAmplitude;
    public float ampTolerance;

    public float maxFrequency;
    public float minFrequency;
    public float freqTolerance;

    bool _normalized;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            UpdateAmplitude(0.1f);
        }
        else if(Input.GetKeyDown(KeyCode.A))
        {
            UpdateAmplitude(-0.1f);
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            UpdateFrequency(0.01f);
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            UpdateFrequency(-0.01f);
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            UpdateWavelength(1f);
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            UpdateWavelength(-1f);
        }
    }

    public void UpdateAmplitude(float amount)
    {
        currentWave.Amplitude += amount;
        if (currentWave.Amplitude > maxAmplitude)
        {
            currentWave.Amplitude = maxAmplitude;
        }
        else if (currentWave.Amplitude < 0)
        {
            currentWave.Amplitude = 0;
        }
    }

    public void UpdateFrequency(float amount)
    {
        currentWave.Frequency += amount;
        if (currentWave.Frequency > maxFrequency)
        {
            currentWave.Frequency = maxFrequency;
        }
        else if (currentWave.Frequency < 0)
        {
            currentWave.Frequency = 0;
        }
    }

    public void UpdateWavelength(float amount)
    {
        currentWave.Wavelength += amount;
    }

    public bool WaveIsNormal()
    {
        // Bounds are inclusive: normal amplitude 1 with tolerance 0.2 accepts any current
        // amplitude from 0.8 to 1.2, and frequency must pass the same kind of test.
        return currentWave.Amplitude >= normalWave.Amplitude - ampTolerance &&
            currentWave.Amplitude <= normalWave.Amplitude + ampTolerance &&
            currentWave.Frequency >= normalWave.Frequency - freqTolerance &&
            currentWave.Frequency <= normalWave.Frequency + freqTolerance;
    }
}
