/*
 * Exercises the drive level through the stub engine. Each test builds it with Level, which returns
 * the GameManager, reaches the car's carStatsBox with Car and advances simulated time with Run.
 * Because the stubs have no physics, the tests hand trigger and collision messages to the car or a
 * wheel with SendMessage. They then check stats, HUD values, money, mission time and the lose
 * window. Some checks read statics such as Time.timeScale, AudioListener.volume and the
 * PlayerPrefs money, which outlive one test's scene.
 */
using Heyzap;
using UnityEngine;
using Xunit;

public class CarTests : SceneTest
{
    [Fact]
    public void FuelBurnsWithSpeedAndTheHudFollows()
    {
        var gm = Level();
        var stats = Car();
        stats.transform.eulerAngles = new Vector3(0, 30, 0);
        var aim = new GameObject("Aim").transform;
        aim.position = new Vector3(100, 0, 100);
        stats.iLookAtTarget.GetComponent<iLook>().target = aim;
        stats.GetComponent<RCCCarControllerV2>().speed = 50;
        Run(1);
        // One second at speed 50 leaves 90 of 100 fuel, so the fuel bar reads 90/100 = 0.9 while
        // the untouched health bar stays full.
        Assert.Equal(90, stats.FuelCurrent, 2);
        Assert.Equal(1, stats.hpBar.fillAmount);
        Assert.Equal(0.9f, stats.fuelBar.fillAmount, 3);
        Assert.Equal(355, stats.arrow.eulerAngles.z, 2);
        // 345 is -15 wrapped into 0..360: the pointer at the origin facing (100, 0, 100) has yaw
        // 45, which is 15 past the car's yaw of 30.
        Assert.Equal(345, stats.arrowLook.eulerAngles.z, 2);
        var body = stats.GetComponent<Rigidbody>();
        Assert.True(body.velocity.magnitude > 0);
        // With yaw 30 the push goes along the turned forward axis, whose x share is sin 30 = 0.5.
        Assert.Equal(0.5f, body.velocity.x / body.velocity.magnitude, 3);
        stats.GetComponent<RCCCarControllerV2>().speed = 0;
        Run(19);
        Vector3 pushed = body.velocity;
        Run(1);
        Assert.Equal(pushed, body.velocity);
        Assert.False(gm.loseWindow.activeSelf);

        stats.FuelCurrent = 0;
        // Empty fuel ends the game on the next frame: the lose window comes up with its reason and
        // time stops at scale 0.
        Run(0.02f);
        Assert.True(gm.deth && gm.loseWindow.activeSelf);
        Assert.Equal("Your Fuel is over", Text(gm.loseWindow));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LevelStartAndUpgradesSetTheCar()
    {
        Level();
        var stats = Car();
        var rcc = stats.GetComponent<RCCCarControllerV2>();
        stats.CarHpMaxLvl = 2;
        stats.CarFuelMaxLvl = 1;
        stats.CarAccelLvl = 2;
        Run(0.02f);
        // Each health or fuel level adds 3 to the base 100, and each acceleration level adds 25 to
        // the base torque 300. Levels 2, 1 and 2 therefore give 106, 103 and 350, and the current
        // values start full.
        Assert.Equal((106, 103, 106f, 103f), (stats.HpMax, stats.FuelMax, stats.HpCurrent, stats.FuelCurrent));
        Assert.Equal((350f, 120f, 1200f), (rcc.engineTorque, rcc.maxspeed, stats.GetComponent<Rigidbody>().mass));

        stats.CarHpMaxLvl = 3;
        stats.CarAccelLvl = 3;
        stats.HpCurrent = 5;
        stats.FuelCurrent = 5;
        stats.UpdateStats();
        // UpdateStats reapplies the raised levels, 100 + 3·3 = 109 and 300 + 25·3 = 375, and
        // refills health and fuel from 5 to their maxima.
        Assert.Equal((109, 109f, 103f, 375f), (stats.HpMax, stats.HpCurrent, stats.FuelCurrent, rcc.engineTorque));
    }

    [Fact]
    public void WheelsInMudAreCounted()
    {
        Level();
        var stats = Car();
        var mud = Trigger("Untagged");
        // Wheels 0 and 3 enter mud; once wheel 0 leaves, the count drops to 1 on the next frame.
        stats.WheelBox[0].gameObject.SendMessage("OnTriggerEnter", mud);
        stats.WheelBox[3].gameObject.SendMessage("OnTriggerEnter", mud);
        Run(0.02f);
        Assert.Equal(2, stats.whiilInMud);
        stats.WheelBox[0].gameObject.SendMessage("OnTriggerExit", mud);
        Run(0.02f);
        Assert.Equal(1, stats.whiilInMud);
    }

    [Fact]
    public void MudBrakesTheRearWheelsBetweenItsSpeeds()
    {
        Level();
        var rcc = Car().GetComponent<RCCCarControllerV2>();
        Run(0.02f);
        var mud = Car().WheelBox[0].GetComponent<carBreakeSpeed>();
        mud.minSpeedInMud = 5;
        mud.maxSpeedInMud = 15;
        void Stay(float speed)
        {
            rcc.speed = speed;
            mud.gameObject.SendMessage("OnTriggerStay", Trigger("Untagged"));
        }
        // Speed 10 lies inside 5..15, so both rear wheels get brake torque 250.
        Stay(10);
        Assert.Equal((250f, 250f), (rcc.RearLeftWheelCollider.brakeTorque, rcc.RearRightWheelCollider.brakeTorque));
        // Below the minimum the brakes are released and maxSpeedInMud is redrawn within 10..19, so
        // the test puts it back to 15 before going on.
        Stay(4);
        Assert.Equal((0f, 0f), (rcc.RearLeftWheelCollider.brakeTorque, rcc.RearRightWheelCollider.brakeTorque));
        Assert.InRange(mud.maxSpeedInMud, 10, 19);
        mud.maxSpeedInMud = 15;
        Stay(10);
        Assert.Equal(0f, rcc.RearLeftWheelCollider.brakeTorque);
        // Above the maximum the rear brakes take 125, half the torque used inside the range.
        Stay(20);
        Assert.Equal((125f, 125f), (rcc.RearLeftWheelCollider.brakeTorque, rcc.RearRightWheelCollider.brakeTorque));
    }

    [Fact]
    public void ShopMarkerShowsTheShopButton()
    {
        Level();
        Run(0.02f);
        var shop = Object.FindObjectOfType<ShopManager>();
        var marker = Trigger("shop");
        var spot = marker.gameObject.AddComponent<ShopOnMap>();
        spot.CarPos = new GameObject("Car Spot").transform;
        spot.CamPos = new GameObject("Camera Spot").transform;
        var mesh = marker.gameObject.AddComponent<MeshRenderer>();
        // Entering the shop marker shows the shop button, hides the marker's mesh and hands its
        // car and camera spots to the shop; leaving undoes the display.
        Car().gameObject.SendMessage("OnTriggerEnter", marker);
        Assert.True(shop.shopButton.activeSelf && !mesh.enabled);
        Assert.Same(spot.CarPos, shop.CarPos);
        Assert.Same(spot.CamPos, shop.CamShop);
        Car().gameObject.SendMessage("OnTriggerExit", marker);
        Assert.True(!shop.shopButton.activeSelf && mesh.enabled);
    }

    [Fact]
    public void FuelStationShowsTheFuelButtonUnlessTheTankIsFull()
    {
        Level();
        Run(0.02f);
        var stats = Car();
        var station = Trigger("fuel");
        stats.gameObject.SendMessage("OnTriggerEnter", station);
        // At full fuel the station offers nothing; at 50 of 100 it shows the fuel button, and
        // leaving hides it.
        Assert.False(stats.btnFuel.activeSelf);
        stats.FuelCurrent = 50;
        stats.gameObject.SendMessage("OnTriggerEnter", station);
        Assert.True(stats.btnFuel.activeSelf);
        stats.gameObject.SendMessage("OnTriggerExit", station);
        Assert.False(stats.btnFuel.activeSelf);
    }

    [Fact]
    public void WaterDrownsTheCar()
    {
        var gm = Level();
        Run(0.02f);
        var stats = Car();
        var water = Trigger("Water");
        stats.gameObject.SendMessage("OnTriggerEnter", water);
        // Water takes health straight to 0 with the drowning reason, and staying in it keeps
        // health at 0 even after it is raised to 50.
        Assert.Equal(0, stats.HpCurrent);
        Assert.Equal("You are drowned !!!", Text(gm.loseWindow));
        stats.HpCurrent = 50;
        stats.gameObject.SendMessage("OnTriggerStay", water);
        Assert.Equal(0, stats.HpCurrent);
    }

    [Fact]
    public void CheckpointPaysAndPointsToTheNextWaypoint()
    {
        var gm = Level();
        Run(0.02f);
        var stats = Car();
        var shop = Object.FindObjectOfType<ShopManager>();
        int money = shop.money;
        float time = MissionManager.Instance.rateTime;
        gm.missionNumber = 1;
        var checkpoint = GameObject.Find("Checkpoint");
        stats.gameObject.SendMessage("OnTriggerEnter", checkpoint.GetComponent<Collider>());
        // At mission 1 the checkpoint pays 200, moves to mission 2 and adds times[1] = 25 seconds.
        // It then hides itself and aims both pointers at one of its waypoints, which is now shown.
        Assert.Equal((money + 200, 2), (shop.money, gm.missionNumber));
        Assert.Equal(time + 25, MissionManager.Instance.rateTime, 3);
        Assert.True(gm.MissText.activeSelf);
        Assert.Equal("Checkpoint reached", Text(gm.MissText));
        Assert.False(checkpoint.activeSelf);
        var next = stats.iLookAtTarget.GetComponent<iLook>().target;
        Assert.Contains(next, checkpoint.GetComponent<missionTarget>().WP);
        Assert.True(next.gameObject.activeSelf);
        Assert.Same(next, gm.looker.GetComponent<iLook>().target);

        // Rebuilding the level keeps the earned money, since ShopManager.Start reads it back from
        // PlayerPrefs.
        Level();
        Run(0.02f);
        Assert.Equal(money + 200, Object.FindObjectOfType<ShopManager>().money);
    }

    [Fact]
    public void FixedCheckpointPaysItsRewardAndShowsTheTimeWon()
    {
        var gm = Level();
        Run(0.02f);
        var shop = Object.FindObjectOfType<ShopManager>();
        int money = shop.money;
        gm.missionNumber = 2;
        var checkpoint = GameObject.Find("Checkpoint").GetComponent<missionTarget>();
        checkpoint.staticMis = true;
        checkpoint.Reward = 50;
        Car().gameObject.SendMessage("OnTriggerEnter", checkpoint.GetComponent<Collider>());
        // With staticMis set and Reward 50, the money still rises by 200, and the message gains
        // times[2] = 20 seconds as a prefix.
        Assert.Equal(money + 200, shop.money);
        Assert.Equal("+20 sec Checkpoint reached", Text(gm.MissText));
    }

    [Fact]
    public void MissionTimeRunsOut()
    {
        var gm = Level();
        MissionManager.Instance.rateTime = 1;
        Run(0.5f);
        Assert.Equal(0.5f, MissionManager.Instance.rateTime, 3);
        Assert.False(gm.loseWindow.activeSelf);
        // 0.5 s left minus 0.52 s gives -0.02, which is at or below 0, so the time-out death
        // follows.
        Run(0.52f);
        Assert.Equal("Your Time is over", Text(gm.loseWindow));
    }

    [Fact]
    public void CrashesCostHealth()
    {
        var gm = Level();
        Run(0.02f);
        var stats = Car();
        var hit = new Collision { relativeVelocity = new Vector3(0, 6, 8) };
        stats.gameObject.SendMessage("OnCollisionEnter", hit);
        // A hit with relative velocity (0, 6, 8), magnitude 10, costs 20 of 100 health; the same
        // hit at 20 health ends the game.
        Assert.Equal(80, stats.HpCurrent, 3);
        Assert.False(gm.loseWindow.activeSelf);
        stats.HpCurrent = 20;
        stats.gameObject.SendMessage("OnCollisionEnter", hit);
        Assert.Equal("Your Health is too low !!!", Text(gm.loseWindow));
    }

    [Fact]
    public void MinimapFollowsTheCar()
    {
        Level();
        Car().transform.position = new Vector3(10, 2, -5);
        Car().transform.eulerAngles = new Vector3(0, 30, 0);
        Run(0.02f);
        var map = Object.FindObjectOfType<TransformForPlayer>().transform;
        // The minimap sits at the car's x and z, 650 above it (2 + 650 = 652), and its yaw is the
        // car's 30 plus 180.
        Assert.Equal(new Vector3(10, 652, -5), map.position);
        Assert.Equal(210, map.eulerAngles.y, 2);
    }

    [Fact]
    public void RewardedAdGivesItsReward()
    {
        var gm = Level();
        Run(0.02f);
        var stats = Car();
        var shop = Object.FindObjectOfType<ShopManager>();
        var button = Object.FindObjectOfType<GBNHZbtnReward>();
        void Watch(int rewardType)
        {
            button.reward.rewardType = rewardType;
            button.Click();
            Assert.True(button.loading.activeSelf);
            // At 1.4 s the ad is still loading and volume is untouched. By 1.6 s it shows: time is
            // paused, audio muted, the loading mark hidden and the reward clone gone. Closing the
            // ad restores the volume.
            Run(1.4f);
            Assert.Equal(1, AudioListener.volume);
            Run(0.2f);
            Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
            Assert.False(button.loading.activeSelf);
            Assert.Null(GameObject.Find("Reward(Clone)"));
            HZIncentivizedAd.Close();
            Assert.Equal(1, AudioListener.volume);
        }
        int money = shop.money;
        Watch(1);
        Assert.Equal((money + 500, 1f), (shop.money, Time.timeScale));

        stats.transform.eulerAngles = new Vector3(0, 40, 90);
        gm.rev_500.SetActive(true);
        // Reward type 0 rights the car the way GameManager.Reset does: it keeps yaw 40, clears
        // roll 90, lifts the car from 0 to 1 and hides rev_500.
        Watch(0);
        Assert.Equal(40, stats.transform.eulerAngles.y, 2);
        Assert.Equal(0, stats.transform.eulerAngles.z, 2);
        Assert.Equal(1, stats.transform.position.y);
        Assert.Equal((false, 1f), (gm.rev_500.activeSelf, Time.timeScale));

        stats.FuelCurrent = 0;
        Run(0.02f);
        float time = MissionManager.Instance.rateTime;
        // Reward type 2 after a fuel death revives the car: the lose window is gone, time runs,
        // fuel is back to 100 and 30 seconds are added.
        Watch(2);
        Assert.Equal((false, false, 1f, 100f), (gm.deth, gm.loseWindow.activeSelf, Time.timeScale, stats.FuelCurrent));
        Assert.Equal(time + 30, MissionManager.Instance.rateTime);
    }

    [Fact]
    public void NoAdInTimeGivesNothing()
    {
        Level();
        Run(0.02f);
        var shop = Object.FindObjectOfType<ShopManager>();
        var button = Object.FindObjectOfType<GBNHZbtnReward>();
        button.reward.rewardType = 1;
        int money = shop.money;
        HZIncentivizedAd.NoFill = true;
        button.Click();
        // With no ad to serve, the button keeps loading through 3.4 s, gives up by 3.6 s and pays
        // nothing.
        Run(3.4f);
        Assert.True(button.loading.activeSelf);
        Run(0.2f);
        Assert.False(button.loading.activeSelf);
        Assert.Null(GameObject.Find("Reward(Clone)"));
        Assert.Equal((money, 1f), (shop.money, Time.timeScale));
    }
}
