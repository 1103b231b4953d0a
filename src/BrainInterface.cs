/*
 * Turns a mouse click on this collider into brain stimulation. The click becomes a world point,
 * and each stimulation point near it nudges the amplitude or frequency of the wave of its type,
 * scaled by the probe's charge. Any nonzero stimulation costs one health and runs a win check. If
 * every wave is within tolerance, the win sound plays and the Win scene loads after two seconds;
 * otherwise, once health is gone, the fail sound plays and Game Over loads. Scene objects are
 * gathered once in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class BrainInterface : MonoBehaviour
{

    private BrainWave[] waves;
    private StimPoint[] points;
    private Probe probe;
    private BrainHealth health;

    public Camera camera;
    public AudioClip winSound;
    public AudioClip failSound;
    private AudioSource audioSource;

    void Start()
    {
        points = FindObjectsOfType<StimPoint>();
        waves = FindObjectsOfType<BrainWave>();
        probe = FindObjectOfType<Probe>();
        health = FindObjectOfType<BrainHealth>();
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {

    }

    private void OnMouseUpAsButton()
    {
        Vector3 screenPosition = Input.mousePosition;
        // Sets the depth to the camera-to-object distance along z, so the converted point lands on
        // this object's plane.
        screenPosition.z = transform.position.z - camera.transform.position.z;
        Vector3 worldPosition = camera.ScreenToWorldPoint(screenPosition);
        Debug.Log(worldPosition);
        if (!probe.IsNeutral())
        {
            Stimulate(worldPosition);
        }
    }

    private void Stimulate(Vector3 pos)
    {
        bool didStim = false;
        foreach(StimPoint p in points)
        {
            BrainWave wave = _GetWaveForType(p.waveType);
            if (wave == false)
                continue;

            float strength = p.GetStimStrength(pos, probe);
            // Strength is zero outside a point's radius, so only points actually reached count
            // toward the health cost.
            didStim |= strength != 0;

            if (p.stimType == StimType.Amplitude)
            {
                wave.UpdateAmplitude(strength);
            }
            else
            {
                wave.UpdateFrequency(strength);
            }
        }
        if (didStim)
        {
            probe.GetComponent<AudioSource>().Play();
            health.CurrentHealth -= 1;
            CheckWin();
        }
    }

    public void CheckWin()
    {
        bool didWin = true;
        for(int i = 0; i < waves.Length; i++)
        {
            if (!waves[i].WaveIsNormal())
            {
                didWin = false;
            }
        }
        audioSource.clip = didWin ? winSound : failSound;
        if (didWin)
        {
            audioSource.Play();
            StartCoroutine("EndGame", true);
        }
        else if(health.CurrentHealth <= 0)
        {
            audioSource.Play();
            StartCoroutine("EndGame", false);
        }
    }

    IEnumerator EndGame(bool hasWon)
    {
        yield return new WaitForSeconds(2);
        if (hasWon)
        {
            FindObjectOfType<LevelManager>().LoadLevel("Win");
        }
        else
        {
            FindObjectOfType<LevelManager>().LoadLevel("Game Over");
        }
    }

    private BrainWave _GetWaveForType(WaveType type)
    {
        foreach(BrainWave w in waves)
        {
            if(w.waveType == type)
            {
                return w;
            }
        }
        return null;
    }
}
