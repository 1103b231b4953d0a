/*
 * Writes a time value, Time.time scaled by 100, into the renderer's material each frame so a sine
 * shader can animate from it.
 */
using UnityEngine;


public class SinwaveController : MonoBehaviour {

    Material SineGenerationMaterial;
    
    float CurrentTime;
    float InitialTime;

    // Use this for initialization
    void Start()
    {
        // Renderer.material gives this renderer its own material instance, so these values affect
        // only this object.
        SineGenerationMaterial = gameObject.GetComponent<Renderer>().material;
        InitialTime = Time.time;
        CurrentTime = 0;
        SineGenerationMaterial.SetFloat("GlobalTime", 0f);
    }

    // Update is called once per frame
    void Update ()
    {
      CurrentTime = Time.time * 100f;

      SineGenerationMaterial.SetFloat("iGlobalTime", CurrentTime);

      gameObject.GetComponent<Renderer>().material.SetFloat("iGlobalTime", CurrentTime);

    }
}
