// The start: does the engine's part (builds the level scene and the menu's ad objects as a loaded
// scene holds them, runs the frame loop) and plays a user's taps; prints the game's log.
using System;
using GoogleMobileAds.Api;
using NotForObfus;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static GameObject Make(string name, bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(active);
        return g;
    }

    static void Main()
    {
        EngineHost.Reset();
        Application.logMessageReceived += (message, stack, type) => Console.WriteLine(message);

        // The level scene: a GoTo objective (two civilians and a checkpoint), then a Kill objective.
        GlobalVariablesManager.CurrentBuilding = 0;
        Image fade = Make("Fade", false).AddComponent<Image>();
        fade.color = new Color(0, 0, 0, 0);
        GameObject civilian1 = Make("Civilian1", false), civilian2 = Make("Civilian2", false);
        civilian1.AddComponent<Animator>();
        civilian2.AddComponent<Animator>();
        GameObject checkpoint = Make("CheckPoint", false);
        checkpoint.transform.position = new Vector3(0, 0, 20);
        checkpoint.AddComponent<BoxCollider>();
        checkpoint.AddComponent<CheckPoint>();
        GameObject enemy1 = Make("Enemy1", false), enemy2 = Make("Enemy2", false);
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
        gameManager.LevelCompletePanel = Make("LevelCompletePanel", false);

        // The player robot, which the checkpoint knows by its tag.
        GameObject robot = Make("Robot");
        robot.tag = "Player";
        Collider robotCollider = robot.AddComponent<BoxCollider>();

        // The menu scene's ad objects; the ad server's order for interstitials: Facebook, then AdMob.
        PelderixAdSdk.Configadmob.isadSmartEnable = true;
        MobileAds.FillRequests = true;
        USER_DATA.Ads_Server.Ads_Data.Ads_type.Add(new AdsItem { name = "fb", category = 1, priority = 0 });
        USER_DATA.Ads_Server.Ads_Data.Ads_type.Add(new AdsItem { name = "admob", category = 1, priority = 1 });
        GameObject ads = Make("AdsManager");
        Elnovexlocal local = ads.AddComponent<Elnovexlocal>();
        local.NativePopup = Make("NativePopup", false);
        local.panelhomead = Make("PanelHomeAd", false);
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
