/*
 * Toggles the Water object as this object enters WaterOn or WaterOff triggers. On hitting a
 * Barrier-tagged collider it shows the failure panel, and one second later the coroutine runs the
 * ad calls.
 */
using UnityEngine;
using System.Collections;

public class CargoController : MonoBehaviour {

    int Counter;

    float Timer;
    float TimerD;


    public GameObject Water;
    public GameObject LevelFailed;
    public static bool LevelFailAdd;



    bool RB;

    public GameObject Truck;
	// Use this for initialization
	void Start () {
        // LevelFailAdd is static and outlives scene loads, so each Start sets it back to false.
        LevelFailAdd = false;

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "WaterOn")
        {
            Water.SetActive(true);
        }
        else if (other.gameObject.tag == "WaterOff")
        {
            Water.SetActive(false);
        }
    }
    IEnumerator OnCollisionEnter(Collision Col)
    {
        if (Col.gameObject.tag == "Barrier")
        {
            
            // The box collider is disabled first so that later Barrier contacts cannot repeat the
            // failure.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            if (Truck.GetComponent<RCCCarControllerV2>().SteerCheck)
            {
                Truck.GetComponent<RCCCarControllerV2>().ChangeStering();
            }

            LevelFailed.SetActive(true);

            AdsScript.RemoveSmartBanner();
            yield return new WaitForSeconds(1f);
            AdsScript.ShowAdOnLevelFail();
            AdsScript.ShowTopRightNativeAd();
            AdsScript.ShowBottomRightNativeAd();
        }
    }
}
