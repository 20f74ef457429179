/*
 * Sets up one of twenty truck-driving levels when the scene loads, runs a countdown, and ends the
 * level as won or lost. Start reads the level number stored under the "Level_1" PlayerPrefs key
 * and resets every prop and shared flag. It then applies that level's truck start pose,
 * destination position, weather, lighting, skybox, truck texture and terrain textures. The object
 * carrying this script is the destination: Update aims the arrow at it, and OnTriggerStay
 * completes the level once an "ArmyTruck"-tagged collider has stayed long enough, which scores,
 * saves the best score and unlocks the next level. TimerCo counts down in parallel and shows the
 * failure panel if it reaches zero first; both endings slow Time.timeScale to 0.0001.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/// <summary>
/// Sits on the destination object: Start moves this object's transform to the level's drop-off
/// point, copies that position into Point, and the trigger callback below decides completion.
/// </summary>
public class LevelsHandler : MonoBehaviour
{
    /// <summary>
    /// All three position axes of this body are frozen while an ArmyTruck-tagged collider stays in
    /// the trigger.
    /// </summary>
    public Rigidbody rb;
    public static bool LevelHand = false;

    public GameObject LevelComplete;
    public GameObject LevelFailed;
    public GameObject PlayerTruck;
    public GameObject PlayerTruckBody;
    public GameObject PlayerTruckTrailer;

    /// <summary>
    /// Set true only at the end of Start and false after completion, so the completion branch
    /// cannot run until the level is configured, and cannot run after it has finished.
    /// </summary>
    bool LevelChange = false;
    /// <summary>
    /// Accumulates over every OnTriggerStay call, for any collider, and is never reset, so the one-
    /// and three-second thresholds count total overlap time rather than one continuous visit.
    /// </summary>
    float Timer = 0;
    public GameObject Water;

    public GameObject ArrowIndicator;
    /// <summary>
    /// Stop1 to Stop6 start active and Stop11 to Stop66 start inactive. Most levels disable one
    /// StopN and enable the matching StopNN; for example, level 2 swaps Stop2 for Stop22.
    /// </summary>
    public GameObject Stop1;
    public GameObject Stop2;
    public GameObject Stop3;
    public GameObject Stop4;
    public GameObject Stop5;
    public GameObject Stop6;
    public GameObject Stop11;
    public GameObject Stop22;
    public GameObject Stop33;
    public GameObject Stop44;
    public GameObject Stop55;
    public GameObject Stop66;

    public GameObject fourthHouse;
    public GameObject SecondHouse;
    public GameObject FirstHouse;
    public GameObject WAterHAndlerCollider;
    public GameObject Rain;

    public Light dirct;
    public Terrain Terrainn;
    /// <summary>
    /// Terrain texture sets. Each level copies one set into the terrain's splat prototypes, and
    /// several levels share a set: levels 1 and 12 both use tex1, and levels 7 and 11 both use
    /// tex7.
    /// </summary>
    public Texture2D[] tex1;
    public Texture2D[] tex2;
    public Texture2D[] tex3;
    public Texture2D[] tex4;
    public Texture2D[] tex5;
    public Texture2D[] tex6;
    public Texture2D[] tex7;
    public Texture2D[] tex8;
    public Texture2D[] tex9;
    public Texture2D[] tex10;
    public GameObject Snow;
    /// <summary>
    /// Public static style flags for the current level. Static fields keep their values across
    /// scene loads, so Start clears all four, and each of the twenty level branches then sets
    /// exactly one of them.
    /// </summary>
    public static bool OffRoad = false;
    public static bool green = false;
    public static bool SnowR = false;
    public static bool Cliff = false;
    public Material SkyBoxOffRoad;
    public Material SkyBoxGreen;
    public Material skyBoxSnow;
    public Material skyBoxNight;
    /// <summary>
    /// Shown after one second of accumulated overlap and hidden again when the level completes at
    /// three seconds.
    /// </summary>
    public GameObject MassageNotification;

    /// <summary>
    /// Snapshot of this object's position, taken in Start after the object is moved. Update aims
    /// ArrowIndicator at this stored value, so moving the object later would not move the arrow's
    /// target.
    /// </summary>
    Vector3 Point;
    Vector3 PickPoint;

    /// <summary>
    /// Applied to both body and trailer and cycled by level: level n uses TruckTex((n-1) mod 6 +
    /// 1). For example, level 14 gives 13 mod 6 + 1 = 2, which is TruckTex2. Reading
    /// Renderer.material gives each renderer its own material instance.
    /// </summary>
    public Texture TruckTex1;
    public Texture TruckTex2;
    public Texture TruckTex3;
    public Texture TruckTex4;
    public Texture TruckTex5;
    public Texture TruckTex6;
    /// <summary>
    /// Seconds allowed per level, indexed by level number minus one; level 1 reads index 0. The
    /// array needs an entry for every level number stored in Level_1.
    /// </summary>
    public int[] SetLevelTime;
    /// <summary>
    /// Seconds remaining. TimerCo lowers it once per second, and ScoreTest scores how far it has
    /// dropped from its SetLevelTime starting value.
    /// </summary>
    public int LevelTime = 0;

    //UI scores
    public Text TimerText;
    public Text Max;
    public Text BestScore;
    public Text Curr;
    /// <summary>
    /// PlayerPrefs key for this level's best score, rebuilt in Start as "HighScore" plus the level
    /// minus one; level 5, for example, uses "HighScore4".
    /// </summary>
    private string highScoreKey = "HighScore";
    public int highScore = 0;
    public int score = 0;
    /// <summary>
    /// Cleared by ScoreTest so the random score is rolled only once per scene.
    /// </summary>
    public bool flag = true;
    /// <summary>
    /// Cleared as the first step of the completion branch, so later OnTriggerStay calls skip that
    /// branch while the first call is still waiting out its one second.
    /// </summary>
    public bool CompleteFlag = true;
    /// <summary>
    /// All resets come first, so each level branch below only changes what differs from this
    /// baseline.
    /// </summary>
    void Start()
    {
        // Time.timeScale is global and survives scene reloads, so this undoes the 0.0001 slowdown
        // that both endings leave behind.
        Time.timeScale = 1;
        CompleteFlag = true;
        AdsScript.ShowSmartBanner();
        MassageNotification.SetActive(false);
        OffRoad = false;
        green = false;
        SnowR = false;
        Cliff = false;
        // Baseline: the six plain stops are shown, their paired variants are hidden, and houses,
        // water collider, rain, water and snow are all off.
        Stop1.SetActive(true);
        Stop2.SetActive(true);
        Stop3.SetActive(true);
        Stop4.SetActive(true);
        Stop5.SetActive(true);
        Stop6.SetActive(true);
        Stop11.SetActive(false);
        Stop22.SetActive(false);
        Stop33.SetActive(false);
        Stop44.SetActive(false);
        Stop55.SetActive(false);
        Stop66.SetActive(false);
        fourthHouse.SetActive(false);
        FirstHouse.SetActive(false);
        SecondHouse.SetActive(false);
        WAterHAndlerCollider.SetActive(false);
        Rain.SetActive(false);
        Water.SetActive(false);
        Snow.SetActive(false);
        // Level_1 is expected to hold 1 to 20. Any other value configures nothing here. A value of
        // 0, which GetInt returns for a missing key, makes the SetLevelTime lookup after the
        // branches use index -1 and throw.
        if (PlayerPrefs.GetInt("Level_1") == 1)
        {
            // Level 1 keeps the truck and destination where the scene placed them; only the look
            // of the level changes.
            Cliff = true;
            RenderSettings.skybox = SkyBoxGreen;
            Point = this.gameObject.transform.position;
            dirct.intensity = 1f;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex1;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex1;
            // One SplatPrototype is built per texture, in array order, and the result replaces the
            // terrain's whole layer list. An empty tex1 leaves the terrain with no layers.
            SplatPrototype[] textures = new SplatPrototype[tex1.Length];
            for (int i = 0; i < tex1.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex1[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        if (PlayerPrefs.GetInt("Level_1") == 2)
        {

            // From level 2 on, a branch places the truck at a fixed start pose and this object at
            // the destination before copying Point, so the arrow aims at the new spot.
            PlayerTruck.transform.position = new Vector3(60.9306f, 12.318f, 288.782f);
            PlayerTruck.transform.rotation = Quaternion.Euler(0, 67, 0);
            // This must come before Point is copied two lines below. Copying first would leave the
            // arrow aimed at the position the scene started with.
            this.gameObject.transform.position = new Vector3(103.49f, 13.213f, 620.53f);
            Water.SetActive(true);
            Point = this.gameObject.transform.position;
            // The level's stop pair is swapped here, the pattern most branches follow.
            Stop2.SetActive(false);
            Stop22.SetActive(true);
            green = true;
            RenderSettings.skybox = SkyBoxGreen;
            dirct.intensity = 1f;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex2;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex2;
            SplatPrototype[] textures = new SplatPrototype[tex2.Length];
            for (int i = 0; i < tex2.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex2[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        if (PlayerPrefs.GetInt("Level_1") == 3)
        {
            PlayerTruck.transform.position = new Vector3(103.52f, 10.222f, 623.363f);
            PlayerTruck.transform.rotation = Quaternion.Euler(0, 360, 0);
            this.gameObject.transform.position = new Vector3(422.564f, 13.662f, 660.53f);
            Water.SetActive(true);
            Point = this.gameObject.transform.position;
            Stop3.SetActive(false);
            Stop33.SetActive(true);
            // Level 3 adds rain, dims the directional light to 0.6 and uses the off-road skybox.
            Rain.SetActive(true);
            dirct.intensity = 0.6f;
            OffRoad = true;
            RenderSettings.skybox = SkyBoxOffRoad;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex3;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex3;
            SplatPrototype[] textures = new SplatPrototype[tex3.Length];
            for (int i = 0; i < tex3.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex3[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        if (PlayerPrefs.GetInt("Level_1") == 4)
        {
            PlayerTruck.transform.position = new Vector3(430.3f, 11.258f, 658.6f);
            PlayerTruck.transform.rotation = Quaternion.Euler(0, 116, 0);
            this.gameObject.transform.position = new Vector3(664.12f, 24.682f, 456.87f);
            Water.SetActive(true);
            Point = this.gameObject.transform.position;
            Stop4.SetActive(false);
            Stop44.SetActive(true);
            dirct.intensity = 1f;
            Cliff = true;
            RenderSettings.skybox = SkyBoxGreen;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex4;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex4;
            SplatPrototype[] textures = new SplatPrototype[tex4.Length];
            for (int i = 0; i < tex4.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex4[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }

        if (PlayerPrefs.GetInt("Level_1") == 5)
        {
            PlayerTruck.transform.position = new Vector3(657.35f, 22.587f, 465.4023f);
            PlayerTruck.transform.rotation = Quaternion.Euler(5.1f, 308.81f, 359.88f);
            this.gameObject.transform.position = new Vector3(653.21f, 18.05f, 74.17f);
            Point = this.gameObject.transform.position;
            Stop5.SetActive(false);
            Stop55.SetActive(true);
            Cliff = true;
            RenderSettings.skybox = SkyBoxGreen;
            dirct.intensity = 1f;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex5;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex5;
            SplatPrototype[] textures = new SplatPrototype[tex5.Length];
            for (int i = 0; i < tex5.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex5[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.

        }
        if (PlayerPrefs.GetInt("Level_1") == 6)
        {
            PlayerTruck.transform.position = new Vector3(615.1512f, 16.296f, 106.663f);
            PlayerTruck.transform.rotation = Quaternion.Euler(0, 160, 0);
            this.gameObject.transform.position = new Vector3(93.6f, 11.04f, 42.96f);
            Point = this.gameObject.transform.position;
            Stop6.SetActive(false);
            Stop66.SetActive(true);
            RenderSettings.skybox = SkyBoxGreen;
            dirct.intensity = 1f;
            // Level 6 also hides Stop1, in addition to its own Stop6 and Stop66 swap.
            Stop1.SetActive(false);
            green = true;
            SplatPrototype[] textures = new SplatPrototype[tex6.Length];
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex6;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex6;
            for (int i = 0; i < tex6.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex6[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        // Uses the same truck pose, destination and stop swap as level 4, with snow, lighting at
        // 0.5 and the snow skybox.
        if (PlayerPrefs.GetInt("Level_1") == 7)
        {
            PlayerTruck.transform.position = new Vector3(430.3f, 11.258f, 658.6f);
            PlayerTruck.transform.rotation = Quaternion.Euler(0, 116, 0);
            this.gameObject.transform.position = new Vector3(664.12f, 24.682f, 456.87f);
            Water.SetActive(true);
            Point = this.gameObject.transform.position;
            Stop4.SetActive(false);
            Stop44.SetActive(true);
            Snow.SetActive(true);
            dirct.intensity = 0.5f;
            SnowR = true;
            SplatPrototype[] textures = new SplatPrototype[tex7.Length];
            RenderSettings.skybox = skyBoxSnow;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex1;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex1;
            for (int i = 0; i < tex7.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex7[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        if (PlayerPrefs.GetInt("Level_1") == 8)
        {
            PlayerTruck.transform.position = new Vector3(60.9306f, 12.318f, 288.782f);
            PlayerTruck.transform.rotation = Quaternion.Euler(0, 67, 0);
            this.gameObject.transform.position = new Vector3(93.6f, 11.04f, 42.96f);
            Point = this.gameObject.transform.position;
            // Stop1 is already active from the reset above, so this line leaves it as it was.
            Stop1.SetActive(true);
            Snow.SetActive(true);
            dirct.intensity = 0.15f;
            SnowR = true;
            RenderSettings.skybox = skyBoxNight;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex2;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex2;
            SplatPrototype[] textures = new SplatPrototype[tex8.Length];
            for (int i = 0; i < tex8.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex8[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        if (PlayerPrefs.GetInt("Level_1") == 9)
        {
            PlayerTruck.transform.position = new Vector3(657.35f, 22.587f, 465.4023f);
            PlayerTruck.transform.rotation = Quaternion.Euler(5.1f, 308.81f, 359.88f);
            this.gameObject.transform.position = new Vector3(103.49f, 13.213f, 620.53f);
            Point = this.gameObject.transform.position;
            Stop4.SetActive(false);
            // Level 9 hides Stop4 without showing Stop44 and shows fourthHouse instead, while
            // swapping Stop3 for Stop33.
            fourthHouse.SetActive(true);
            Stop3.SetActive(false);
            Stop33.SetActive(true);
            dirct.intensity = 0.4f;
            SnowR = true;
            RenderSettings.skybox = skyBoxSnow;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex3;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex3;
            SplatPrototype[] textures = new SplatPrototype[tex9.Length];
            Snow.SetActive(true);
            for (int i = 0; i < tex9.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex9[i];
                // Water is activated inside the loop, so it ends up active only when tex9 has at
                // least one entry.
                Water.SetActive(true);
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        // Level 10 turns on the most props: both houses, WAterHAndlerCollider, water, snow and
        // rain. It hides Stop1, Stop2, Stop5 and Stop6 and shows only Stop66 in their place.
        if (PlayerPrefs.GetInt("Level_1") == 10)
        {
            PlayerTruck.transform.position = new Vector3(103.52f, 10.222f, 623.363f);
            PlayerTruck.transform.rotation = Quaternion.Euler(0, 360, 0);
            this.gameObject.transform.position = new Vector3(653.21f, 18.05f, 74.17f);
            Point = this.gameObject.transform.position;
            Stop3.SetActive(true);
            Stop2.SetActive(false);
            Stop5.SetActive(false);
            Stop1.SetActive(false);
            FirstHouse.SetActive(true);
            SecondHouse.SetActive(true);
            Stop6.SetActive(false);
            Stop66.SetActive(true);
            WAterHAndlerCollider.SetActive(true);
            Water.SetActive(true);
            Snow.SetActive(true);
            Rain.SetActive(true);

            dirct.intensity = 0.2f;
            SnowR = true;
            RenderSettings.skybox = skyBoxNight;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex4;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex4;
            SplatPrototype[] textures = new SplatPrototype[tex10.Length];
            for (int i = 0; i < tex10.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex10[i];
                
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        if (PlayerPrefs.GetInt("Level_1") == 11)
        {
            PlayerTruck.transform.position = new Vector3(60.9306f, 12.318f, 288.782f);
            PlayerTruck.transform.rotation = Quaternion.Euler(0, 67, 0);
            this.gameObject.transform.position = new Vector3(103.49f, 13.213f, 620.53f);
            Water.SetActive(true);
            Point = this.gameObject.transform.position;
            Stop2.SetActive(false);
            Stop22.SetActive(true);
            Snow.SetActive(true);
            dirct.intensity = 0.2f;
            SnowR = true;
            RenderSettings.skybox = skyBoxSnow;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex5;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex5;
            // Level 11 reuses the tex7 set from level 7, with level 2's truck pose and
            // destination.
            SplatPrototype[] textures = new SplatPrototype[tex7.Length];
            for (int i = 0; i < tex7.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex7[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        if (PlayerPrefs.GetInt("Level_1") == 12)
        {
            PlayerTruck.transform.position = new Vector3(103.52f, 10.222f, 623.363f);
            PlayerTruck.transform.rotation = Quaternion.Euler(0, 360, 0);
            this.gameObject.transform.position = new Vector3(422.564f, 13.662f, 660.53f);
            Water.SetActive(true);
            Point = this.gameObject.transform.position;
            Stop3.SetActive(false);
            Stop33.SetActive(true);
            Rain.SetActive(true);
            // The directional light is switched fully off for this night level.
            dirct.intensity = 0f;
            green = true;
            RenderSettings.skybox = skyBoxNight;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex6;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex6;
            SplatPrototype[] textures = new SplatPrototype[tex1.Length];
            for (int i = 0; i < tex1.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex1[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        if (PlayerPrefs.GetInt("Level_1") == 13)
        {
            PlayerTruck.transform.position = new Vector3(430.3f, 11.258f, 658.6f);
            PlayerTruck.transform.rotation = Quaternion.Euler(0, 116, 0);
            this.gameObject.transform.position = new Vector3(664.12f, 24.682f, 456.87f);
            Water.SetActive(true);
            Point = this.gameObject.transform.position;
            Stop4.SetActive(false);
            Stop44.SetActive(true);
            Snow.SetActive(true);
            dirct.intensity = 0.2f;
            SnowR = true;
            RenderSettings.skybox = skyBoxSnow;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex1;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex1;
            SplatPrototype[] textures = new SplatPrototype[tex8.Length];
            for (int i = 0; i < tex8.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex8[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }

        // Uses the same truck pose, destination and stop swap as level 5, with the tex2 terrain
        // set.
        if (PlayerPrefs.GetInt("Level_1") == 14)
        {
            PlayerTruck.transform.position = new Vector3(657.35f, 22.587f, 465.4023f);
            PlayerTruck.transform.rotation = Quaternion.Euler(5.1f, 308.81f, 359.88f);
            this.gameObject.transform.position = new Vector3(653.21f, 18.05f, 74.17f);
            Point = this.gameObject.transform.position;
            Stop5.SetActive(false);
            Stop55.SetActive(true);
            dirct.intensity = 1f;
            Cliff = true;
            SplatPrototype[] textures = new SplatPrototype[tex2.Length];
            RenderSettings.skybox = SkyBoxGreen;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex2;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex2;
            for (int i = 0; i < tex2.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex2[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        // Uses the same poses and stop changes as level 6, with snow and lighting at 0.2. It sets
        // SnowR where level 6 sets green.
        if (PlayerPrefs.GetInt("Level_1") == 15)
        {
            PlayerTruck.transform.position = new Vector3(615.1512f, 16.296f, 106.663f);
            PlayerTruck.transform.rotation = Quaternion.Euler(0, 160, 0);
            this.gameObject.transform.position = new Vector3(93.6f, 11.04f, 42.96f);
            Point = this.gameObject.transform.position;
            Stop1.SetActive(false);
            Stop6.SetActive(false);
            Stop66.SetActive(true);
            Snow.SetActive(true);
            dirct.intensity = 0.2f;
            RenderSettings.skybox = SkyBoxOffRoad;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex3;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex3;
            SnowR = true;
            SplatPrototype[] textures = new SplatPrototype[tex9.Length];
            for (int i = 0; i < tex9.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex9[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        // Uses the same poses and stop swap as levels 4, 7 and 13, with the off-road flag and the
        // snow skybox.
        if (PlayerPrefs.GetInt("Level_1") == 16)
        {
            PlayerTruck.transform.position = new Vector3(430.3f, 11.258f, 658.6f);
            PlayerTruck.transform.rotation = Quaternion.Euler(0, 116, 0);
            this.gameObject.transform.position = new Vector3(664.12f, 24.682f, 456.87f);
            Water.SetActive(true);
            Point = this.gameObject.transform.position;
            Stop4.SetActive(false);
            Stop44.SetActive(true);
            OffRoad = true;
            RenderSettings.skybox = skyBoxSnow;
            dirct.intensity = 0.7f;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex4;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex4;
            SplatPrototype[] textures = new SplatPrototype[tex4.Length];
            for (int i = 0; i < tex4.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex4[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }

        // Uses the same poses as level 8, with lighting at 0.2, the snow skybox and the tex10
        // terrain set.
        if (PlayerPrefs.GetInt("Level_1") == 17)
        {
            PlayerTruck.transform.position = new Vector3(60.9306f, 12.318f, 288.782f);
            PlayerTruck.transform.rotation = Quaternion.Euler(0, 67, 0);
            this.gameObject.transform.position = new Vector3(93.6f, 11.04f, 42.96f);
            Point = this.gameObject.transform.position;
            Stop1.SetActive(true);
            dirct.intensity = 0.2f;
            Snow.SetActive(true);
            RenderSettings.skybox = skyBoxSnow;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex5;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex5;
            SplatPrototype[] textures = new SplatPrototype[tex10.Length];
            SnowR = true;
            for (int i = 0; i < tex10.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex10[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        // Uses the same poses and props as level 9, with rain added, lighting at 0.1 and the
        // off-road flag.
        if (PlayerPrefs.GetInt("Level_1") == 18)
        {
            PlayerTruck.transform.position = new Vector3(657.35f, 22.587f, 465.4023f);
            PlayerTruck.transform.rotation = Quaternion.Euler(5.1f, 308.81f, 359.88f);
            this.gameObject.transform.position = new Vector3(103.49f, 13.213f, 620.53f);
            Point = this.gameObject.transform.position;
            Stop4.SetActive(false);
            fourthHouse.SetActive(true);
            Stop3.SetActive(false);
            Stop33.SetActive(true);
            Snow.SetActive(true);
            Rain.SetActive(true);
            dirct.intensity = 0.1f;
            OffRoad = true;
            RenderSettings.skybox = SkyBoxOffRoad;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex6;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex6;
            Water.SetActive(true);
            SplatPrototype[] textures = new SplatPrototype[tex6.Length];
            for (int i = 0; i < tex6.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex6[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        // Uses the same poses and props as level 10, without snow or rain, with the green flag and
        // lighting at 0.3.
        if (PlayerPrefs.GetInt("Level_1") == 19)
        {
            PlayerTruck.transform.position = new Vector3(103.52f, 10.222f, 623.363f);
            PlayerTruck.transform.rotation = Quaternion.Euler(0, 360, 0);
            this.gameObject.transform.position = new Vector3(653.21f, 18.05f, 74.17f);
            Point = this.gameObject.transform.position;
            Stop3.SetActive(true);
            Stop2.SetActive(false);
            Stop5.SetActive(false);
            Stop1.SetActive(false);
            FirstHouse.SetActive(true);
            SecondHouse.SetActive(true);
            Stop6.SetActive(false);
            Stop66.SetActive(true);
            WAterHAndlerCollider.SetActive(true);
            Water.SetActive(true);
            dirct.intensity = 0.3f;
            green = true;
            RenderSettings.skybox = SkyBoxGreen;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex1;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex1;
            SplatPrototype[] textures = new SplatPrototype[tex3.Length];
            for (int i = 0; i < tex3.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex3[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }

        // Like level 1, this level keeps the scene's own truck and destination positions.
        if (PlayerPrefs.GetInt("Level_1") == 20)
        {
            RenderSettings.skybox = SkyBoxGreen;
            Point = this.gameObject.transform.position;
            dirct.intensity = 1f;
            PlayerTruckBody.GetComponent<Renderer>().material.mainTexture = TruckTex2;
            PlayerTruckTrailer.GetComponent<Renderer>().material.mainTexture = TruckTex2;
            Cliff = true;
            SplatPrototype[] textures = new SplatPrototype[tex5.Length];
            for (int i = 0; i < tex5.Length; i++)
            {
                textures[i] = new SplatPrototype();
                textures[i].texture = tex5[i];
            }
            Terrainn.terrainData.splatPrototypes = textures; // assign the texture to terrain.
        }
        // Opens the completion branch in OnTriggerStay now that the level is set up.
        LevelChange = true;
        // Example: level 3 starts with SetLevelTime[2] seconds.
        LevelTime = SetLevelTime[PlayerPrefs.GetInt("Level_1") - 1];

        //scores
        highScoreKey = "HighScore" + (PlayerPrefs.GetInt("Level_1") - 1).ToString();
        // GetInt returns 0 when the key is absent, so a level that has never been completed shows
        // a best score of 0.
        highScore = PlayerPrefs.GetInt(highScoreKey);
        BestScore.text = highScore.ToString("0");
        // Started by name so that StopCoroutine("TimerCo") in the completion branch can stop it;
        // stopping by name only matches coroutines that were started by name.
        StartCoroutine("TimerCo");
        LevelComplete.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Escape loads the scene at build index 0, leaving the level without saving a score or an
        // unlock.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
        // Re-aimed every frame so the arrow keeps facing Point from wherever ArrowIndicator
        // currently is.
        ArrowIndicator.transform.LookAt(Point);
    }
   
    /// <summary>
    /// Unity calls this once per physics step for each collider overlapping the trigger. Declaring
    /// it as IEnumerator lets the completion branch wait one second; calls that never reach the
    /// yield end at once.
    /// </summary>
    IEnumerator OnTriggerStay(Collider other)
    {

        // Inside physics callbacks Time.deltaTime is the fixed timestep. With a 0.02 s step and
        // one collider overlapping, Timer passes 3 after about 150 steps; two overlapping
        // colliders reach it in half that time.
        Timer += Time.deltaTime;
        if (other.gameObject.tag == "ArmyTruck")
        {
            rb.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionY;
            if (LevelChange == true)
            {
                // After one second of total overlap, the notification appears as a warning before
                // completion.
                if (Timer > 1)
                {
                    MassageNotification.SetActive(true);
                }
                // At three seconds the level completes. CompleteFlag makes this happen once even
                // though the callback keeps firing.
                if (Timer > 3 && CompleteFlag == true)
                {
                    // Cleared before the one-second yield, so the calls that follow during the
                    // wait cannot start a second completion.
                    CompleteFlag = false;
                    MassageNotification.SetActive(false);
                    // The steering mode is switched through ChangeStering only when the controller
                    // reports SteerCheck as true.
                    if (PlayerTruck.GetComponent<RCCCarControllerV2>().SteerCheck == true)
                    {
                        PlayerTruck.GetComponent<RCCCarControllerV2>().ChangeStering();
                    }
                    // The countdown is stopped before scoring, so LevelTime is fixed for ScoreTest
                    // and TimerCo can no longer show the failure panel after a win.
                    StopCoroutine("TimerCo");
                    // ScoreTest must come first because SocreSetFun displays and saves the score
                    // it computes.
                    ScoreTest();
                    SocreSetFun();
                    LevelComplete.SetActive(true);
                    AdsScript.RemoveSmartBanner();
                    // This wait runs at normal speed because the slowdown is applied only at the
                    // end of this branch. A WaitForSeconds started after it would take about 10000
                    // times longer.
                    yield return new WaitForSeconds(1);
                    AdsScript.ShowAdOnLevelCompleteOrPause();
                    AdsScript.ShowTopRightNativeAd();
                    AdsScript.ShowBottomRightNativeAd();
                    // Unlocks the next level, then closes the completion branch and nearly freezes
                    // the game behind the completion panel.
                    LevelManger();
                    LevelChange = false;
                    Time.timeScale = 0.0001f;
                }
            }
        }
    }

    /// <summary>
    /// Max shows the best score as loaded in Start. A score only replaces the stored best when it
    /// is strictly greater. Example: with a stored best of 1300, a score of 1300 saves nothing,
    /// while 1301 is written under highScoreKey.
    /// </summary>
    public void SocreSetFun()
    {
        Max.text = highScore.ToString("0");
        Curr.text = score.ToString("0");
        if (score > highScore)
        {
            PlayerPrefs.SetInt(highScoreKey, score);
        }
        // The key is rebuilt from the current Level_1 using the same formula as Start.
        highScoreKey = "HighScore" + (PlayerPrefs.GetInt("Level_1") - 1).ToString();
    }

    /// <summary>
    /// The integer Random.Range excludes its upper bound, giving 1000 to 1499, plus three points
    /// per second used. Example: with SetLevelTime at 120 and 80 seconds left, the bonus is
    /// (120-80)*3 = 120, so the score falls between 1120 and 1619.
    /// </summary>
    public void ScoreTest()
    {
        if (flag == true)
        {
            flag = false;
            score = UnityEngine.Random.Range(1000, 1500) + ((SetLevelTime[PlayerPrefs.GetInt("Level_1") - 1] - LevelTime) * 3);
            Debug.Log(score);
        }
    }

    /// <summary>
    /// Writes "T" under "Level_unlockN", where N is the current level plus one. Level 20 and any
    /// value outside 1 to 19 write nothing.
    /// </summary>
    public void LevelManger()
    {
        if (PlayerPrefs.GetInt("Level_1") == 1)
        {
            PlayerPrefs.SetString("Level_unlock2", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 2)
        {
            PlayerPrefs.SetString("Level_unlock3", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 3)
        {
            PlayerPrefs.SetString("Level_unlock4", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 4)
        {
            PlayerPrefs.SetString("Level_unlock5", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 5)
        {
            PlayerPrefs.SetString("Level_unlock6", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 6)
        {
            PlayerPrefs.SetString("Level_unlock7", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 7)
        {
            PlayerPrefs.SetString("Level_unlock8", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 8)
        {
            PlayerPrefs.SetString("Level_unlock9", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 9)
        {
            PlayerPrefs.SetString("Level_unlock10", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 10)
        {
            PlayerPrefs.SetString("Level_unlock11", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 11)
        {
            PlayerPrefs.SetString("Level_unlock12", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 12)
        {
            PlayerPrefs.SetString("Level_unlock13", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 13)
        {
            PlayerPrefs.SetString("Level_unlock14", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 14)
        {
            PlayerPrefs.SetString("Level_unlock15", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 15)
        {
            PlayerPrefs.SetString("Level_unlock16", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 16)
        {
            PlayerPrefs.SetString("Level_unlock17", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 17)
        {
            PlayerPrefs.SetString("Level_unlock18", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 18)
        {
            PlayerPrefs.SetString("Level_unlock19", "T");
        }
        else if (PlayerPrefs.GetInt("Level_1") == 19)
        {
            PlayerPrefs.SetString("Level_unlock20", "T");
        }
    }

    // timer
    IEnumerator TimerCo()
    {
        // If LevelTime starts at 0 or below, the loop is skipped and the level fails at once.
        while (LevelTime > 0)
        {
            yield return new WaitForSeconds(1);
            // The post-decrement displays the value before it drops. Starting from 3, the text
            // shows "3", "2", then "1", and LevelTime reaches 0 without "0" ever being shown.
            TimerText.text = (LevelTime--).ToString("0");
        }
        // Reached only when the countdown runs out without being stopped by the completion branch.
        LevelFailed.SetActive(true);
        AdsScript.RemoveSmartBanner();
        // The wait runs at normal time scale before the slowdown below is applied.
        yield return new WaitForSeconds(1);
        AdsScript.ShowAdOnLevelFail();
        AdsScript.ShowBottomRightNativeAd();
        AdsScript.ShowTopRightNativeAd();
        Time.timeScale = 0.0001f;
    }

    /// <summary>
    /// Public way to end the level as failed right away: the same steps as the end of TimerCo,
    /// without the one-second wait.
    /// </summary>
    public void OnGameOver()
    {
        LevelFailed.SetActive(true);
        AdsScript.RemoveSmartBanner();
        AdsScript.ShowAdOnLevelFail();
        AdsScript.ShowBottomRightNativeAd();
        AdsScript.ShowTopRightNativeAd();
        Time.timeScale = 0.0001f;
    }

}
