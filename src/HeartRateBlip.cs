using UnityEngine;

public class HeartRateBlip : MonoBehaviour
{

    public float blipSpeed;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.position;
        // Moves blipSpeed units every frame, so speed depends on frame rate. It must be negative
        // for the blip to reach the removal edge.
        pos.x += blipSpeed;
        transform.position = pos;
        // A blip is removed 20 units left of its parent. It requires a parent transform.
        if(transform.position.x < transform.parent.position.x - 20)
        {
            Destroy(gameObject);
        }
    }
}
