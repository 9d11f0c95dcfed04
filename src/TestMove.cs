using UnityEngine;

/// <summary>
/// Turns with horizontal mouse movement and moves forward at someSpeed units per second.
/// </summary>
public class TestMove : MonoBehaviour
{
    float someSpeed = 1f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The turn is not scaled by deltaTime, so it depends on mouse delta per frame.
        transform.Rotate(
            0,
            Input.GetAxis("Mouse X") * someSpeed,
            0
        );
        transform.position += transform.forward * someSpeed * Time.deltaTime;
    }
}
