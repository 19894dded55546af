/*
 * Checks the game scripts through xUnit facts that build the example's scenes and drive them with
 * Engine.Frame, Engine.Touch and held keys. Each fact starts with Load, which installs
 * Scenes.Build, clears keys and runs two frames, so the scene is built and its scripts have
 * started before any check. The engine keeps its scene in static state that the next Load
 * replaces. KicksOnceASecond and ShowsBarsAndLosesAtZero hold checks that differ only in the
 * animal or the text.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in keeps one scene for the process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each part of the game driven through the scenes the example builds, as the example plays them.</summary>
public class GameTests
{
    /// <summary>
    /// A quarter second per frame, so four frames make the one second that the kick tests wait for.
    /// </summary>
    const float Frame = 0.25f;

    static GameObject Player => GameObject.Find("PlayerModel");
    static Checkin Diver => Player.GetComponent<Checkin>();
    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Loads the scene, then runs its first frame, in which the scripts start.</summary>
    static void Load(string scene)
    {
        Engine.SceneBuilder = Scenes.Build;
        Engine.HeldKeys.Clear();
        SceneManager.LoadScene(scene);
        // The first frame builds the scene at its end; the second starts its scripts and runs
        // their first Update.
        Engine.Frame(Frame);
        Engine.Frame(Frame);
    }

    /// <summary>
    /// The first object of type T in the scene; this throws when there is none.
    /// </summary>
    static T The<T>() where T : Object => Object.FindObjectsOfType<T>().First();

    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

    [Fact]
    public void PlayAgainLoadsAFreshSea()
    {
        Load("SampleScene");
        var oldShark = The<RandomMovement>();
        // One shark touch costs 3 health, so two touches take 5 to -1 and the game is lost; the
        // key is taken first so that Play again must restore it.
        Engine.Touch(GameObject.Find("Key"), Player);
        Engine.Touch(oldShark.gameObject, Player);
        Engine.Touch(oldShark.gameObject, Player);
        // The loss shows only after a frame, because the scene change stays pending until then.
        Engine.Frame(Frame);
        Assert.Equal("LossScene", Scene);

        The<MainGameButtonPressedTakeToGameScreen>().onButtonPress();
        // As in Load, one frame builds the new sea and the next starts it.
        Engine.Frame(Frame);
        Engine.Frame(Frame);
        Assert.Equal("SampleScene", Scene);
        Assert.Equal((5, 4, false), (Diver.health, Diver.power, Diver.HasGotKey));
        Assert.NotNull(GameObject.Find("Key"));
        // Compared by reference: a new sea makes new clones, so the old shark must be gone.
        Assert.DoesNotContain(oldShark, Object.FindObjectsOfType<RandomMovement>());
        Assert.NotEmpty(Object.FindObjectsOfType<RandomMovement>());
    }

    [Fact]
    public void HowToPlayLoadsTheTutorial()
    {
        Load(Scenes.Menu);
        The<HowToPlayGameTeacherSendTo>().onButtonPress();
        Engine.Frame(Frame);
        Assert.Equal("TutorialScene", Scene);
    }

    [Fact]
    public void BackLeavesTheTutorialForTheGame()
    {
        Load("TutorialScene");
        The<BackBackBackBack>().BackBackBackBackBack();
        Engine.Frame(Frame);
        Assert.Equal("SampleScene", Scene);
    }

    [Fact]
    public void EachArrowKeyPushesTheDiverItsWayAndKeepsItUpright()
    {
        Load("SampleScene");
        var body = Player.GetComponent<Rigidbody2D>();
        // Expected velocity after one frame is 13 × power × frame time; with power 4 and 0.25 s
        // that is 13.
        var thrust = 13 * Diver.power * Frame;
        foreach (var (key, x, y) in new[] { (KeyCode.UpArrow, 0, 1), (KeyCode.DownArrow, 0, -1), (KeyCode.LeftArrow, -1, 0), (KeyCode.RightArrow, 1, 0) })
        {
            // Speed and tilt are reset each round, so each key's push is measured from rest and
            // the upright check has a tilt to undo.
            body.velocity = default;
            Player.transform.eulerAngles = new Vector3(0, 0, 30);
            Engine.HeldKeys.Clear();
            Engine.HeldKeys.Add(key);
            Engine.Frame(Frame);
            Assert.Equal(new Vector2(x * thrust, y * thrust), body.velocity);
            Assert.Equal(default, Player.transform.eulerAngles);
        }

        body.velocity = default;
        // With no power the test expects no push at all.
        Diver.power = 0;
        Engine.Frame(Frame);
        Assert.Equal(default, body.velocity);
    }

    [Fact]
    public void TheCameraFollowsTheDiver()
    {
        Load("SampleScene");
        Player.transform.position = new Vector3(3, -7, 0);
        Engine.Frame(Frame);
        // The camera is expected to take the diver's x and y and sit at z -10.
        Assert.Equal(new Vector3(3, -7, -10), The<CamerMovementScript>().transform.position);
    }

    [Fact]
    public void TheSeaHasAsManyPufferfishAsSharksAndTilesFromTheClosestSeed()
    {
        Load("SampleScene");
        var sharks = Object.FindObjectsOfType<RandomMovement>();
        Assert.InRange(sharks.Length, 1, 199);
        Assert.Equal(sharks.Length, Object.FindObjectsOfType<PufferFishMovement>().Length);
        Assert.All(sharks.Select(s => s.transform.position).Concat(Object.FindObjectsOfType<PufferFishMovement>().Select(p => p.transform.position)), p =>
        {
            Assert.InRange(p.x, -20, 19);
            Assert.InRange(p.y, -200, -1);
            Assert.Equal(-2, p.z);
        });

        var map = The<TileMapGenerator>();
        // Tiles are the container's children; their z separates seeds (1) from filled tiles (0).
        var tiles = Object.FindObjectsOfType<Transform>().Where(t => t.parent == map.Container.transform).ToLookup(t => t.position.z);
        Assert.Equal(map.NumOfSeeds, tiles[1].Count());
        // Seeds on one spot count once. Only seeds inside x -20 to 20 and y -200 to 20 (rows + 20
        // and cols + 20) take the place of a filled tile, so the filled tiles are rows × cols
        // minus those seeds.
        var seedsOnTheMap = tiles[1].Select(seed => seed.position with { z = 0 }).Distinct()
            .Count(p => p.x > map.rows + 20 && p.x <= 20 && p.y > map.cols + 20 && p.y <= 20);
        Assert.Equal(map.rows * map.cols - seedsOnTheMap, tiles[0].Count());
        // Each filled tile must carry the prefab name of its nearest seed.
        Assert.All(tiles[0], tile => Assert.Equal(
            tiles[1].MinBy(seed => Vector3.Distance(tile.position, seed.position)).gameObject.name, tile.gameObject.name));
        Assert.Equal(map.rows * map.cols, Object.FindObjectsOfType<SpriteCHangeCOlorDark>().Length);
    }

    [Fact]
    public void TheKeyLiesDeepAndOnlyTheDiverTakesIt()
    {
        Load("SampleScene");
        var key = GameObject.Find("Key");
        Assert.InRange(key.transform.position.x, -19, 18);
        Assert.InRange(key.transform.position.y, -199, -151);
        Assert.Equal(-5, key.transform.position.z);

        // A shark touching the key must not take it, so the same object is still found.
        Engine.Touch(key, The<RandomMovement>().gameObject);
        Assert.Same(key, GameObject.Find("Key"));
        Engine.Touch(key, Player);
        Assert.True(Diver.HasGotKey);
        Assert.Null(GameObject.Find("Key"));
    }

    [Fact]
    public void TheChestNeedsTheKeyThenStopsTheWatchAndWins()
    {
        Load("SampleScene");
        var chest = GameObject.Find("Chest");
        Engine.Touch(chest, Player);
        // Without the key, a frame after touching the chest still leaves the game in the sea.
        Engine.Frame(Frame);
        Assert.Equal("SampleScene", Scene);

        Engine.Touch(GameObject.Find("Key"), Player);
        var time = GameObject.Find("TimeText").GetComponent<Text>();
        // The text shown at the moment of the win is kept, to compare after the scene has changed.
        var shown = time.text;
        Engine.Touch(chest, Player);
        Engine.Frame(Frame);
        Assert.Equal("VictoryScene", Scene);
        Assert.Equal(shown, time.text);
    }

    [Fact]
    public void ASharkKicksOnceASecondAndATouchCostsThreeHealth()
    {
        var shark = KicksOnceASecond<RandomMovement>(_ => { });
        Engine.Touch(shark, GameObject.Find("Chest"));
        Engine.Touch(shark, Player);
        // 5 health minus 3 for one touch; the chest touch before it changes nothing.
        Assert.Equal(2, Diver.health);
    }

    [Fact]
    public void APufferfishKicksSidewaysFacingItsWayAndATouchCostsThreePower()
    {
        var fish = KicksOnceASecond<PufferFishMovement>(firstKick =>
        {
            var sideways = firstKick.GetComponent<Rigidbody2D>().velocity.x;
            var movement = firstKick.GetComponent<PufferFishMovement>();
            Assert.NotEqual(0, sideways);
            // The sign of the sideways speed decides the sprite: moving left shows
            // SecondarySprite, otherwise PrimarySprite.
            Assert.Same(sideways < 0 ? movement.SecondarySprite : movement.PrimarySprite, firstKick.GetComponent<SpriteRenderer>().sprite);
        });
        Engine.Touch(fish, Player);
        // 4 power minus 3 for one touch.
        Assert.Equal(1, Diver.power);
    }

    /// <summary>
    /// Every movement kick sets the animal upright, so a tilted animal shows when the next kick comes:
    /// at its start, then not before a second has passed.
    /// </summary>
    static GameObject KicksOnceASecond<T>(Action<GameObject> checkFirstKick) where T : MonoBehaviour
    {
        Load("SampleScene");
        var animals = Object.FindObjectsOfType<T>().Select(a => a.gameObject).ToArray();
        foreach (var animal in animals)
        {
            animal.transform.eulerAngles = new Vector3(0, 0, 30);
        }
        Engine.Frame(Frame);
        Assert.All(animals, animal =>
        {
            Assert.Equal(default, animal.transform.eulerAngles);
            checkFirstKick(animal);
        });
        // With 0.25 s frames, animals[0] stays tilted after frames 1 to 3 and is set upright at
        // frame 4, when 4 × 0.25 = 1 second has passed.
        for (int frames = 1; frames <= 4; frames++)
        {
            animals[0].transform.eulerAngles = new Vector3(0, 0, 30);
            Engine.Frame(Frame);
            Assert.Equal(frames * Frame >= 1, animals[0].transform.eulerAngles == default);
        }
        return animals[0];
    }

    [Fact]
    public void HealthShowsABarAPointAndEndsTheGameAtZero()
    {
        ShowsBarsAndLosesAtZero("HealthText", "Health ", points => Diver.health = points);
    }

    [Fact]
    public void SpeedShowsABarAPointAndEndsTheGameAtZero()
    {
        ShowsBarsAndLosesAtZero("SpeedText", "Speed  ", points => Diver.power = points);
    }

    static void ShowsBarsAndLosesAtZero(string text, string label, Action<int> setPoints)
    {
        Load("SampleScene");
        var shown = GameObject.Find(text).GetComponent<Text>();
        // One point shows one bar after the label; zero shows only the label and moves to
        // LossScene in the same frame.
        setPoints(1);
        Engine.Frame(Frame);
        Assert.Equal(label + "|", shown.text);
        Assert.Equal("SampleScene", Scene);
        setPoints(0);
        Engine.Frame(Frame);
        Assert.Equal(label, shown.text);
        Assert.Equal("LossScene", Scene);
    }

    [Fact]
    public void TheStopWatchCountsUnpaddedAndFreezes()
    {
        Load("SampleScene");
        // Load's second frame is the watch's first Update: 0.25 s shows as 0:0:250, with no
        // padding.
        Assert.Equal("0:0:250", TextOf("TimeText"));
        // 75 more seconds make 75.25 s, which is 1 minute, 15 seconds and 250 ms.
        Engine.Frame(75);
        Assert.Equal("1:15:250", TextOf("TimeText"));
        // Once deactivated, a further frame must leave the text as it was.
        The<StopWatch>().StopWatchDeactivate();
        Engine.Frame(Frame);
        Assert.Equal("1:15:250", TextOf("TimeText"));
    }

    [Fact]
    public void BackBlocksAreTintedDarkGrey()
    {
        Load("SampleScene");
        Engine.Frame(Frame);
        Assert.All(Object.FindObjectsOfType<SpriteCHangeCOlorDark>(), block =>
            Assert.Equal(new Color(.6f, .6f, .6f, 1), block.GetComponent<SpriteRenderer>().color));
    }
}
