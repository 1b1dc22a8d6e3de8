/*
 * Checks MyExplosion after its half-second delay: what lies on layer 10 within radius 10 is
 * damaged, broken, pushed or scared off, and the explosion then removes itself. Explosion builds
 * the blast and Thing places small box-collider targets, on layer 10 unless told otherwise. Tests
 * run time and read HP, velocities, tags and the static WantedCaller.WantedLevel. A last test
 * clicks the demo menu's buttons.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class ExplosionTests : World
{
    MyExplosion Explosion(MyExplosion.forceDirections direction)
    {
        MyExplosion e = Make("Explosion").AddComponent<MyExplosion>();
        e.ExplosionDelay = 0.5f;
        e.Radius = 10;
        // Only layer 10 is detected, the default layer of Thing.
        e.DetectLayer = 1 << 10;
        e.pushForce = 1000;
        e.forceDirection = direction;
        return e;
    }

    static GameObject Thing(string name, Vector3 position, int layer = 10)
    {
        GameObject g = Make(name);
        g.layer = layer;
        g.transform.position = position;
        g.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        return g;
    }

    [Fact]
    public void ExplosionHurtsBreaksAndPushesWhatIsInRangeThenGoes()
    {
        MyExplosion explosion = Explosion(MyExplosion.forceDirections.Forward);
        GameObject car = Thing("Car", new Vector3(0, 0, 4));
        car.AddComponent<Rigidbody>();
        car.AddComponent<DamageManager>();
        car.AddComponent<WantedCaller>();
        GameObject crate = Thing("Crate", new Vector3(6, 0, 0));
        GameObject broken = EngineHost.MakePrefab(Make("BrokenCrate"));
        broken.tag = "Broken";
        crate.AddComponent<BreakableV2>().Broken = broken;
        GameObject part = Thing("Door", new Vector3(0, 0, -2));
        part.tag = "Trafficcarparts";
        part.AddComponent<Rigidbody>().isKinematic = true;
        GameObject rhino = Thing("Rhino", new Vector3(3, 0, 0));
        rhino.AddComponent<FightingPed>();
        rhino.AddComponent<NavMeshAgent>();
        rhino.AddComponent<Animator>();
        rhino.AddComponent<Rigidbody>().isKinematic = true;
        rhino.AddComponent<StairDismount>();
        GameObject ped = Thing("Ped", new Vector3(-5, 0, 0));
        ped.tag = "Pedsrag";
        ped.AddComponent<NavMeshAgent>();
        ped.AddComponent<PedestrianController>();
        WantedCaller.WantedLevel = 0;

        // At 0.4 s the 0.5 s delay has not passed, so HP is still 100; by 0.6 s it has.
        EngineHost.Run(0.4f);
        Assert.Equal(100, car.GetComponent<DamageManager>().HP);
        EngineHost.Run(0.2f);

        // The expected speeds fall off linearly to zero at Radius 10: 16 at distance 2, 12 at 4
        // and 10 at 5. For the car, 20 × (1 − 4 / 10) = 12.
        Assert.Equal(75, car.GetComponent<DamageManager>().HP);
        Assert.Equal(1, WantedCaller.WantedLevel);
        Assert.Equal(12f, car.GetComponent<Rigidbody>().velocity.z, 3);
        // The crate and the kinematic door are hidden and replaced. The crate's Broken prefab
        // appears at its spot, and the door's place is taken by a non-kinematic object found by
        // the same tag, pushed away along −z.
        Assert.False(crate.activeSelf);
        Assert.Equal(crate.transform.position, GameObject.FindWithTag("Broken").transform.position);
        Assert.False(part.activeSelf);
        GameObject flying = GameObject.FindWithTag("Trafficcarparts");
        Assert.False(flying.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(-16f, flying.GetComponent<Rigidbody>().velocity.z, 3);
        // The rhino loses its FightingPed and Animator, its agent stops and its body flies along
        // +x, away from the blast; the pedestrian's agent is sent further away along −x.
        Assert.False(rhino.GetComponent<FightingPed>().enabled || rhino.GetComponent<Animator>().enabled);
        Assert.True(rhino.GetComponent<NavMeshAgent>().isStopped);
        Assert.True(rhino.GetComponent<Rigidbody>().velocity.x > 0);
        Assert.True(ped.GetComponent<NavMeshAgent>().destination.x < -5);
        // The explosion is destroyed by 0.6 s, and the thrown part is removed within five more
        // seconds.
        Assert.False(explosion);

        EngineHost.Run(5f);
        Assert.False(flying);
    }

    [Fact]
    public void ExplosionLeavesWhatIsOutOfRangeOrOffItsLayers()
    {
        Explosion(MyExplosion.forceDirections.Forward);
        // One target is at 20, twice Radius; the other is in range but on layer 0, outside
        // DetectLayer.
        GameObject far = Thing("Far", new Vector3(20, 0, 0)), offLayer = Thing("Off", new Vector3(2, 0, 0), 0);
        far.AddComponent<DamageManager>();
        offLayer.AddComponent<DamageManager>();
        offLayer.AddComponent<Rigidbody>();
        EngineHost.Run(1f);
        Assert.Equal(100, far.GetComponent<DamageManager>().HP);
        Assert.Equal(100, offLayer.GetComponent<DamageManager>().HP);
        Assert.Equal(Vector3.zero, offLayer.GetComponent<Rigidbody>().velocity);
    }

    [Theory]
    [InlineData(MyExplosion.forceDirections.Forward, 0f, 10f)]
    [InlineData(MyExplosion.forceDirections.Up, 10f, 0f)]
    [InlineData(MyExplosion.forceDirections.Forward_Up, 5f, 10f)]
    public void EachForceDirectionPushesItsOwnWay(MyExplosion.forceDirections direction, float up, float forward)
    {
        Explosion(direction);
        Rigidbody body = Thing("Car", new Vector3(5, 0, 0)).AddComponent<Rigidbody>();
        EngineHost.Run(1f);
        Assert.Equal(up, body.velocity.y, 3);
        Assert.Equal(forward, body.velocity.x, 3);
    }

    [Fact]
    public void DemoMenuSpawnsTheClickedExplosion()
    {
        demoGUI menu = Make("Demo").AddComponent<demoGUI>();
        menu.explosions = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            menu.explosions[i] = EngineHost.MakePrefab(Make("Blast" + i));
            menu.explosions[i].tag = "Blast" + i;
        }
        EngineHost.Frame();

        // One frame after each click, Screen.width − 110, 45 has spawned only Blast2, at (0, 2,
        // 0), and 20, 15 has spawned Blast0.
        EngineHost.Click(Screen.width - 110, 45);
        EngineHost.Frame();
        Assert.Null(GameObject.FindWithTag("Blast0"));
        Assert.Null(GameObject.FindWithTag("Blast1"));
        Assert.Equal(new Vector3(0, 2, 0), GameObject.FindWithTag("Blast2").transform.position);

        EngineHost.Click(20, 15);
        EngineHost.Frame();
        Assert.NotNull(GameObject.FindWithTag("Blast0"));
    }
}
