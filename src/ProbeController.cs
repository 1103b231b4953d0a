/*
 * Toggles the probe between resting and held on each click. While held and not animating, it
 * follows the mouse each frame. Releasing it puts it back at its start position and triggers the
 * rest animation.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class ProbeController : MonoBehaviour
{
    Animator animator;
    bool inUse;
    bool isAnimating;

    Vector3 originalPosition;
    Camera camera;

    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
        originalPosition = transform.position;
        camera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        if (!inUse || isAnimating)
            return;

        Vector3 screenPosition = Input.mousePosition;
        screenPosition.z = 0;
        Vector3 worldPosition = camera.ScreenToWorldPoint(screenPosition);
        // Keeps the probe on its original depth plane whatever depth the conversion produced.
        worldPosition.z = originalPosition.z;
        transform.position = worldPosition;
    }

    void OnMouseDown()
    {
        inUse = !inUse;
        if (inUse)
        {
            animator.SetTrigger("lift");
        }
        else
        {
            transform.position = originalPosition;
            animator.SetTrigger("rest");
        }
    }
}
