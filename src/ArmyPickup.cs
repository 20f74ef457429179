using UnityEngine;

public class ArmyPickup : MonoBehaviour
{
    /// <summary>
    /// Static flags outlive this object and any scene load, and nothing here ever resets them to
    /// false.
    /// </summary>
    public static bool Troop1;
    public static bool Troop2;
    public static bool Troop3;
    public static bool Troop4;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerEnter(Collider other)
    {
        // Only the "Troop4" tag is handled, so Troop1 to Troop3 are never set by this script.
        if (other.gameObject.tag == "Troop4")
        {
            Troop4 = true;
            print("Troop4");
        }

    }

}
