/*
 * Drives the scenes through Engine.Frame and checks positions, texts and printed output. The
 * static constructor registers the scenes once; each test then loads a fresh scene, either through
 * Level with Random seeded to 1 or directly. Play runs frames with held keys and returns what they
 * printed, while Body and Find look up live objects by name or type. Assertions that a looked-up
 * body is null or no longer the same object rely on destroyed objects leaving the engine's list at
 * the end of a frame.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine is shared, so the tests stay in one class.
public class GameTests
{
    static GameTests() => Game.Register();

    static void Level()
    {
        UnityEngine.Random.source = new System.Random(1);
        Engine.Load("Car Obstacle Test");
    }

    static string Play(int frames, params string[] keys)
    {
        var output = new StringWriter();
        // Console output is redirected on each call, so the returned text holds only what these
        // frames printed and can be compared exactly.
        Console.SetOut(output);
        for (; frames > 0; frames--) Engine.Frame(keys);
        return output.ToString();
    }

    /// <summary>
    /// Returns null once the body's object is destroyed, which the tests use to check removals;
    /// among several matches, the earliest added that is still alive wins.
    /// </summary>
    static Rigidbody2D Body(string name) => Object.FindObjectsOfType<Rigidbody2D>().FirstOrDefault(b => b.gameObject.name == name);
    static T Find<T>() => Object.FindObjectsOfType<T>().FirstOrDefault();

    [Fact]
    public void ShipFliesRightToElevenAndSpaceStartsTheLevel()
    {
        Engine.Load("Start");
        Play(100, "right");
        Assert.Equal(11, Body("SpaceShipCat").position.x);
        Play(1, "space");
        Assert.NotNull(Find<PlayerControl>());
    }

    [Fact]
    public void CatMovesRightAndJumpsOnlyFromTheGround()
    {
        Level();
        Play(20);
        var cat = Body("Cat");
        Play(5, "right");
        Assert.True(cat.position.x > -3);
        // A jump prints the sound line first, then the animation line, through the stub's
        // AudioSource and Animator.
        Assert.Equal("sound: Cat\nanimation: Jump\n", Play(1, "space"));
        Play(5);
        Assert.True(cat.position.y > -0.5);
        Assert.Equal("", Play(1, "space"));
        Play(70);
        Assert.Contains("Jump", Play(1, "space"));
        cat.position = new Vector2(11.5f, 0);
        Play(1);
        Assert.Equal(11, cat.position.x);
    }

    [Fact]
    public void FishScoreAndAFallShowsTheScoreAndRestartsTheLevel()
    {
        Level();
        Play(76);
        var player = Find<PlayerControl>();
        Body("Fish").position = player.transform.position;
        Play(1);
        Assert.Null(Body("Fish"));
        Assert.Equal("Score: 1", player.scoreText.text);
        Play(75);
        Body("AlienFish").position = player.transform.position;
        Play(1);
        Assert.Equal("Score: 11", player.scoreText.text);
        player.transform.position = new Vector2(0, -6);
        Play(1);
        Assert.Equal("GAME OVER! \n Your Score: 11", player.gameOverText.text);
        Play(249);
        Assert.Same(player, Find<PlayerControl>());
        Play(2);
        Assert.Equal("Score: 0", Find<PlayerControl>().scoreText.text);
    }

    // Every draw asks Floorcontroller to leave a piece out.
    class Low : System.Random { public override double NextDouble() => 0.1; }

    [Fact]
    public void FloorsLeaveOutAtMostThreeInARowAndDropAway()
    {
        Level();
        // With draws that never change, BuildingController would loop forever.
        Object.Destroy(Find<BuildingController>());
        UnityEngine.Random.source = new Low();
        var first = Body("Floor");
        Play(130);
        Assert.True(first.isKinematic);
        Play(10);
        Assert.False(first.isKinematic);
        Play(80);
        Assert.NotSame(first, Body("Floor"));
        // Spawns at 0.5, 1 and 1.5 s are left out, those at 2 and 4 s are not.
        Assert.Equal(2, Object.FindObjectsOfType<Floor>().Length);
    }

    [Fact]
    public void NewBuildingIsNoneOfTheLastThreeAndGoesPastMinusTwenty()
    {
        Level();
        Play(240);
        // The first building is Buildings[0], not a pick.
        var picks = Object.FindObjectsOfType<Building>().Skip(1).Select(b => b.gameObject.name).ToList();
        Assert.True(picks.Count > 6);
        for (int i = 3; i < picks.Count; i++)
            Assert.Equal(4, picks.GetRange(i - 3, 4).Distinct().Count());
        var building = Body("Building0");
        building.position = new Vector2(-19.95f, 2);
        Play(1);
        Assert.NotSame(building, Body("Building0"));
    }

    [Fact]
    public void CarsLandOnTheFloorAndGoBelowDestroyPositionOrAboveMaxY()
    {
        Level();
        Play(40);
        var car = Body("Car");
        // The floor's box, centred at y -2 and 1 high, has its top at -1.5, so the car's 1-high
        // box rests centred at -1.
        Assert.Equal(-1, car.position.y, 0.01);
        car.position = new Vector2(0, 21);
        Play(1);
        Assert.NotSame(car, Body("Car"));
        Find<ObstacleManager>().numberOfFrames = 1;
        Play(140);
        car = Body("Car");
        car.position = new Vector2(0, -10.5f);
        Play(1);
        Assert.NotSame(car, Body("Car"));
        Assert.True(Object.FindObjectsOfType<ObjectMover>().Length < 9);
    }

    [Fact]
    public void FishComeEverySpawnTimeAtTheirSpeed()
    {
        Level();
        Play(76);
        var fish = Body("Fish");
        Play(10);
        // Speed -12 moves a fish 0.24 per 0.02-s frame, so ten frames take it from the spawner at
        // x 15 to 12.6.
        Assert.Equal(15 - 10 * 0.24, fish.position.x, 0.01);
        Play(65);
        // Last gives the newest fish, because the list follows creation order.
        Assert.Equal(15, Object.FindObjectsOfType<Fish>().Last(f => f.tag == "Fish").transform.position.x);
    }

    [Fact]
    public void CloudComesBackPastLeftsideAndBackgroundGoesPastEnd()
    {
        Level();
        Play(165);
        Assert.True(Body("Cloud").position.x > 20);
        Assert.NotNull(Body("Background"));
        Play(90);
        Assert.Null(Body("Background"));
    }
}
