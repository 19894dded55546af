/*
 * Builds the objects of a scene by name when Engine.Frame loads it. The menu and end scenes get
 * buttons, the tutorial gets a back button, and the sea scene gets the diver, camera, texts, key,
 * chest and a map generator wired with prefabs. Fields are set right after AddComponent, so Awake
 * has already run without them, but they are in place before Start runs in the next frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene as its scene file would hold it, with the values its inspector would set. There are no
/// scene files or art in the project: sprites and tiles are blank placeholders.
/// </summary>
public static class Scenes
{
    public const string Menu = "MenuScene";

    public static void Build(string name)
    {
        // A name with no case builds nothing, leaving an empty scene.
        switch (name)
        {
            case Menu:
                new GameObject("PlayButton").AddComponent<MainGameButtonPressedTakeToGameScreen>();
                new GameObject("HowToPlayButton").AddComponent<HowToPlayGameTeacherSendTo>();
                break;
            case "TutorialScene":
                new GameObject("BackButton").AddComponent<BackBackBackBack>();
                break;
            case "SampleScene":
                BuildSea();
                break;
            case "VictoryScene":
            case "LossScene":
                // Victory and loss share one layout: a play-again button that uses the same script
                // as the menu's Play.
                new GameObject("PlayAgainButton").AddComponent<MainGameButtonPressedTakeToGameScreen>();
                break;
        }
    }

    static void BuildSea()
    {
        var player = new GameObject("PlayerModel");
        var diver = player.AddComponent<Checkin>();
        diver.tf = player.transform;
        diver.rb = player.AddComponent<Rigidbody2D>();
        // The tests expect health 5 and power 4 again after Play again, since a new sea builds a
        // new diver.
        diver.health = 5;
        diver.power = 4;

        var camera = new GameObject("Main Camera");
        camera.AddComponent<CamerMovementScript>().meTf = camera.transform;

        var time = new GameObject("TimeText");
        time.AddComponent<StopWatch>().currentStopWatch = time.AddComponent<Text>();
        var health = new GameObject("HealthText");
        health.AddComponent<HealthTextChanger>().HeathText = health.AddComponent<Text>();
        var speed = new GameObject("SpeedText");
        speed.AddComponent<SpeedTextChanger>().SpeedText = speed.AddComponent<Text>();

        var key = new GameObject("Key");
        key.AddComponent<KeyCollision>().meTf = key.transform;
        new GameObject("Chest").AddComponent<ChestScript>();

        // Prefabs made by Tile and Animal stay outside the scene, so they are never found or run;
        // only their Instantiate copies are.
        var map = new GameObject("Map").AddComponent<TileMapGenerator>();
        map.SharkModel = Animal("Shark");
        map.SharkModel.AddComponent<RandomMovement>().speed = 1;
        map.PufferFish = Animal("PufferFish");
        var pufferFish = map.PufferFish.AddComponent<PufferFishMovement>();
        pufferFish.speed = 1;
        pufferFish.PrimarySprite = new Sprite();
        pufferFish.SecondarySprite = new Sprite();
        map.AirBlock = Tile("AirBlock");
        map.AirBlock.AddComponent<SpriteCHangeCOlorDark>();
        // Nine tile prefabs, Tile0 to Tile8; the tests match each filled tile to its nearest seed
        // by these names.
        map.tilePrefabs = Enumerable.Range(0, 9).Select(i => Tile("Tile" + i)).ToArray();
        map.Container = new GameObject("Container");
        map.NumOfSeeds = 20;
        // Both values are negative, and the tests expect rows × cols back blocks: -40 × -220 =
        // 8800.
        map.rows = -40;
        map.cols = -220;
    }

    static GameObject Animal(string name)
    {
        var animal = Tile(name);
        animal.AddComponent<Rigidbody2D>();
        return animal;
    }

    /// <summary>
    /// Every prefab gets a SpriteRenderer, so each copy has one for the scripts that tint it or
    /// swap its sprite.
    /// </summary>
    static GameObject Tile(string name)
    {
        var tile = Engine.Prefab(name);
        tile.AddComponent<SpriteRenderer>();
        return tile;
    }
}
