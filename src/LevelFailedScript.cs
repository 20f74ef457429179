/*
 * Fails the level once an ArmyTruck-tagged collider has stayed in this trigger for more than a
 * second. It then toggles the truck's steering if SteerCheck is set, shows the failure panel,
 * waits, shows ads and nearly halts game time.
 */
using UnityEngine;
using System.Collections;

public class LevelFailedScript : MonoBehaviour {

    /// <summary>
    /// Timer is only ever increased, so the second is summed over all stay time, even across
    /// separate entries.
    /// </summary>
    float Timer;

    public GameObject LevelFailed;
    bool CanFail;

    public GameObject Truck;

    // Use this for initialization
    void Start () {
        
        LevelFailed.SetActive(false);
        CanFail = true;
    }

    IEnumerator OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "ArmyTruck")
        {
            Timer += Time.deltaTime;
            // With a 0.02 s physics step, Timer passes 1 after about fifty stay calls.
            if (Timer>1f)
            {
                if (Truck.GetComponent<RCCCarControllerV2>().SteerCheck)
                {
                    Truck.GetComponent<RCCCarControllerV2>().ChangeStering();
                }

                // CanFail guards the panel and ads so they fire once even though OnTriggerStay
                // keeps being called.
                if (CanFail == true)
                {
                    CanFail = false;
                    LevelFailed.SetActive(true);
                    AdsScript.RemoveSmartBanner();

                    yield return new WaitForSeconds(1f);
                    AdsScript.ShowAdOnLevelFail();
                    AdsScript.ShowTopRightNativeAd();
                    AdsScript.ShowBottomRightNativeAd();
                    // Time slows only after the scaled one-second wait, which would otherwise take
                    // about a thousand times longer.
                    Time.timeScale = 0.001f;
                }
            }
            
        }
       
    }
}
