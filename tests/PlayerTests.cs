/*
 * Checks the player robot's parts in hand-built scenes: Transformation swapping the robot for a
 * vehicle through a generic animated body and back, the hand that grabs and throws cars, and the
 * kick. It also covers the on-screen controls that follow animation clips, a touch button and the
 * crosshair. Each Build method adds the components a group of tests needs and runs one frame so
 * they start before the test acts. Animator.Play at a layer and normalized time puts a clip at the
 * point the scripts watch for, and a following Frame lets them react.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : World
{
    GameObject robot, controls, car, carControls, generic;
    Transformation transformation;
    TransformableAISpawner robotSpawner;
    PoliceAISpawner policeSpawner;
    FreeLookCam cam;

    /// <summary>
    /// A nonzero armed value takes the delayed path checked in the armed test.
    /// </summary>
    void BuildTransformation(int armed)
    {
        robot = Make("Robot");
        robot.transform.position = new Vector3(3, 0, 4);
        robot.AddComponent<MyThirdPersonUserControl>().armed = armed;
        controls = Make("Controls");
        // The vehicle, its controls and the generic body are made with false; the transformation
        // shows them in turn.
        car = Make("Car", null, false);
        carControls = Make("CarControls", null, false);
        generic = Make("Generic", null, false);
        cam = Make("Camera").AddComponent<FreeLookCam>();
        robotSpawner = Make("RobotSpawner").AddComponent<TransformableAISpawner>();
        robotSpawner.Target = robot;
        // With no spawn points this spawner has nowhere to spawn; only its Target is checked.
        robotSpawner.SpawnPoints = new Transform[0];
        policeSpawner = Make("PoliceSpawner").AddComponent<PoliceAISpawner>();
        transformation = Make("Transformation").AddComponent<Transformation>();
        transformation.CameraPivot = Make("Pivot").transform;
        transformation.RoboCam = cam;
        transformation.Robot = robot;
        transformation.RobotHead = Make("RobotHead", robot.transform).transform;
        transformation.GenericObj = generic;
        transformation.GenericAnim = generic.AddComponent<Animator>();
        transformation.GenericHead = Make("GenericHead", generic.transform).transform;
        transformation.GenericHead.localPosition = new Vector3(0, 2, 0);
        transformation.Controls = controls;
        transformation.TransformedList = new[] { new Transformed { TransformedObj = car, Controls = carControls, Pivot = car.transform } };
        transformation.AISpawnerRobot = robotSpawner;
        transformation.AiSpawnerPolice = policeSpawner;
        EngineHost.Frame();
    }

    [Fact]
    public void RobotTransformsIntoTheVehicleAndBack()
    {
        BuildTransformation(0);
        // Index 0 picks the only Transformed entry. The generic body takes the robot's place and
        // position, and the camera moves to GenericHead one frame later.
        transformation.TransformRobot(0);
        Assert.False(robot.activeSelf || controls.activeSelf);
        Assert.True(generic.activeSelf);
        Assert.Equal(robot.transform.position, generic.transform.position);
        Assert.Equal(0, transformation.GenericAnim.GetInteger("transform"));
        EngineHost.Frame();
        Assert.Equal(transformation.GenericHead.position, cam.transform.position);

        // Ending the "transform" clip shows the car one unit above the robot's spot, at (3, 1, 4),
        // and points both spawners at it; the camera follows the car's Pivot.
        transformation.GenericAnim.Play("transform", 0, 1f);
        EngineHost.Frame();
        Assert.False(generic.activeSelf);
        Assert.True(car.activeSelf && carControls.activeSelf);
        Assert.Equal(new Vector3(3, 1, 4), car.transform.position);
        Assert.Same(car, robotSpawner.Target);
        Assert.Same(car, policeSpawner.Target);
        EngineHost.Frame();
        Assert.Equal(car.transform.position, cam.transform.position);

        car.transform.position = new Vector3(10, 1, 10);
        // Going back sets the "transform" int to 1; one frame later the robot returns at the car's
        // last position and becomes both spawners' target again.
        transformation.TransFormBack();
        Assert.False(car.activeSelf || carControls.activeSelf);
        Assert.Equal(1, transformation.GenericAnim.GetInteger("transform"));
        EngineHost.Frame();
        Assert.True(robot.activeSelf && controls.activeSelf);
        Assert.Equal(new Vector3(10, 1, 10), robot.transform.position);
        Assert.Same(robot, robotSpawner.Target);
        Assert.Same(robot, policeSpawner.Target);
        EngineHost.Frame();
        Assert.Equal(transformation.RobotHead.position, cam.transform.position);
    }

    [Fact]
    public void AnArmedRobotUnarmsAndWaitsHalfASecondBeforeTransforming()
    {
        // With armed 2 the robot is disarmed at once but swaps only after about half a second:
        // still shown at 0.4 s, replaced by 0.6 s.
        BuildTransformation(2);
        transformation.TransformRobot(0);
        Assert.Equal(0, robot.GetComponent<MyThirdPersonUserControl>().armed);
        EngineHost.Run(0.4f);
        Assert.True(robot.activeSelf);
        EngineHost.Run(0.2f);
        Assert.False(robot.activeSelf);
        Assert.True(generic.activeSelf);
    }

    GameObject hand;
    Animator robotAnim;

    /// <summary>
    /// The car has mass 1500 and sits at z = 3, in front of the hand; withWreck adds a TSSimpleCar
    /// whose wreck prefab the hand takes instead of the car.
    /// </summary>
    Collider Car(string tag, bool withWreck)
    {
        GameObject c = Make(tag);
        c.tag = tag;
        c.transform.position = new Vector3(0, 0, 3);
        c.AddComponent<Rigidbody>().mass = 1500;
        if (withWreck)
        {
            GameObject wreck = EngineHost.MakePrefab(Make("Wreck"));
            wreck.AddComponent<Rigidbody>();
            c.AddComponent<TSSimpleCar>().DeadIts = wreck;
        }
        return c.AddComponent<BoxCollider>();
    }

    /// <summary>
    /// The hand sits at (0, 2, 1) on the robot, with Ref one unit above it. Ref is child 0, so a
    /// held object becomes child 1.
    /// </summary>
    void BuildHand()
    {
        robot = Make("Robot");
        robotAnim = robot.AddComponent<Animator>();
        robot.AddComponent<Rigidbody>();
        robot.AddComponent<MyThirdPersonUserControl>();
        hand = Make("Hand", robot.transform);
        hand.transform.localPosition = new Vector3(0, 2, 1);
        hand.AddComponent<BoxCollider>();
        HandPickUp pick = hand.AddComponent<HandPickUp>();
        pick.ParentAnim = robotAnim;
        pick.Ref = Make("Ref", hand.transform).transform;
        pick.Ref.localPosition = new Vector3(0, 1, 0);
        EngineHost.Frame();
    }

    [Fact]
    public void HandGrabsATrafficCarsWreckAndThrowsItForward()
    {
        BuildHand();
        Collider trafficCar = Car("TrafficCar", true);
        // On touch the car is hidden and a clone of its wreck is held at Ref's local position with
        // gravity off. The hand collider shuts so nothing else is grabbed.
        hand.GetComponent<BoxCollider>().Touch(trafficCar);

        Assert.False(trafficCar.gameObject.activeSelf);
        Assert.False(hand.GetComponent<BoxCollider>().enabled);
        Transform held = hand.transform.GetChild(1);
        Assert.Equal("Wreck(Clone)", held.name);
        Assert.Equal(new Vector3(0, 1, 0), held.localPosition);
        Assert.False(held.GetComponent<Rigidbody>().useGravity);

        // At 0.3 of "car throw" on layer 2 the wreck is released with gravity on and thrown at 64
        // along z.
        robotAnim.Play("car throw", 2, 0.3f);
        EngineHost.Frame();
        Rigidbody body = held.GetComponent<Rigidbody>();
        Assert.Null(held.parent);
        Assert.True(body.useGravity && !body.isKinematic);
        Assert.Equal(64f, body.velocity.z, 2);
    }

    [Fact]
    public void CarryJumpLiftsTheRobotOnceAndOnlyOneCarIsHeld()
    {
        BuildHand();
        Collider policeCar = Car("PoliceCar", false), second = Car("TrafficCar", false);
        hand.GetComponent<BoxCollider>().Touch(policeCar);
        // The second touch leaves the other car alone because one is already held.
        hand.GetComponent<BoxCollider>().Touch(second);
        Assert.Same(hand.transform, policeCar.transform.parent);
        Assert.True(policeCar.attachedRigidbody.isKinematic);
        Assert.Null(second.transform.parent);

        // At 0.32 of "Carpickjump" the robot is lifted at 12 upward; zeroing the velocity and
        // running another frame shows the lift is applied once. At 0.7 the held car is released
        // and made dynamic.
        robotAnim.Play("Carpickjump", 2, 0.32f);
        EngineHost.Frame();
        Rigidbody robotBody = robot.GetComponent<Rigidbody>();
        Assert.Equal(12f, robotBody.velocity.y);
        robotBody.velocity = Vector3.zero;
        EngineHost.Frame();
        Assert.Equal(0f, robotBody.velocity.y);

        robotAnim.Play("Carpickjump", 2, 0.7f);
        EngineHost.Frame();
        Assert.Null(policeCar.transform.parent);
        Assert.False(policeCar.attachedRigidbody.isKinematic);
    }

    [Fact]
    public void KickShovesDamagesAndShutsItself()
    {
        BuildHand();
        GameObject leg = Make("Leg", robot.transform);
        BoxCollider kick = leg.AddComponent<BoxCollider>();
        leg.AddComponent<AudioSource>();
        leg.AddComponent<KickImact>();
        Collider trafficCar = Car("TrafficCar", false);
        trafficCar.gameObject.AddComponent<DamageManager>();
        EngineHost.Frame();

        // The kick sends the 1500-mass traffic car to 2000 along z, drops its HP to 50, plays the
        // leg's sound and shuts the kick collider.
        kick.Touch(trafficCar);
        Assert.Equal(2000f, trafficCar.attachedRigidbody.velocity.z, 1);
        Assert.Equal(50, trafficCar.GetComponent<DamageManager>().HP);
        Assert.True(leg.GetComponent<AudioSource>().isPlaying);
        Assert.False(kick.enabled);

        kick.enabled = true;
        // Re-enabled, the collider is shut again by a frame at the middle of the kick clip.
        robotAnim.Play("KB_p_MidKickFront_R", 0, 0.5f);
        EngineHost.Frame();
        Assert.False(kick.enabled);
    }

    [Fact]
    public void KickWakesAKinematicPoliceCarBeforePushingIt()
    {
        BuildHand();
        BoxCollider kick = Make("Leg", robot.transform).AddComponent<BoxCollider>();
        kick.gameObject.AddComponent<KickImact>();
        Collider policeCar = Car("PoliceCar", false);
        policeCar.attachedRigidbody.isKinematic = true;
        policeCar.attachedRigidbody.useGravity = false;
        EngineHost.Frame();

        // A kinematic, gravity-free police car is made dynamic with gravity before the push,
        // ending at 80 along z.
        kick.Touch(policeCar);
        Assert.False(policeCar.attachedRigidbody.isKinematic);
        Assert.True(policeCar.attachedRigidbody.useGravity);
        Assert.Equal(80f, policeCar.attachedRigidbody.velocity.z, 1);
    }

    UIControlsHandler ui;

    void BuildControls()
    {
        robot = Make("Robot");
        ui = robot.AddComponent<UIControlsHandler>();
        ui.Anim = robotAnim = robot.AddComponent<Animator>();
        ui.CharacterInput = robot.AddComponent<MyThirdPersonUserControl>();
        ui.sprintBtn = Make("Sprint"); ui.JumpBtn = Make("Jump"); ui.MoveJoystick = Make("Move"); ui.AimJoystick = Make("Aim");
        ui.CarPickBtn = Make("Pick", null, false); ui.CarThrowBtn = Make("Throw", null, false); ui.CarpickjumpBtn = Make("PickJump", null, false);
        // Cars are looked for only on layer 8; the car in the probe test sits on that layer.
        ui.CarLayer = 1 << 8;
        ui.offsetForPickup = new Vector3(0, 1, 2);
        ui.EnableCarCheck = true;
        EngineHost.Frame();
    }

    [Fact]
    public void ControlsFollowTheRobotsClips()
    {
        BuildControls();
        Assert.True(ui.sprintBtn.activeSelf && ui.MoveJoystick.activeSelf);
        // A nonzero armed value hides sprint. The "CarPickUp" clip hides movement, jump and
        // sprint. Near the end of "car pick" on layer 2, movement and the throw button return and
        // car checks stop; near the end of "car throw", the throw button hides and checks resume.
        ui.CharacterInput.armed = 1;
        EngineHost.Frame();
        Assert.False(ui.sprintBtn.activeSelf);

        robotAnim.Play("CarPickUp", 0, 0.1f);
        EngineHost.Frame();
        Assert.False(ui.MoveJoystick.activeSelf || ui.JumpBtn.activeSelf || ui.sprintBtn.activeSelf);

        robotAnim.Play("Idle", 0, 0f);
        robotAnim.Play("car pick", 2, 0.95f);
        EngineHost.Frame();
        Assert.True(ui.MoveJoystick.activeSelf && ui.CarThrowBtn.activeSelf);
        Assert.False(ui.EnableCarCheck);

        robotAnim.Play("car throw", 2, 0.95f);
        EngineHost.Frame();
        Assert.False(ui.CarThrowBtn.activeSelf);
        Assert.True(ui.EnableCarCheck);
    }

    [Fact]
    public void ACarBelowTheProbeShowsThePickButtonsOnlyWhenUnarmed()
    {
        BuildControls();
        GameObject car = Make("Car");
        car.layer = 8;
        // With a 2 by 1 by 4 box, the car is found at y −3 but not at y −9.
        car.transform.position = new Vector3(0, -3, 2);
        car.AddComponent<BoxCollider>().size = new Vector3(2, 1, 4);

        // The pick buttons appear only while unarmed, even with a car found.
        ui.CharacterInput.armed = 1;
        EngineHost.Frame();
        Assert.False(ui.CarPickBtn.activeSelf);
        ui.CharacterInput.armed = 0;
        EngineHost.Frame();
        Assert.True(ui.CarPickBtn.activeSelf && ui.CarpickjumpBtn.activeSelf);

        car.transform.position = new Vector3(0, -9, 2);
        EngineHost.Frame();
        Assert.False(ui.CarPickBtn.activeSelf || ui.CarpickjumpBtn.activeSelf);
    }

    [Fact]
    public void TouchButtonReportsPressAndTheEdgesOneFrameLater()
    {
        GameObject go = Make("Button");
        MyButton button = go.AddComponent<MyButton>();
        EngineHost.Frame();

        // GetButton is true at once, while GetButtonDown turns true only a frame later and for
        // that one frame; GetButtonUp likewise comes a frame after release.
        EngineHost.PointerDown(go);
        Assert.True(button.GetButton());
        Assert.False(button.GetButtonDown());
        EngineHost.Frame();
        Assert.True(button.GetButtonDown());
        EngineHost.Frame();
        Assert.False(button.GetButtonDown());

        EngineHost.PointerUp(go);
        Assert.False(button.GetButton());
        EngineHost.Frame();
        Assert.True(button.GetButtonUp());
    }

    [Fact]
    public void CrosshairCopiesItsClampedPositionToTheOrigin()
    {
        CrosshairMovment crosshair = Make("Crosshair").AddComponent<CrosshairMovment>();
        crosshair.OriginTransform = Make("Origin").transform;
        // Both x and y are pulled in from these values when copied to the origin, while z 5 is
        // kept unchanged.
        crosshair.transform.localPosition = new Vector3(1200, -100, 5);
        EngineHost.Frame();
        Assert.Equal(new Vector3(993, -82.9938f, 5), crosshair.OriginTransform.localPosition);
    }
}
