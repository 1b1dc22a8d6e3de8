/*
 * Drives ObjectiveHandler through scripted levels. Level sets the current building index, installs
 * the objectives at that index, adds a transparent fade image and a GameManager with a completion
 * panel, runs one frame and starts the level. Progress then advances from CheckPoint contacts,
 * Enemydead calls or direct go_to_next_objective calls. Tests check which associated objects are
 * shown, moved or hidden, and when the fade runs.
 */
using System.Linq;
using NotForObfus;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : World
{
    ObjectiveHandler handler;
    GameManager gameManager;

    ObjectiveHandler Level(int index, params Objective[] objectives)
    {
        GlobalVariablesManager.CurrentBuilding = index;
        handler = Make("ObjectiveHandler").AddComponent<ObjectiveHandler>();
        handler.toFade = Make("Fade", null, false).AddComponent<Image>();
        // Starts fully transparent; the first test ends with the image hidden at alpha zero or
        // below.
        handler.toFade.color = new Color(0, 0, 0, 0);
        // Sized index + 1 so the given objectives sit at slot index; the other slots stay null.
        handler.AllObjectives = new Level[index + 1];
        handler.AllObjectives[index] = new Level { All = objectives };
        gameManager = Make("GameManager").AddComponent<GameManager>();
        gameManager.LevelCompletePanel = Make("Panel", null, false);
        EngineHost.Frame();
        handler.LevelBegun();
        return handler;
    }

    static Objective Goal(ObjectiveTypes type, params GameObject[] objects)
    {
        // Every associated object is flagged DisableOnNext, so it is hidden once the handler moves
        // past its objective.
        return new Objective { type = type, AsociatedObjects = objects.Select(o => new AssociatedObject { AObject = o, DisableOnNext = true }).ToArray() };
    }

    GameObject CheckPoint()
    {
        // Made with false; the first test expects LevelBegun to show it for a GoTo objective.
        GameObject c = Make("CheckPoint", null, false);
        c.AddComponent<BoxCollider>();
        c.AddComponent<CheckPoint>();
        return c;
    }

    static Collider Player(string tag = "Player")
    {
        GameObject p = Make("Robot");
        p.tag = tag;
        return p.AddComponent<BoxCollider>();
    }

    [Fact]
    public void PlayerAtCheckpointAdvancesAndFadeSwapsObjects()
    {
        GameObject checkpoint = CheckPoint(), marker = Make("Marker", null, false);
        GameObject e1 = Make("E1", null, false), e2 = Make("E2", null, false);
        Level(3, Goal(ObjectiveTypes.GoTo, checkpoint, marker), Goal(ObjectiveTypes.Kill, e1, e2));
        Assert.True(checkpoint.activeSelf && marker.activeSelf);
        Assert.False(e1.activeSelf);

        // The checkpoint hides at once, but the marker, with the same flag, stays until the fade.
        // The fade is shown by 0.5 s, and by 3.5 s the swap to the Kill objects is done, Enemies
        // is 2 and the fade is hidden again.
        checkpoint.SendMessage("OnTriggerEnter", Player());
        Assert.Equal(1, handler.Progress);
        Assert.False(checkpoint.activeSelf);
        EngineHost.Run(0.5f);
        Assert.True(handler.toFade.gameObject.activeSelf);
        Assert.True(marker.activeSelf);

        EngineHost.Run(3f);
        Assert.False(marker.activeSelf);
        Assert.True(e1.activeSelf && e2.activeSelf);
        Assert.Equal(2, handler.Enemies);
        Assert.False(handler.toFade.gameObject.activeSelf);
        Assert.True(handler.toFade.color.a <= 0);
    }

    [Fact]
    public void KillingTheEnemiesEndsTheLevel()
    {
        GameObject e1 = Make("E1", null, false), e2 = Make("E2", null, false);
        Level(3, Goal(ObjectiveTypes.Kill, e1, e2));
        Assert.Equal(2, handler.Enemies);

        // One kill of two leaves the panel hidden; the second completes the last objective, shows
        // the panel and logs "Level complete".
        handler.Enemydead();
        Assert.False(gameManager.LevelCompletePanel.activeSelf);
        handler.Enemydead();
        Assert.True(gameManager.LevelCompletePanel.activeSelf);
        Assert.Contains("Level complete", Log);
    }

    [Fact]
    public void WrongContactsAndWrongObjectivesDoNotAdvance()
    {
        GameObject checkpoint = CheckPoint();
        Level(3, Goal(ObjectiveTypes.GoTo, checkpoint), Goal(ObjectiveTypes.GoTo, Make("Next", null, false)));

        // Untagged contacts are ignored by both the trigger and the collision callback, and
        // Enemydead does nothing during a GoTo objective.
        checkpoint.SendMessage("OnTriggerEnter", Player("Untagged"));
        checkpoint.SendMessage("OnCollisionEnter", new Collision(Player("Untagged")));
        Assert.Equal(0, handler.Progress);

        handler.Enemydead();
        Assert.Equal(0, handler.Progress);

        Collider player = Player();
        // Both callbacks fire for the tagged player, yet Progress ends at 1, not 2.
        checkpoint.SendMessage("OnCollisionEnter", new Collision(player));
        checkpoint.SendMessage("OnTriggerEnter", player);
        Assert.Equal(1, handler.Progress);
    }

    [Fact]
    public void LevelEightPlacesObjectsOnTheirSpotsAndHidesThemOneObjectiveLater()
    {
        GameObject bombSpot = Make("BombSpot"), spot = Make("Spot");
        bombSpot.tag = "BombPosition";
        bombSpot.transform.position = new Vector3(5, 0, 5);
        spot.tag = "Position";
        spot.transform.position = new Vector3(-7, 1, 3);
        GameObject[] objects = Enumerable.Range(0, 9).Select(i => Make("O" + i, null, false)).ToArray();
        Level(8, objects.Select(o => Goal(ObjectiveTypes.GoTo, o)).ToArray());

        // After two advances object 2 is moved to the BombPosition spot, and one more hides it.
        // After three further advances object 6 is moved to the Position spot, and the next
        // advance hides it while object 7, now current, stays shown.
        handler.go_to_next_objective();
        handler.go_to_next_objective();
        Assert.Equal(bombSpot.transform.position, objects[2].transform.position);
        objects[2].SetActive(true);
        handler.go_to_next_objective();
        Assert.False(objects[2].activeSelf);

        handler.go_to_next_objective();
        handler.go_to_next_objective();
        handler.go_to_next_objective();
        Assert.Equal(spot.transform.position, objects[6].transform.position);
        objects[6].SetActive(true);
        objects[7].SetActive(true);
        handler.go_to_next_objective();
        Assert.False(objects[6].activeSelf);
        Assert.True(objects[7].activeSelf);
    }
}
