// Plays one short run of the game as a player would, doing the engine's part: frames, keys, touches.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Seconds per simulated frame; at this rate the ten frames of a held key cover one second of game
// time.
const float frame = 0.1f;
// This must be set before the first load, because Engine.Frame calls SceneBuilder with the pending
// scene's name to create that scene's objects.
Engine.SceneBuilder = Scenes.Build;

Step("start in the menu", () => SceneManager.LoadScene(Scenes.Menu));
Step("press How to play", () => Press<HowToPlayGameTeacherSendTo>(b => b.onButtonPress()));
Step("press Back", () => Press<BackBackBackBack>(b => b.BackBackBackBackBack()));
// The test BackLeavesTheTutorialForTheGame shows that Back leads into SampleScene rather than the
// menu, so the run loads the menu directly to reach the Play button.
Step("start the game again, in the menu", () => SceneManager.LoadScene(Scenes.Menu));
Step("press Play", () => Press<MainGameButtonPressedTakeToGameScreen>(b => b.onButtonPress()));
// Looked up once, so that tiles can be counted as the transforms whose parent is this container.
var container = GameObject.Find("Container").transform;
Console.WriteLine($"  the map made {Count<RandomMovement>()} sharks, {Count<PufferFishMovement>()} pufferfish, "
    + $"{Object.FindObjectsOfType<Transform>().Count(t => t.parent == container)} tiles and {Count<SpriteCHangeCOlorDark>()} back blocks");
// The action runs before each of the 10 frames, but adding to a HashSet again has no effect, so
// the key simply stays held until the Clear below.
Step("hold Right for 10 frames", () => Engine.HeldKeys.Add(KeyCode.RightArrow), 10);
Engine.HeldKeys.Clear();
Step("hold Up for 10 frames", () => Engine.HeldKeys.Add(KeyCode.UpArrow), 10);
Engine.HeldKeys.Clear();
Step("a shark touches the diver", () => Touch(Object.FindObjectsOfType<RandomMovement>()[0].gameObject));
Step("a pufferfish touches the diver", () => Touch(Object.FindObjectsOfType<PufferFishMovement>()[0].gameObject));
Step("touch the chest without the key", () => Touch(GameObject.Find("Chest")));
Step("touch the key", () => Touch(GameObject.Find("Key")));
// Find gives null once the key object has left the scene, so the second value shows whether
// touching the key removed it.
Console.WriteLine($"  has the key: {GameObject.Find("PlayerModel").GetComponent<Checkin>().HasGotKey}, key left in the sea: {GameObject.Find("Key") != null}");
// Kept before the win: after the scene changes, Find no longer reaches TimeText, but this
// reference still holds the text the stopwatch last showed.
var stopWatch = GameObject.Find("TimeText").GetComponent<Text>();
Step("touch the chest with the key", () => Touch(GameObject.Find("Chest")));
Console.WriteLine($"  the stopwatch stopped at {stopWatch.text}");
Step("press play again", () => Press<MainGameButtonPressedTakeToGameScreen>(b => b.onButtonPress()));
Step("a shark touches the diver", () => Touch(Object.FindObjectsOfType<RandomMovement>()[0].gameObject));
// Last picks a different shark from index 0 only when the map made two or more; with one shark,
// both steps touch the same animal.
Step("another shark touches the diver", () => Touch(Object.FindObjectsOfType<RandomMovement>().Last().gameObject));

// Does what the step says, runs the frames (a scene change happens at the end of a frame), then
// prints what the scripts computed.
void Step(string step, Action action, int frames = 1)
{
    // Remembered so that a load during the frames can be detected afterwards.
    var scene = SceneManager.GetActiveScene();
    for (int i = 0; i < frames; i++)
    {
        action();
        Engine.Frame(frame);
    }
    // Scene is a record struct, so this compares names: loading a scene with the same name as the
    // current one counts as no change, and no extra frame runs.
    if (SceneManager.GetActiveScene() != scene)
    {
        Engine.Frame(frame); // the new scene's first frame
    }
    Console.WriteLine($"{step}: {SceneManager.GetActiveScene().name}");
    // Null outside the sea scene, where only buttons exist, so the diver lines are skipped there.
    var player = GameObject.Find("PlayerModel");
    if (player != null)
    {
        Console.WriteLine($"  diver {player.transform.position}, camera {GameObject.Find("Main Camera").transform.position}");
        Console.WriteLine($"  {TextOf("HealthText")} | {TextOf("SpeedText")} | time {TextOf("TimeText")}");
    }
}

// Calls the handler directly on the first script of that type, as a click would; it throws if none
// exists.
void Press<T>(Action<T> click) where T : Object => click(Object.FindObjectsOfType<T>()[0]);

// Engine.Touch sends OnCollisionEnter2D both ways, to the diver's scripts and to the other
// object's.
void Touch(GameObject other) => Engine.Touch(GameObject.Find("PlayerModel"), other);

int Count<T>() where T : Object => Object.FindObjectsOfType<T>().Length;

// Throws if the named object is missing; Step only calls it when the diver exists.
string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
