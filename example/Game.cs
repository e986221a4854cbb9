// The host's part: builds the scenes, as Unity's editor would, and runs frames with keys from standard input.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds two scenes in code and runs them from the console. The start scene has a ship. The level
/// has a player cat, a fixed first floor piece, a cloud and a background, plus spawners for floor
/// pieces, cars, two kinds of fish and buildings. Make creates each object; objects marked as
/// prefab stay out of the engine's object list, so frames never start, update or move them, and
/// they serve only as templates held by the spawners. Register maps scene names to their builders,
/// and Main loads one, then turns each input line into frames with held keys.
/// </summary>
public static class Game
{
    // With a body if kinematic is given, and a box 1 high if it has a width.
    static GameObject Make(string name, float x, float y, bool? kinematic = null, float width = 0, string tag = null, bool prefab = false)
    {
        var go = new GameObject(name, prefab) { tag = tag };
        go.transform.position = new Vector2(x, y);
        // A null kinematic gives no Rigidbody2D at all; false gives a body that gravity pulls down
        // and that collisions can push.
        if (kinematic != null) go.AddComponent<Rigidbody2D>().isKinematic = kinematic.Value;
        if (width > 0) go.AddComponent<BoxCollider2D>().size = new Vector2(width, 1);
        return go;
    }

    static GameObject Floor(float spawnX, float width, float dropPosition, bool prefab)
    {
        var floor = Make("Floor", spawnX, -2, true, width, "Ground", prefab).AddComponent<Floor>();
        (floor.spawnX, floor.spawnY, floor.dropPosition) = (spawnX, -2, dropPosition);
        return floor.gameObject;
    }

    static void StartScene()
    {
        new GameObject("StartGame").AddComponent<StartGame>();
        // Gravity scale 0 leaves the ship's vertical velocity untouched in each physics step, so
        // it doesn't fall although it isn't kinematic.
        Make("SpaceShipCat", 0, 0, false).AddComponent<SpaceShipCat>().GetComponent<Rigidbody2D>().gravityScale = 0;
    }

    static void Level()
    {
        var cat = Make("Cat", -3, 0, false, 1);
        cat.AddComponent<Animator>();
        var player = cat.AddComponent<PlayerControl>();
        (player.jumpSound, player.scoreText, player.gameOverText) = (cat.AddComponent<AudioSource>(), cat.AddComponent<Text>(), cat.AddComponent<Text>());

        // Pieces 5 wide every 0.5 s at speed 10 abut; the first, 25 wide, meets the first to come.
        Floor(5, 25, -22, false);
        var floors = Make("Floorcontroller", 15, -2).AddComponent<Floorcontroller>();
        (floors.FLOOR_TIME, floors.spawnPosition, floors.floor) = (0.5f, floors.transform, Floor(15, 5, -12, true));

        // At mass 5 the car outweighs the cat's default mass of 1, so when they collide the
        // physics moves the cat, the lighter body, out of the overlap.
        var car = Make("Car", 0, 0, false, 2, "Obstacle", true);
        car.GetComponent<Rigidbody2D>().mass = 5;
        var mover = car.AddComponent<ObjectMover>();
        (mover.Speed, mover.destroyPosition, mover.maxY) = (-10, -10, 20);
        var cars = Make("ObstacleManager", 15, 3).AddComponent<ObstacleManager>();
        (cars.obstacle, cars.spawnTime, cars.numberOfFrames, cars.spawnPosition) = (car, 2, 3000, cars.transform);

        foreach (var (tag, y, spawnTime) in new[] { ("Fish", -0.5f, 1.5f), ("AlienFish", 1.5f, 3f) })
        {
            var fish = Make(tag, 0, 0, true, 1, tag, true);
            // As triggers, fish overlaps send OnTriggerEnter2D and push nothing out; being
            // kinematic, fish also ignore gravity.
            fish.GetComponent<BoxCollider2D>().isTrigger = true;
            fish.AddComponent<Fish>().speed = -12;
            var spawner = Make("FishController", 15, y).AddComponent<FishController>();
            (spawner.fish, spawner.spawnTime, spawner.spawnPosition) = (fish, spawnTime, spawner.transform);
        }

        var buildings = new GameObject("BuildingController").AddComponent<BuildingController>();
        buildings.widths = new[] { 10, 12, 14, 11, 13 };
        // Building templates sit at x 20 and rise by half a unit each, e.g. Building3 at y 3.5;
        // with width 0 they get no collider.
        buildings.Buildings = buildings.widths.Select((w, i) => Make("Building" + i, 20, 2 + i / 2f, true, 0, null, true).AddComponent<Building>().gameObject).ToArray();
        buildings.Positions = buildings.Buildings.Select(b => b.transform).ToArray();

        var cloud = Make("Cloud", 12, 6, true).AddComponent<Cloud>();
        (cloud.moveto, cloud.leftside) = (new Vector2(25, 6), -20);
        var background = Make("Background", 0, 0, true).AddComponent<BackgroundController>();
        (background.speed, background.end) = (-2, -10);
    }

    public static void Register()
    {
        Engine.Scenes["Start"] = StartScene;
        Engine.Scenes["Car Obstacle Test"] = Level;
    }

    static void Main(string[] args)
    {
        Register();
        Engine.Load(args.Length > 0 ? args[0] : "Start");
        for (string line; (line = System.Console.ReadLine()) != null;)
        {
            var keys = line.Split(' ');
            int frames = 1;
            // A leading number repeats the line: "3 right" runs three frames holding right, and
            // "space" runs one.
            if (int.TryParse(keys[0], out int count)) (frames, keys) = (count, keys[1..]);
            for (; frames > 0; frames--)
            {
                Engine.Frame(keys);
                // Engine.frame isn't reset by Load, so this prints every 50th frame since start,
                // i.e. once per simulated second at 0.02 s a frame.
                if (Engine.frame % 50 == 0)
                    System.Console.WriteLine($"{Engine.time:0}s " + string.Join(" ", Object.FindObjectsOfType<Rigidbody2D>().Select(b => b.gameObject.name + b.position)));
            }
        }
    }
}
