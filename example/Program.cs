// The start: does the engine's part (builds the level scene and the menu's ad objects as a loaded
// scene holds them, runs the frame loop) and plays a user's taps; prints the game's log.
using System;
using GoogleMobileAds.Api;
using NotForObfus;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        g.SetActive(active);
        return g;
    }

    static void Main()
    {
        EngineHost.Reset();
        Application.logMessageReceived += (message, stack, type) => Console.WriteLine(message);

        // The level scene: a GoTo objective (two civilians and a checkpoint), then a Kill objective.
        GlobalVariablesManager.CurrentBuilding = 0;
        Image fade = Make("Fade", null, false).AddComponent<Image>();
        fade.color = new Color(0, 0, 0, 0);
        GameObject civilian1 = Make("Civilian1", null, false), civilian2 = Make("Civilian2", null, false);
        civilian1.AddComponent<Animator>();
        civilian2.AddComponent<Animator>();
        GameObject checkpoint = Make("CheckPoint", null, false);
        checkpoint.transform.position = new Vector3(0, 0, 20);
        checkpoint.AddComponent<BoxCollider>();
        checkpoint.AddComponent<CheckPoint>();
        GameObject enemy1 = Make("Enemy1", null, false), enemy2 = Make("Enemy2", null, false);
        enemy1.AddComponent<FightingPedEnemy>().dead = true;
        enemy2.AddComponent<FightingPedEnemy>().dead = true;
        ObjectiveHandler objectives = Make("ObjectiveHandler").AddComponent<ObjectiveHandler>();
        objectives.toFade = fade;
        objectives.AllObjectives = new[] { new Level { All = new[] {
            new Objective { type = ObjectiveTypes.GoTo, AsociatedObjects = new[] {
                new AssociatedObject { AObject = civilian1 }, new AssociatedObject { AObject = civilian2 },
                new AssociatedObject { AObject = checkpoint, DisableOnNext = true } } },
            new Objective { type = ObjectiveTypes.Kill, AsociatedObjects = new[] {
                new AssociatedObject { AObject = enemy1 }, new AssociatedObject { AObject = enemy2 } } } } } };
        GameManager gameManager = Make("GameManager").AddComponent<GameManager>();
        gameManager.LevelCompletePanel = Make("LevelCompletePanel", null, false);

        // The player robot, its controls, the camera, the transforming model, the car and the spawners.
        GameObject robot = Make("Robot");
        robot.tag = "Player";
        robot.AddComponent<Rigidbody>();
        Collider robotCollider = robot.AddComponent<BoxCollider>();
        Animator robotAnim = robot.AddComponent<Animator>();
        MyThirdPersonCharacter character = robot.AddComponent<MyThirdPersonCharacter>();
        MyThirdPersonUserControl input = robot.AddComponent<MyThirdPersonUserControl>();
        Transform robotHead = Make("Head", robot.transform).transform;
        GameObject controls = Make("RobotControls");
        UIControlsHandler ui = controls.AddComponent<UIControlsHandler>();
        ui.Anim = robotAnim; ui.Character = character; ui.CharacterInput = input;
        ui.sprintBtn = Make("Sprint", controls.transform); ui.JumpBtn = Make("Jump", controls.transform);
        ui.MoveJoystick = Make("Move", controls.transform); ui.AimJoystick = Make("Aim", controls.transform);
        ui.CarPickBtn = Make("CarPick", controls.transform, false); ui.CarThrowBtn = Make("CarThrow", controls.transform, false);
        ui.CarpickjumpBtn = Make("CarPickJump", controls.transform, false);
        FreeLookCam cam = Make("Camera").AddComponent<FreeLookCam>();
        GameObject generic = Make("TransformingModel", null, false);
        GameObject car = Make("Car", null, false);
        TransformableAISpawner robotSpawner = Make("RobotSpawner").AddComponent<TransformableAISpawner>();
        robotSpawner.Target = robot;
        robotSpawner.RobotAIPrefab = EngineHost.MakePrefab(Make("RobotCar"));
        robotSpawner.SpawnPoints = new[] { Make("SpawnPoint").transform };
        robotSpawner.SpawnPoints[0].position = new Vector3(0, 0, 200);
        robotSpawner.MinDist = 50; robotSpawner.MaxDist = 300; robotSpawner.SpawnDelay = 600;
        Transformation transformation = robot.AddComponent<Transformation>();
        transformation.CameraPivot = Make("CameraPivot").transform;
        transformation.RoboCam = cam; transformation.Robot = robot; transformation.RobotHead = robotHead;
        transformation.GenericObj = generic; transformation.GenericAnim = generic.AddComponent<Animator>();
        transformation.GenericHead = Make("Head", generic.transform).transform;
        transformation.Controls = controls;
        transformation.TransformedList = new[] { new Transformed { TransformedObj = car, Controls = Make("CarControls", null, false), Pivot = car.transform } };
        transformation.AISpawnerRobot = robotSpawner;
        transformation.AiSpawnerPolice = Make("PoliceSpawner").AddComponent<PoliceAISpawner>();

        // The menu scene's ad objects; the ad server's order for interstitials: Facebook, then AdMob.
        PelderixAdSdk.Configadmob.isadSmartEnable = true;
        MobileAds.FillRequests = true;
        USER_DATA.Ads_Server.Ads_Data.Ads_type.Add(new AdsItem { name = "fb", category = 1, priority = 0 });
        USER_DATA.Ads_Server.Ads_Data.Ads_type.Add(new AdsItem { name = "admob", category = 1, priority = 1 });
        GameObject ads = Make("AdsManager");
        Elnovexlocal local = ads.AddComponent<Elnovexlocal>();
        local.NativePopup = Make("NativePopup", null, false);
        local.panelhomead = Make("PanelHomeAd", null, false);
        ads.AddComponent<AdsMainManagerController>();
        ads.AddComponent<AdsManagerMainMenu>();
        ads.AddComponent<AdsMopubEventController>();
        ads.AddComponent<AdsFBInterstitialController>();
        ads.AddComponent<AdsFB_RewardVideoController>();
        ads.AddComponent<AdsFB_BannerController>();
        ads.AddComponent<AdsUnityAdsController>();
        ads.AddComponent<AdsChartboostController>();
        ads.AddComponent<AdsStartappAdController>();
        ads.AddComponent<NativeAdTest>();
        ads.AddComponent<PopupView>();
        ads.AddComponent<MyGifHandler>();
        ads.AddComponent<FuLLInster_ImageSaver>();
        ads.AddComponent<InApp_Manager>();

        EngineHost.Frame();
        objectives.LevelBegun();
        Console.WriteLine("[host] level begun: objective 0 (" + objectives.AllObjectives[0].All[0].type + "), checkpoint shown: " + checkpoint.activeSelf);

        // The user walks the robot into the checkpoint.
        robot.transform.position = checkpoint.transform.position;
        checkpoint.SendMessage("OnTriggerEnter", robotCollider);
        EngineHost.Run(3f);
        Console.WriteLine("[host] objective advanced to " + objectives.Progress + " (" + objectives.AllObjectives[0].All[objectives.Progress].type
            + "), enemies " + objectives.Enemies + ", awake: " + !enemy1.GetComponent<FightingPedEnemy>().dead + ", fade shown: " + fade.gameObject.activeSelf);

        // The two enemies die, as their own code reports it.
        objectives.Enemydead();
        objectives.Enemydead();
        Console.WriteLine("[host] level complete panel shown: " + gameManager.LevelCompletePanel.activeSelf);

        // The level's end asks the ad manager for an interstitial.
        AdsMainManagerController.instance.Event_AD_show("LevelComplete");
        EngineHost.Frame();
    }
}
