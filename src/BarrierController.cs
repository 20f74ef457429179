/*
 * Raises and lowers a barrier by setting the BarrierUp bool on BarrierPole's Animator as an
 * ArmyTruck-tagged collider enters and leaves this trigger.
 */
using UnityEngine;

public class BarrierController : MonoBehaviour {
    public GameObject BarrierPole;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ArmyTruck")
        {
            print("ttttttttttttttt");
            // BarrierPole must have an Animator with a bool parameter named BarrierUp.
            BarrierPole.GetComponent<Animator>().SetBool("BarrierUp", true);
        }
        
        
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "ArmyTruck")
        {
            print("Back");
            // Exit clears the same flag, so the pole follows whether the truck is inside.
            BarrierPole.GetComponent<Animator>().SetBool("BarrierUp",false);
        }
    }
}
