/*
 * Level 0 creates only the menu, with its loc object hidden; any other number builds the drive by
 * hand. That means a head object with the game, shop and mission managers, a car with body,
 * controller, stats and four wheels, a checkpoint with two hidden waypoints and the pointers aimed
 * at it, and hidden UI objects the managers later show. Scripts and tests reach these through the
 * fields set here, GameObject.Find by name and FindObjectOfType, so names and wheel order matter.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's levels in code, as their scenes would hold them: 0 the menu, 1 the drive.
/// </summary>
public static class Level
{
    public static void Build(int level)
    {
        if (level == 0)
        {
            new GameObject("Menu").AddComponent<MainMenu>().loc = Prefab("loc");
            return;
        }
        var head = new GameObject("HeadController");
        var gm = head.AddComponent<GameManager>();
        var shop = head.AddComponent<ShopManager>();
        // Sixty seconds of mission time, which MissionManager counts down each frame until it
        // calls Death at 0.
        head.AddComponent<MissionManager>().rateTime = 60;
        shop.shopButton = Prefab("Shop Button");
        // Camera.main finds a camera only on an active object with this tag.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();

        var car = new GameObject("Car") { tag = "car" };
        car.AddComponent<Rigidbody>();
        var rcc = car.AddComponent<RCCCarControllerV2>();
        rcc.brake = 2000;
        var stats = car.AddComponent<carStatsBox>();
        stats.HpStart = 100;
        stats.FuelStart = 100;
        stats.AccelStart = 300;
        stats.MaxSpeedCar = 120;
        stats.MassCar = 1200;
        stats.hpBar = new GameObject("HP Bar").AddComponent<Image>();
        stats.fuelBar = new GameObject("Fuel Bar").AddComponent<Image>();
        stats.arrow = new GameObject("Speedometer Arrow").transform;
        stats.arrowLook = new GameObject("Compass Arrow").transform;
        stats.btnFuel = Prefab("Fuel Button");
        var wheels = new GameObject("Wheels");
        wheels.transform.parent = car.transform;
        stats.WheelBox = new MudChecker[4];
        for (int i = 0; i < 4; i++)
        {
            var wheel = new GameObject("Wheel " + i);
            wheel.transform.parent = wheels.transform;
            stats.WheelBox[i] = wheel.AddComponent<MudChecker>();
            wheel.AddComponent<carBreakeSpeed>();
            wheel.AddComponent<WheelCollider>();
        }
        // Wheels 2 and 3 are the rear pair, and the rear colliders are the ones mud braking sets,
        // so the order of WheelBox matters.
        rcc.RearLeftWheelCollider = stats.WheelBox[2].GetComponent<WheelCollider>();
        rcc.RearRightWheelCollider = stats.WheelBox[3].GetComponent<WheelCollider>();
        // A single car, so GameManager's default idCar of 0 picks it when Start calls
        // AssignVariables.
        gm.car = new[] { car };

        var mission = new GameObject("Checkpoint") { tag = "Mission" };
        mission.transform.position = new Vector3(0, 0, 100);
        mission.AddComponent<Collider>();
        var target = mission.AddComponent<missionTarget>();
        target.WP = new[] { Prefab("Waypoint A").transform, Prefab("Waypoint B").transform };
        target.WP[0].position = new Vector3(100, 0, 200);
        target.WP[1].position = new Vector3(-100, 0, 200);
        var pointer = new GameObject("Pointer").AddComponent<iLook>();
        pointer.target = mission.transform;
        stats.iLookAtTarget = pointer.transform;
        gm.looker = new GameObject("Looker");
        gm.looker.AddComponent<iLook>().target = mission.transform;
        new GameObject("Minimap").AddComponent<TransformForPlayer>();

        // Indexed by missionNumber: in the tests, the checkpoint at mission 1 adds 25 seconds and
        // at mission 2 shows +20 sec.
        gm.times = new[] { 30, 25, 20, 15, 10 };
        gm.missionInfo = "Checkpoint reached";
        gm.MissText = Prefab("MissText");
        gm.MissText.AddComponent<missTextInv>();
        gm.MissText.AddComponent<Text>();
        gm.loseWindow = Prefab("Lose Window");
        gm.loseWindow.AddComponent<Text>();
        gm.rev_500 = Prefab("rev_500");

        var button = new GameObject("Reward Button").AddComponent<GBNHZbtnReward>();
        button.loading = Prefab("Loading");
        button.reward = Prefab("Reward").AddComponent<GBNHZshowReward>();
        button.reward.rewardType = 2;
    }

    /// <summary>
    /// An inactive object: a prefab, or a part of the scene that starts hidden.
    /// </summary>
    static GameObject Prefab(string name)
    {
        var g = new GameObject(name);
        // Hidden objects still sit in the scene, but they get no Awake, Start or Update, and Find
        // and FindObjectOfType skip them until they are shown or cloned.
        g.SetActive(false);
        return g;
    }
}
