using UnityEngine;

public class HelicopterMove : MonoBehaviour
{

    public Transform Target;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Step is a fixed 1.2 units per frame, not scaled by deltaTime, so speed depends on frame
        // rate; at 60 fps that is 72 units per second.
        transform.position = Vector3.MoveTowards(transform.position, Target.transform.position, 1.2f);
    }
}
