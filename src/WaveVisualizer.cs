/*
 * Draws a brain wave with a sine material and eases changes in amplitude and frequency instead of
 * jumping to them. Each frame it compares the BrainWave's live values with the last targets it
 * saw, and any change restarts the blend from the value now on screen. It then sends the shown
 * values and the normal values to the shader, switching both colors to completeColor while the
 * wave is within tolerance.
 */
using UnityEngine;

public class WaveVisualizer : MonoBehaviour
{
    public BrainWave brainWave;
    public Color[] waveColors;
    public Color completeColor;
    public int resolution;

    Wave _currentWave;
    Wave _normalWave;
    Material _sineMaterial;
    float _currentWaveAmp;
    float _startWaveAmp;
    float _targetWaveAmp;

    float _currentWaveFreq;
    float _startWaveFreq;
    float _targetWaveFreq;

    float _timeToTarget;

    // Use this for initialization
    void Start()
    {
        _sineMaterial = GetComponent<Renderer>().material;
        // Wave is a class, so these fields refer to the BrainWave's own objects, and later changes
        // to them show up here.
        _currentWave = brainWave.currentWave;
        _normalWave = brainWave.normalWave;
        _sineMaterial.SetColor("_WaveColor", waveColors[0]);
        _sineMaterial.SetColor("_WaveColor1", waveColors[1]);

        _currentWaveAmp = _targetWaveAmp = _currentWave.Amplitude;
        _currentWaveFreq = _targetWaveFreq = _currentWave.Frequency;
    }

    // Update is called once per frame
    void Update()
    {
		if(_currentWave.Amplitude != _targetWaveAmp)
        {
            _startWaveAmp = _currentWaveAmp;
            _targetWaveAmp = _currentWave.Amplitude;
            _timeToTarget = 0;
        }
        if (_currentWave.Frequency != _targetWaveFreq)
        {
            _startWaveFreq = _currentWaveFreq;
            _startWaveAmp = _currentWaveAmp;
            _targetWaveFreq = _currentWave.Frequency;
            _timeToTarget = 0;
        }
        if(_currentWaveAmp != _targetWaveAmp)
        {
            // Amplitude moves linearly from its start value and arrives after one second, since
            // _timeToTarget counts seconds and Lerp clamps t at 1.
            _currentWaveAmp = Mathf.Lerp(_startWaveAmp, _targetWaveAmp, _timeToTarget);
        }
        if(_currentWaveFreq != _targetWaveFreq)
        {
            // Frequency lerps from its own last value with t = elapsed / 10, so it eases toward
            // the target rather than moving linearly.
            _currentWaveFreq = Mathf.Lerp(_currentWaveFreq, _targetWaveFreq, _timeToTarget / 10);
        }

        SetShaderValues();
        _timeToTarget += Time.deltaTime;
    }

    void SetShaderValues()
    {
        if (brainWave.WaveIsNormal())
        {
            _sineMaterial.SetColor("_WaveColor", completeColor);
            _sineMaterial.SetColor("_WaveColor1", completeColor);
        }
        else
        {
            _sineMaterial.SetColor("_WaveColor", waveColors[0]);
            _sineMaterial.SetColor("_WaveColor1", waveColors[1]);
        }

        _sineMaterial.SetFloat("_Amplitude", _currentWaveAmp);
        _sineMaterial.SetFloat("_Frequency", _currentWaveFreq);

        _sineMaterial.SetFloat("_Amplitude1", _normalWave.Amplitude);
        _sineMaterial.SetFloat("_Frequency1", _normalWave.Frequency);

    }
}
