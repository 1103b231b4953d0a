using UnityEngine;

public class BackgroundMusic : MonoBehaviour
{
    /// <summary>
    /// Holds the first music object so later scene loads can detect a copy and destroy it, keeping
    /// only one track playing.
    /// </summary>
    private static GameObject instance;

    // Use this for initialization
    void Awake()
    {
        if (!instance)
        {
            instance = gameObject;
        }
        else
        {
            Destroy(gameObject);
        }
        // This also runs on a copy that was just destroyed, which has no lasting effect.
        DontDestroyOnLoad(gameObject);        
    }

    void Start()
    {
        GetComponent<AudioSource>().Play();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
