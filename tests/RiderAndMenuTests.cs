/*
 * Tests drive the rider animators, touch and key input, UI helpers and the main menu by building
 * small scenes and stepping the engine in 0.02 s frames. Each builder calls Engine.Clear first, so
 * no objects carry over from earlier tests. Assertions read Animator parameters, transforms or
 * object state after a whole number of frames.
 */
using UnityEngine;
using Xunit;

public class RiderAndMenuTests : SceneTest
{
    /// <summary>
    /// The wheel gets its own object outside the bike, so the wheel assertions read only what
    /// RotateWheels does each frame from the controller's gear and speed.
    /// </summary>
    static (RMCRealisticMotorcycleController, Animator, Transform) Bike()
    {
        Engine.Clear();
        var bike = new GameObject("Bike");
        var motorcycle = bike.AddComponent<RMCRealisticMotorcycleController>();
        var biker = new GameObject("Biker").AddComponent<Animator>();
        bike.AddComponent<AnimController>().biker = biker;
        return (motorcycle, biker, new GameObject("Wheel").AddComponent<RotateWheels>().transform);
    }

    static (ButtonEventCatcher, Animator) Atv()
    {
        Engine.Clear();
        var rider = new GameObject("ATV Rider");
        var anim = rider.AddComponent<Animator>();
        rider.AddComponent<AnimControllerATV>();
        return (new GameObject("Touch Buttons").AddComponent<ButtonEventCatcher>(), anim);
    }

    /// <summary>
    /// The order left, right, forward, backward matches the index used by Only and by the call and
    /// key arrays below.
    /// </summary>
    static bool[] Pose(Animator a) { return new[] { a.GetBool("toLeft"), a.GetBool("toRight"), a.GetBool("toForward"), a.GetBool("toBackward") }; }

    [Fact]
    public void WheelTurnsWithSpeed()
    {
        var (motorcycle, _, wheel) = Bike();
        motorcycle.currentGear = 1;
        motorcycle.Speed = 10;
        Run(0.02f);
        // One 0.02 s frame at speed 10 in gear 1 is expected to turn the wheel 5 degrees about x.
        Assert.Equal(5, wheel.eulerAngles.x, 2);
    }

    [Fact]
    public void WheelStandsStillAtLowSpeedAndTurnsBackInGearZero()
    {
        var (motorcycle, _, wheel) = Bike();
        motorcycle.currentGear = 1;
        motorcycle.Speed = 0.05f;
        Run(0.02f);
        Assert.Equal(0, wheel.eulerAngles.x, 2);
        motorcycle.currentGear = 0;
        motorcycle.Speed = 10;
        Run(0.02f);
        // Gear 0 turns the wheel the other way: −5 degrees wraps to 355.
        Assert.Equal(355, wheel.eulerAngles.x, 2);
    }

    [Fact]
    public void BikerFollowsTheMotorcycle()
    {
        var (motorcycle, biker, _) = Bike();
        motorcycle.Speed = 0.3f;
        motorcycle.brakingNow = true;
        motorcycle.steerInput = -0.5f;
        Run(0.02f);
        Assert.Equal(0.3f, biker.GetFloat("Speed"));
        // Speed 0.3 with braking gives Break but not Stand, and steerInput −0.5 sets only
        // NeedLeft.
        Assert.Equal(new[] { true, false, true, false }, new[] { biker.GetBool("Break"), biker.GetBool("Stand"), biker.GetBool("NeedLeft"), biker.GetBool("NeedRight") });
        motorcycle.Speed = 0.01f;
        motorcycle.brakingNow = false;
        motorcycle.steerInput = 0.5f;
        Run(0.02f);
        // At speed 0.01 Stand is set, and the positive steer moves the flag from NeedLeft to
        // NeedRight.
        Assert.Equal(new[] { false, true, false, true }, new[] { biker.GetBool("Break"), biker.GetBool("Stand"), biker.GetBool("NeedLeft"), biker.GetBool("NeedRight") });
        motorcycle.steerInput = 0;
        Run(0.02f);
        Assert.False(biker.GetBool("NeedRight"));
    }

    [Fact]
    public void TouchButtonsMoveTheAtvRider()
    {
        var (buttons, anim) = Atv();
        var calls = new (System.Action, System.Action)[] { (buttons.goL, buttons._goL), (buttons.goR, buttons._goR), (buttons.goF, buttons._goF), (buttons.goB, buttons._goB) };
        for (int i = 0; i < 4; i++)
        {
            calls[i].Item1();
            Run(0.02f);
            Assert.Equal(Only(i), Pose(anim));
            calls[i].Item2();
            Run(0.02f);
            // Each release must clear its own flag before the next direction is tried, so a stuck
            // flag fails here rather than later.
            Assert.DoesNotContain(true, Pose(anim));
        }
    }

    [Fact]
    public void KeysOverrideTheTouchFlagsOnTheirFrame()
    {
        var (buttons, anim) = Atv();
        var keys = new[] { KeyCode.A, KeyCode.D, KeyCode.W, KeyCode.S };
        for (int i = 0; i < 4; i++)
        {
            Engine.Press(keys[i]);
            Run(0.02f);
            // A, D, W and S map in order to left, right, forward and backward.
            Assert.Equal(Only(i), Pose(anim));
            Engine.Release(keys[i]);
            Run(0.02f);
            Assert.DoesNotContain(true, Pose(anim));
        }
        buttons.goL();
        buttons.goR();
        buttons.goF();
        buttons.goB();
        foreach (var key in keys) Engine.Release(key);
        Run(0.02f);
        // With all four touch flags set but every key released, the pose stays clear, so key state
        // decides the frame.
        Assert.DoesNotContain(true, Pose(anim));
    }

    [Fact]
    public void TouchDirectionsAndTheCanvasAfterASceneChange()
    {
        Engine.Clear();
        var canvas = new GameObject("Canvas").AddComponent<Canvascontol>();
        Assert.Same(canvas, Canvascontol.Instance);
        var setters = new System.Action<bool>[] { canvas.setLeft, canvas.setRight, canvas.setUp, canvas.setDown };
        for (int i = 0; i < 4; i++)
        {
            setters[i](true);
            Assert.Equal(Only(i), new[] { canvas.left, canvas.right, canvas.up, canvas.down });
            setters[i](false);
            // Only(-1) matches no index, giving four false flags.
            Assert.Equal(Only(-1), new[] { canvas.left, canvas.right, canvas.up, canvas.down });
        }
        Engine.Clear();
        var next = new GameObject("Canvas").AddComponent<Canvascontol>();
        // After a clear, Instance must point to the new canvas, not the destroyed one.
        Assert.Same(next, Canvascontol.Instance);
    }

    [Fact]
    public void LookAtHelpersFaceTheirTargets()
    {
        Engine.Clear();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        var target = new GameObject("Target").transform;
        target.position = new Vector3(10, 0, 0);
        var looker = new GameObject("Looker").AddComponent<iLook>();
        looker.target = target;
        var sign = new GameObject("Sign").AddComponent<lookAtMe>().transform;
        Run(0.02f);
        // The looker is at the origin with the target on +x, so it should face a yaw of 90.
        Assert.Equal(90, looker.transform.eulerAngles.y, 2);
        // The sign is at the origin and the camera is at z −10, so the direction toward the camera
        // gives a yaw of 180.
        Assert.Equal(180, sign.eulerAngles.y, 2);
    }

    [Fact]
    public void TimedMessageHidesItself()
    {
        Engine.Clear();
        var message = new GameObject("Message").AddComponent<missTextInv>();
        message.time = 1;
        Run(0.5f);
        Assert.True(message.gameObject.activeSelf);
        // The second run adds 26 frames to the first 25, so 1.02 s have passed in total, just
        // beyond the 1 s time.
        Run(0.52f);
        Assert.False(message.gameObject.activeSelf);
    }

    [Fact]
    public void MenuRunsTimeAndStartsLevelOne()
    {
        // Time scale is zeroed first, so the assertion after the frame shows that the menu sets it
        // back to 1.
        Time.timeScale = 0;
        Level(0);
        Run(0.02f);
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameObject.Find("loc(Clone)").activeSelf);
        Object.FindObjectOfType<MainMenu>().StartGame();
        Assert.NotNull(GameObject.Find("HeadController"));
        Assert.Null(GameObject.Find("Menu"));
    }
}
