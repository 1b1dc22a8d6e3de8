/*
 * Builds robot-car enemies by hand and checks how they spawn, chase, turn into a gunner, shoot and
 * die. RobotCarPrefab wires a car model and a humanoid gunner with two guns under one root and
 * makes it a prefab. Spawner puts that prefab behind a TransformableAISpawner aimed at a player,
 * while Robot instantiates it directly. Tests advance time with EngineHost.Run or Frame and read
 * results through tags, components and the static SpawnCounter.Count, which the constructor zeroes
 * because it outlives each test.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>
/// Counts Awake calls; the bullet and robot-car prefabs both carry it, so Count tells how many
/// clones the spawner or a gun has made.
/// </summary>
public class SpawnCounter : MonoBehaviour
{
    public static int Count;
    void Awake() { Count++; }
}

public class EnemyTests : World
{
    GameObject player, prefab, bullet;
    TransformableAISpawner spawner;

    public EnemyTests() { SpawnCounter.Count = 0; }

    /// <summary>
    /// Kept in the bullet field so RobotCarPrefab can hand the same prefab to each weapon.
    /// </summary>
    GameObject Bullet()
    {
        bullet = EngineHost.MakePrefab(Make("Bullet"));
        bullet.tag = "Bullet";
        bullet.AddComponent<SpawnCounter>();
        return bullet;
    }

    GameObject RobotCarPrefab()
    {
        GameObject root = Make("RobotCar");
        root.tag = "Enemy";
        // ai.none in the death test is the mask for this same layer 9, which the body still has
        // after it drops.
        root.layer = 9;
        RobotAI ai = root.AddComponent<RobotAI>();
        ai.navAgent = root.AddComponent<NavMeshAgent>();
        ai.navAgent.speed = 7;
        ai.navAgent.stoppingDistance = 5;
        root.AddComponent<Rigidbody>().isKinematic = true;
        root.AddComponent<DamageManager>();
        root.AddComponent<SpawnCounter>();
        ai.TargetDistance = 10;
        GameObject effect = EngineHost.MakePrefab(Make("Fire"));
        effect.tag = "Effect";
        ai.CarDeadEffect = effect;
        ai.TransformableBot = Make("CarModel", root.transform);
        ai.TransformableBotAnim = ai.TransformableBot.AddComponent<Animator>();
        ai.TransformableBot.AddComponent<TransformableAI>().RoboParent = ai;
        // Made with false, unlike the car model; the first test expects it active only after
        // ChangeToRobot.
        ai.HumanoidAI = Make("Humanoid", root.transform, false);
        ai.HumanoidAIAnim = ai.HumanoidAI.AddComponent<Animator>();
        HumanoidAI gunner = ai.HumanoidAI.AddComponent<HumanoidAI>();
        gunner.RoboParent = ai;
        gunner.TargetOffset = new Vector3(0, 1, 0);
        gunner.WeaponLists = new GameObject[2];
        gunner.GunsLists = new GameObject[2];
        gunner.LeftIks = new Transform[2];
        Bullet();
        // Each gun gets its weapon as child 0 and its left-hand grip as child 1; the shooting test
        // relies on that order through GetChild(0) and GetChild(1).
        for (int i = 0; i < 2; i++)
        {
            gunner.GunsLists[i] = Make("Gun" + i, ai.HumanoidAI.transform);
            gunner.GunsLists[i].transform.localPosition = new Vector3(0.3f, 1.5f, 0.5f);
            gunner.WeaponLists[i] = Make("Weapon" + i, gunner.GunsLists[i].transform, false);
            gunner.WeaponLists[i].AddComponent<WeaponLauncher>().Projectile = bullet;
            gunner.LeftIks[i] = Make("Grip" + i, gunner.GunsLists[i].transform).transform;
        }
        return EngineHost.MakePrefab(root);
    }

    /// <summary>
    /// The player stays at the origin, so the "Near" point there is below MinDist 10 and is never
    /// used; only the second point, pointDistance along z, can fall in the 10 to 50 range.
    /// </summary>
    void Spawner(float pointDistance, bool single = true)
    {
        player = Make("Player");
        player.AddComponent<MyThirdPersonCharacter>();
        prefab = RobotCarPrefab();
        spawner = Make("Spawner").AddComponent<TransformableAISpawner>();
        spawner.Target = player;
        spawner.RobotAIPrefab = prefab;
        spawner.SpawnPoints = new[] { Make("Near").transform, Make("Point").transform };
        spawner.SpawnPoints[1].position = new Vector3(0, 0, pointDistance);
        spawner.MinDist = 10;
        spawner.MaxDist = 50;
        spawner.SpawnDelay = 1;
        spawner.SpawnSingle = single;
    }

    [Fact]
    public void SpawnedRobotCarReachesItsTargetTurnsRobotAndShootsAtIt()
    {
        // At 30 the point is in range, so one car spawns there after the one-second SpawnDelay;
        // 1.2 s leaves a margin.
        Spawner(30);
        EngineHost.Run(1.2f);
        RobotAI ai = GameObject.FindWithTag("Enemy").GetComponent<RobotAI>();
        Assert.True(Vector3.Distance(new Vector3(0, 0, 30), ai.transform.position) < 1.5f);
        Assert.Same(player.transform, ai.Target);
        Assert.False(ai.TransformableBotAnim.GetBool("to robot"));

        // The car drives toward the player at the origin until it is within TargetDistance 10,
        // where the "to robot" bool is set.
        EngineHost.Run(3.5f);
        Assert.True(Vector3.Distance(ai.transform.position, player.transform.position) < 10);
        Assert.True(ai.TransformableBotAnim.GetBool("to robot"));

        // Sent by hand, as the animation event would.
        ai.TransformableBot.SendMessage("ChangeToRobot");
        Assert.False(ai.TransformableBot.activeSelf);
        Assert.True(ai.HumanoidAI.activeSelf);
        HumanoidAI gunner = ai.HumanoidAI.GetComponent<HumanoidAI>();
        Assert.Same(player.transform, gunner.Target);
        Assert.Single(System.Array.FindAll(gunner.WeaponLists, w => w.activeSelf));

        // Putting layer 1 into "rifle idle" is what lets the gunner fire; two frames give it time
        // to aim and launch.
        ai.HumanoidAIAnim.Play("rifle idle", 1, 0.2f);
        EngineHost.Frame();
        EngineHost.Frame();
        Assert.True(gunner.shoot);
        Assert.NotNull(GameObject.FindWithTag("Bullet"));
        GameObject gun = System.Array.Find(gunner.GunsLists, g => g.transform.GetChild(0).gameObject.activeSelf);
        // The aim point is the player plus TargetOffset (0, 1, 0), and the active gun must face it
        // within about 2.5 degrees (dot > 0.999).
        Vector3 aim = (player.transform.position + gunner.TargetOffset - gun.transform.position).normalized;
        Assert.True(Vector3.Dot(gun.transform.forward, aim) > 0.999f);
        Assert.Equal(1f, ai.HumanoidAIAnim.GetIKPositionWeight(AvatarIKGoal.LeftHand));
        Assert.Equal(gun.transform.GetChild(1).position, ai.HumanoidAIAnim.GetIKPosition(AvatarIKGoal.LeftHand));

        // Moved off the car's line so the body must turn; dot > 0.99 allows about 8 degrees.
        player.transform.position = new Vector3(20, 0, 0);
        EngineHost.Run(2f);
        Vector3 toTarget = (player.transform.position - ai.transform.position).normalized;
        Assert.True(Vector3.Dot(ai.transform.forward, toTarget) > 0.99f);
    }

    [Fact]
    public void ChangePlayerRetargetsTheSpawnerItsRobotCarAndItsGunner()
    {
        Spawner(30);
        EngineHost.Run(1.2f);
        RobotAI ai = GameObject.FindWithTag("Enemy").GetComponent<RobotAI>();
        // Sets the state the animation would reach before calling ChangeToRobot, so the gunner is
        // active when ChangePlayer runs.
        ai.TransformState = RobotAI.TransformStates.robot;
        ai.ChangeToRobot();
        GameObject vehicle = Make("Vehicle");
        spawner.ChangePlayer(vehicle);
        Assert.Same(vehicle, spawner.Target);
        Assert.Same(vehicle.transform, ai.Target);
        Assert.Same(vehicle.transform, ai.HumanoidAI.GetComponent<HumanoidAI>().Target);
    }

    [Fact]
    public void SpawnerNeedsAPointInRangeAndInSingleModeWaitsForTheLastOneToGo()
    {
        // At 80 the only usable point is beyond MaxDist 50, so nothing spawns in three seconds.
        Spawner(80);
        EngineHost.Run(3f);
        Assert.Equal(0, SpawnCounter.Count);

        // At 30 the point is in range: one spawn follows within 1.5 s, and SpawnSingle keeps the
        // count at one while that car lives.
        spawner.SpawnPoints[1].position = new Vector3(0, 0, 30);
        EngineHost.Run(1.5f);
        Assert.Equal(1, SpawnCounter.Count);
        EngineHost.Run(3f);
        Assert.Equal(1, SpawnCounter.Count);

        // Once the car is gone the one-second delay runs again: nothing at 0.5 s, a second spawn
        // by 1.5 s.
        Object.Destroy(GameObject.FindWithTag("Enemy"));
        EngineHost.Run(0.5f);
        Assert.Equal(1, SpawnCounter.Count);
        EngineHost.Run(1f);
        Assert.Equal(2, SpawnCounter.Count);
    }

    /// <summary>A robot-car chasing the player, turned robot as its animation event does when asked.</summary>
    RobotAI Robot(bool asRobot = false)
    {
        player = Make("Player");
        player.AddComponent<MyThirdPersonCharacter>();
        player.transform.position = new Vector3(0, 0, 30);
        // Instantiated at the origin, 30 units from the player, and given its target by hand since
        // no spawner sets it.
        RobotAI ai = Object.Instantiate(RobotCarPrefab(), Vector3.zero, Quaternion.identity).GetComponent<RobotAI>();
        ai.Target = player.transform;
        EngineHost.Frame();
        if (asRobot)
        {
            ai.TransformState = RobotAI.TransformStates.robot;
            ai.ChangeToRobot();
        }
        return ai;
    }

    [Fact]
    public void RobotDeathDropsTheBodyAfterTenSecondsAndRemovesItThreeLater()
    {
        RobotAI ai = Robot(true);
        ai.HumanoidAIAnim.Play("rifle idle", 1, 0.5f);
        EngineHost.Frame();
        Assert.True(ai.HumanoidAI.GetComponent<HumanoidAI>().shoot);

        // Mask for layer 9, the layer the prefab root already has; the check below confirms the
        // layer is still 9 after the body drops.
        ai.none = 1 << 9;
        ai.ChangeToDead();
        Assert.False(ai.HumanoidAI.GetComponent<HumanoidAI>().shoot);
        Assert.True(ai.HumanoidAIAnim.GetBool("dead"));
        // At 9.9 s the body is still kinematic; by 10.1 s it is dynamic and its NavMeshAgent is
        // removed, and 3 s later the object is gone. Assert.True(ai) uses UnityEngine.Object's
        // bool conversion, which is false once destroyed.
        EngineHost.Run(9.9f);
        Assert.True(ai.GetComponent<Rigidbody>().isKinematic);
        EngineHost.Run(0.2f);
        Assert.Equal(9, ai.gameObject.layer);
        Assert.False(ai.GetComponent<Rigidbody>().isKinematic);
        Assert.Null(ai.GetComponent<NavMeshAgent>());
        Assert.True(ai);
        EngineHost.Run(3f);
        Assert.False(ai);
    }

    [Fact]
    public void CarDeathPlaysTheCarEffectAndRemovesTheObjectAfterTenSeconds()
    {
        RobotAI ai = Robot();
        ai.ChangeToDead();
        // The car effect spawns at the car's own position; there is no body drop here, and the
        // whole object goes at ten seconds.
        Assert.Equal(ai.transform.position, GameObject.FindWithTag("Effect").transform.position);
        EngineHost.Run(9.9f);
        Assert.True(ai);
        EngineHost.Run(0.2f);
        Assert.True(ai == null);
    }

    [Fact]
    public void GunnerStopsForAnInactiveDeadOrUnknownTarget()
    {
        RobotAI ai = Robot(true);
        HumanoidAI gunner = ai.HumanoidAI.GetComponent<HumanoidAI>();
        ai.HumanoidAIAnim.Play("rifle idle", 1, 0.5f);

        // A dead player stops fire and a target with a live DragonController restarts it. A dead
        // dragon, a target with neither component and an inactive player each stop it.
        player.GetComponent<MyThirdPersonCharacter>().dead = true;
        EngineHost.Frame();
        Assert.False(gunner.shoot);

        GameObject dragon = Make("Dragon");
        gunner.Target = dragon.transform;
        dragon.AddComponent<DragonController>();
        EngineHost.Frame();
        Assert.True(gunner.shoot);
        dragon.GetComponent<DragonController>().dead = true;
        EngineHost.Frame();
        Assert.False(gunner.shoot);

        gunner.Target = Make("Rock").transform;
        EngineHost.Frame();
        Assert.False(gunner.shoot);

        gunner.Target = player.transform;
        player.GetComponent<MyThirdPersonCharacter>().dead = false;
        EngineHost.Frame();
        Assert.True(gunner.shoot);
        player.SetActive(false);
        EngineHost.Frame();
        Assert.False(gunner.shoot);
    }

    [Fact]
    public void GunnerSwitchesFiresAndHidesItsWeapons()
    {
        RobotAI ai = Robot(true);
        HumanoidAI gunner = ai.HumanoidAI.GetComponent<HumanoidAI>();

        gunner.ActivateGun(0);
        Assert.True(gunner.WeaponLists[0].activeSelf);
        Assert.False(gunner.WeaponLists[1].activeSelf);
        gunner.ActivateGun(1);
        Assert.False(gunner.WeaponLists[0].activeSelf);
        Assert.True(gunner.WeaponLists[1].activeSelf);
        // Index 5 is out of range for the two weapons and leaves weapon 1 shown.
        gunner.ActivateGun(5);
        Assert.True(gunner.WeaponLists[1].activeSelf);

        // Reset so only the bullet from ChangeShootingArms is counted; it spawns at weapon 0's
        // position.
        SpawnCounter.Count = 0;
        gunner.ChangeShootingArms(0);
        Assert.Equal(1, SpawnCounter.Count);
        Assert.Equal(gunner.WeaponLists[0].transform.position, GameObject.FindWithTag("Bullet").transform.position);

        // Hiding the gunner hides both weapons too.
        ai.HumanoidAI.SetActive(false);
        Assert.False(gunner.WeaponLists[0].activeSelf || gunner.WeaponLists[1].activeSelf);
    }

    [Fact]
    public void FireBreatherFiresEveryFrame()
    {
        FireBreatherController breather = Make("Breather").AddComponent<FireBreatherController>();
        breather.gun = Make("Nozzle").AddComponent<WeaponLauncher>();
        breather.gun.Projectile = Bullet();
        // With 3/60 s of run time and three expected bullets, a 1/60 s step means one launch per
        // frame.
        EngineHost.Run(3f / 60f);
        Assert.Equal(3, SpawnCounter.Count);
    }
}
