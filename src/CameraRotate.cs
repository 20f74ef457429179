using UnityEngine;

public class CameraRotate : MonoBehaviour
{

    float rotateSpeed = 20f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
            // Spins in place about its own position; speed is degrees per second, so 20 gives one
            // full turn every 18 seconds.
            transform.RotateAround(transform.position, -Vector3.up, Time.deltaTime * rotateSpeed);
    }
}
