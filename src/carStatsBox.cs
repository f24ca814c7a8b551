/*
 * Keeps a car's health and fuel on its GameObject, draining fuel with speed and health with
 * collision force, and calls GameManager.Death when either runs out or the car enters water.
 * Update also refreshes the HUD bars, a speed needle and a direction arrow toward the tracked
 * target. Trigger zones tagged shop, fuel and Mission show buttons, pass shop camera points to
 * ShopManager, or pay a mission reward and aim the trackers at a random next waypoint. UpdateStats
 * or AssignVariables set the maxima that the bars divide by; Start caches the managers that Update
 * and the triggers use.
 */
using UnityEngine;

public class carStatsBox : MonoBehaviour
{
    [Header("Mutable variables")]
    public float HpCurrent;
    public float FuelCurrent;

    /// <summary>
    /// Each level adds 3 to HpMax or FuelMax and 25 to engine torque.
    /// </summary>
    [Header("Upgrades")]
    public int CarAccelLvl;
    public int CarMobilityLvl;
    public int CarHpMaxLvl;
    public int CarFuelMaxLvl;

    [Header("Constant variables")]
    public int MaxSpeedCar;
    public int MassCar;
    public int HpStart;
    public int FuelStart;
    public int AccelStart;
    public int MobilityStart;
    public int HpMax;
    public int FuelMax;
    public MudChecker[] WheelBox;
    public int whiilInMud;
    public int maxSpeed;

    private RCCCarControllerV2 car;
    private GameManager gm;
    private ShopManager shm;
    public Transform iLookAtTarget;

    [Header("Interface")]
    public Transform arrow;
    public Transform arrowLook;
    public UnityEngine.UI.Image hpBar;
    public UnityEngine.UI.Image fuelBar;

    /// <summary>
    /// timer starts at 20 and pushes the car forward while positive; timerMission only counts down
    /// here and can go negative.
    /// </summary>
    public float timer;
    public float timerMission;

    public Transform[] CamPos;
    public GameObject btnFuel;

    private int first;
    private void Start()
    {
        first = 1;
        timer = 20;
        shm = FindObjectOfType<ShopManager>();
        car = GetComponent<RCCCarControllerV2>();
        gm = FindObjectOfType<GameManager>();
    }

    private void Update()
    {
        CheckWheel();
        // The check runs before this frame's drain, and Death is called again every frame while
        // fuel stays at or below zero.
        if(FuelCurrent <= 0)
        {
            gm.Death("Your Fuel is over");
        }
        if (timer > 0)
        {
            timer -= Time.deltaTime;    

            GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*350);
        }
        // Drain per second is speed divided by 5; at speed 100 the tank loses 20 units a second.
        FuelCurrent -= Time.deltaTime * car.speed/5;
        timerMission -= Time.deltaTime;
        // The arrow's z angle is the car's yaw minus the target marker's yaw; car 90 and target 30
        // give 60.
        arrowLook.rotation = Quaternion.Euler(new Vector3(0, 0, -iLookAtTarget.eulerAngles.y + transform.eulerAngles.y));
        var tmp = arrow.eulerAngles;
        // The needle sits at 45 degrees when stopped and reaches -45 at speed 90.
        tmp.z = -car.speed + 45;
        arrow.eulerAngles = tmp;
        // HpCurrent is a float, so this division is not integer division; Unity clamps fillAmount
        // to 0..1, so negative fuel shows an empty bar.
        hpBar.fillAmount = HpCurrent / HpMax;
        fuelBar.fillAmount = FuelCurrent / FuelMax;
    }

    /// <summary>
    /// Refills health and fuel to the recomputed maxima; for example, HpStart 100 at level 2 gives
    /// 106.
    /// </summary>
    public void UpdateStats()
    {
        car = GetComponent<RCCCarControllerV2>();
        HpMax = HpStart + 3 * CarHpMaxLvl;
        FuelMax = FuelStart + 3 * CarFuelMaxLvl;
        car.engineTorque = AccelStart + 25 * CarAccelLvl;
        HpCurrent = HpMax;
        FuelCurrent = FuelMax;
    }

    /// <summary>
    /// Same as UpdateStats, but also applies mass and maximum speed to the rigidbody and
    /// controller.
    /// </summary>
    public void AssignVariables()
    {
        car = GetComponent<RCCCarControllerV2>();
        HpMax = HpStart + 3 * CarHpMaxLvl;
        FuelMax = FuelStart + 3 * CarFuelMaxLvl;
        HpCurrent = HpMax;
        FuelCurrent = FuelMax;
        GetComponent<Rigidbody>().mass = MassCar;
        maxSpeed = MaxSpeedCar;
        car.engineTorque = AccelStart + 25 * CarAccelLvl;
        car.maxspeed = MaxSpeedCar;
    }

    public void CheckWheel()
    {
        // Reset first so the count holds only the wheels in mud on this call.
        whiilInMud = 0;
        foreach (MudChecker C in WheelBox)
        {
            if (C.InMud)
            {
                whiilInMud += 1;
            }
        }
    }

    /// <summary>
    /// Shows MissText for 4 seconds, after which missTextInv hides it; the message depends on
    /// whether first is 0.
    /// </summary>
    public void SetMiss()
    {
        if (first == 0)
        {
            first = 1;
            gm = FindObjectOfType<GameManager>();
            gm.MissText.SetActive(true);

            gm.MissText.GetComponent<missTextInv>().time = 4;
            gm.MissText.GetComponentInChildren<UnityEngine.UI.Text>().text = "Reach Chekpoints to get money and additional time";
        }
        else
        {
            gm = FindObjectOfType<GameManager>();
            gm.MissText.SetActive(true);

            gm.MissText.GetComponent<missTextInv>().time = 4;
            // Reads missionNumber before OnTriggerEnter increments it, so it reports the time
            // bonus of the mission just completed.
            gm.MissText.GetComponentInChildren<UnityEngine.UI.Text>().text = "+"+GameManager.Instance.times[gm.missionNumber].ToString() + " sec "+ gm.missionInfo.ToString();
        }
    }

    private void OnTriggerExit(Collider coll)
    {
        if (coll.CompareTag("shop"))
        {
            shm.shopButton.SetActive(false);
            coll.GetComponent<MeshRenderer>().enabled = true;
        }
        // The fuel button is hidden on exit only when the tank is not full.
        if(coll.CompareTag("fuel"))
        {
            if ( FuelCurrent < FuelMax)
            {
                btnFuel.SetActive(false);
            }
        }
    }

    private void OnTriggerStay(Collider coll)
    {
        // Pins health at zero for every physics step the car stays in water.
        if (coll.CompareTag("Water"))
        {
            HpCurrent = 0;
        }
    }

    private void OnTriggerEnter(Collider coll)
    {
        if(coll.CompareTag("Water"))
        {
            HpCurrent = 0;
            gm.Death("You are drowned !!!");
        }

        if (coll.CompareTag("fuel"))
        {
            if(FuelCurrent< FuelMax)
            {
                btnFuel.SetActive(true);
            }
        }

        if (coll.CompareTag("shop"))
        {
            shm.shopButton.SetActive(true);
            coll.GetComponent<MeshRenderer>().enabled = false;
            // The zone's own ShopOnMap points become the car and camera positions ShopManager
            // uses.
            shm.CarPos = coll.GetComponent<ShopOnMap>().CarPos;
            shm.CamShop = coll.GetComponent<ShopOnMap>().CamPos;

        }
        if(coll.CompareTag("Mission"))
        {
            
            GameManager.Instance.Win();
            // Random.Range with ints excludes the upper bound, so Number stays a valid index into
            // WP; WP must not be empty.
            int Number = Random.Range(0,coll.GetComponent<missionTarget>().WP.Length);
            iLookAtTarget.GetComponent<iLook>().target = coll.GetComponent<missionTarget>().WP[Number];
            coll.GetComponent<missionTarget>().WP[Number].gameObject.SetActive(true);
            MissionManager.Instance.rateTime += GameManager.Instance.times[gm.missionNumber];
            if (coll.GetComponent<missionTarget>().staticMis == false)
            {
                // Non-static missions pay 100 plus 100 per completed mission; at missionNumber 2
                // that is 300.
                shm.money += 100 + 100 *gm.missionNumber;
            }
            else
            {
                shm.money += 100 + coll.GetComponent<missionTarget>().Reward *gm.missionNumber;
                SetMiss();
                
            }

            // Incremented only after the reward, time bonus and message have used the old number.
            gm.missionNumber += 1;
            gm.looker.GetComponent<iLook>().target = coll.GetComponent<missionTarget>().WP[Number];
            shm.SavePlayerPrefs();
            // Deactivating the mission object stops it from triggering a second time.
            coll.gameObject.SetActive(false);
        }
    }
    private void OnCollisionEnter(Collision coll)
    {
        // Damage is twice the impact speed; a 10 m/s hit costs 20 HP.
        HpCurrent -= coll.relativeVelocity.magnitude*2;
        if (HpCurrent <= 0)
        {
            gm.Death("Your Health is too low !!!");
        }
    }

}
