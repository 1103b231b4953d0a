/*
 * Adds up frame time and, each time the total reaches secondsToBlip, plays the attached clip once,
 * resets the timer and spawns a blip under this transform, keeping the blip's local offsets;
 * BrainHealth changes the interval.
 */
using UnityEngine;

public class HeartRateMonitor : MonoBehaviour
{
    public GameObject blip;
    public float secondsToBlip;
    public Transform spawnPoint;
    private float _timer;
    private AudioSource _audioSource;

    // Use this for initialization
    void Start()
    {
        _audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        _timer += Time.deltaTime;
        if(_timer >= secondsToBlip)
        {
            _audioSource.PlayOneShot(_audioSource.clip);
            _timer = 0;
            GameObject newBlip = Instantiate(blip);
            newBlip.transform.SetParent(transform, false);
        }
    }
}
