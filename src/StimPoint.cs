/*
 * Defines a stimulation point that adjusts the amplitude or frequency of one wave type, with a
 * light and an editor gizmo showing its reach.
 */
using UnityEngine;

public enum StimType
{
    Frequency,
    Amplitude
}

public class StimPoint : MonoBehaviour
{
    public WaveType waveType;
    Light light;
    public float response = 1;
    public float radius = 1;
    public StimType stimType = StimType.Amplitude;
    float bins = 10;

    // Use this for initialization
    void Start()
    {
        light = GetComponent<Light>();
    }

    // Update is called once per frame
    void Update()
    {
        light.range = radius * 2;
    }

    public float GetStimStrength(Vector3 input, Probe probe)
    {
        //calc distance
        float distance = Vector3.Distance(transform.position, input);
        if(distance > radius)
        {
            return 0;
        }
        float retVal = 1 - (distance / radius);
        // Rounds closeness up to the next tenth: radius 1 and distance 0.34 give 0.66, then
        // ceil(6.6) / 10 = 0.7, and with charge -1 and response 1 the result is -0.7.
        float binVal = Mathf.Ceil(retVal * bins) / bins;
        return binVal * probe.GetCharge() * response;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = GetComponent<Light>().color;
        Gizmos.DrawWireSphere(transform.position, radius);
    }
}
