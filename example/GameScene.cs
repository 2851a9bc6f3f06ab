// The example: plays the engine's part for the game's scripts. It wires the scene in code (no scene file),
// runs frames and turns typed lines into taps on the egg and presses of the level-up button.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Holds the scene's main components so that Run, State and the tests can reach them after Build.
/// </summary>
public class GameScene
{
    #region Fields

    public GameController game;
    public PlayerController player;
    public LevelBarController levelBar;
    public TouchController touchPad;
    public TouchController buttonPad;
    public Text tapHint;

    /// <summary>
    /// Run returns this for any line it cannot use, including an empty line.
    /// </summary>
    const string usage = "commands: tap X Y [X Y ...] | button | wait SECONDS";

    #endregion

    #region Methods

    public static void Main()
    {
        var scene = Build();
        // Runs one frame before the first state line, so that every script's Start has run.
        Engine.Frame();
        Console.WriteLine(scene.State());

        string line;
        // ReadLine gives null at the end of input, which ends the loop.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(scene.Run(line));
        }

        // The app leaves the foreground as a phone does.
        Engine.Send("OnApplicationFocus", false);
        // The storage tests show that either message writes the score to the save file.
        Engine.Send("OnApplicationPause", true);
    }

    /// <summary>
    /// Creates the scene's objects, the game controller before the level bar; the level bar's execution order
    /// still starts it first. No frame runs here.
    /// </summary>
    public static GameScene Build()
    {
        var scene = new GameScene();
        // Camera.main is the first Camera among the engine's components, and this camera is
        // created first. It is orthographic with size 5, so 10 units fill the 1920-pixel height,
        // which is 192 px per unit.
        Create("Main Camera", null, 0, 0, -10).AddComponent<Camera>();
        scene.game = Create("GameController", null, 0, 0, 0).AddComponent<GameController>();

        // A level bar standing upright: a holder 3 units tall, the capsule inside it, the indicator beside
        // the capsule's bottom.
        var bar = Create("LevelBar", null, 0, 0, 0);
        scene.levelBar = bar.AddComponent<LevelBarController>();
        // Every component's Awake runs inside AddComponent, which happens before these fields are
        // set. So LevelBarController can see them only from Start on.
        scene.levelBar.HolderBottomSphere = Create("HolderBottomSphere", bar, 0, 0, 0);
        scene.levelBar.HolderCylinder = Create("HolderCylinder", bar, 0, 1.5f, 0);
        // The tests derive the fill step from this y scale: 1.5 / maxLevel 10 = 0.15 a level.
        scene.levelBar.HolderCylinder.transform.localScale = new Vector3(0.5f, 1.5f, 0.5f);
        scene.levelBar.HolderTopSphere = Create("HolderTopSphere", bar, 0, 3, 0);
        var capsule = scene.levelBar.Capsule = Create("Capsule", bar, 0, 0, 0);
        scene.levelBar.CapsuleBottomSphere = Create("CapsuleBottomSphere", capsule, 0, 0, 0);
        scene.levelBar.CapsuleCylinder = Create("CapsuleCylinder", capsule, 0, 0, 0);
        scene.levelBar.CapsuleTopSphere = Create("CapsuleTopSphere", capsule, 0, 3, 0);
        scene.levelBar.levelIndicator = Create("LevelIndicator", bar, 0.6f, 0, 0);
        scene.levelBar.levelNumberText = scene.levelBar.levelIndicator.AddComponent<TextMesh>();

        var storage = Create("Storage", null, 0, 0, 0).AddComponent<StorageController>();
        var ads = Create("Ads", null, 0, 0, 0).AddComponent<AdsManager>();
        var scoreText = Create("ScoreText", null, 0, 4, 0).AddComponent<Text>();

        scene.game.adsManager = ads;
        scene.game.levelBarController = scene.levelBar;
        scene.game.dataStore = storage;
        scene.game.scoreText = scoreText;
        // With these values, the tests expect one level per 100000 points. For example, 300000
        // gives level 3, and 1100000 stays at 10.
        scene.game.maxLevel = 10;
        scene.game.maxScore = 1000000;
        scene.game.testAds = true;

        scene.touchPad = Create("TouchPad", null, 0, 0, 0).AddComponent<TouchController>();

        // A prefab stays out of the scene, so its Mover, FadeByTime and DestroyByTime get no
        // messages. Copies made by Instantiate are named "PointSphere(Clone)", which is what State
        // counts.
        var pointSphere = new GameObject("PointSphere", prefab: true);
        pointSphere.AddComponent<MeshRenderer>().material.color = new Color(1, 0.8f, 0, 1);
        pointSphere.AddComponent<Mover>().deltaMotion = 1;
        pointSphere.AddComponent<FadeByTime>().deltaAlpha = 0.5f;
        pointSphere.AddComponent<DestroyByTime>().lifeTime = 2;

        var playerObject = Create("Player", null, 0, 0, 0);
        playerObject.AddComponent<Rigidbody>();
        playerObject.AddComponent<AudioSource>();
        var egg = Create("Egg", playerObject, 0, 0, 0);
        // Material 1 is the crack, selected by crackMaterialIndex. Its alpha starts at 0, and the
        // level tests expect 0.3 at level 3.
        egg.AddComponent<MeshRenderer>().materials = new[]
        {
            new Material { color = new Color(1, 1, 0.9f, 1) },
            new Material { color = new Color(0.2f, 0.1f, 0, 0) }
        };
        // PlayerController is added after the Rigidbody, the AudioSource and the egg, so they
        // exist when its Awake runs. Its fields below, however, are set only after that Awake.
        scene.player = playerObject.AddComponent<PlayerController>();
        scene.player.gameController = scene.game;
        scene.player.touchPad = scene.touchPad;
        scene.player.egg = egg;
        scene.player.pointSphere = pointSphere;
        scene.player.spawnZPosition = 0;
        // A tap on the egg adds 1000: the storage tests go from 200000 to 201000.
        scene.player.playerHitScore = 1000;
        scene.player.crackMaterialIndex = 1;

        var button = Create("LevelUpButton", null, 1.8f, -4, 0);
        scene.buttonPad = button.AddComponent<TouchController>();
        button.AddComponent<ButtonController>().touchPad = scene.buttonPad;
        var pulse = button.AddComponent<SizeOscillator>();
        pulse.oscillationAmpMultiplier = 0.2f;
        pulse.oscillationSpeedMultiplier = 2;
        // After 2.9 s the button's scale is still 1; the pulse starts only after this delay.
        pulse.delaySeconds = 3;

        var hint = Create("TapHint", null, 0, 0, -1);
        scene.tapHint = hint.AddComponent<Text>();
        scene.tapHint.text = "Tap the egg";
        hint.AddComponent<FadeTextByTime>().deltaAlpha = 0.01f;
        var bob = hint.AddComponent<Oscillator>();
        bob.oscillationAmpMultiplier = 0.2f;
        bob.oscillationSpeedMultiplier = 3;
        bob.delaySeconds = 1;

        return scene;
    }

    /// <summary>
    /// Carries out one typed command and returns the state line, or what the commands are.
    /// </summary>
    public string Run(string line)
    {
        // RemoveEmptyEntries lets repeated spaces through. An empty line has no words, so
        // FirstOrDefault gives null and Run returns usage.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The invariant culture means "0.5" parses the same everywhere. Any word that doesn't
        // parse becomes NaN, and the whole line is rejected.
        var numbers = words.Skip(1)
            .Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN)
            .ToArray();
        if (numbers.Any(float.IsNaN))
        {
            return usage;
        }

        switch (words.FirstOrDefault())
        {
            // A tap needs at least one pair of numbers and an even count, so "tap 540" gives
            // usage. All the taps land before a single frame.
            case "tap" when numbers.Length > 0 && numbers.Length % 2 == 0:
                for (var i = 0; i < numbers.Length; i += 2)
                {
                    // Positions are screen pixels. The screen's centre is (540, 960), so "tap 540
                    // 900" lands just below it.
                    touchPad.OnPointerDown(new PointerEventData { position = new Vector2(numbers[i], numbers[i + 1]) });
                }
                Engine.Frame();
                break;

            case "button" when numbers.Length == 0:
                // The camera is 10 units from the button, at 192 px per unit. The button at (1.8,
                // -4) maps to x = 1.8 × 192 + 540 = 885.6 and y = -4 × 192 + 960 = 192.
                var onScreen = Camera.main.WorldToScreenPoint(buttonPad.transform.position);
                buttonPad.OnPointerDown(new PointerEventData { position = new Vector2(onScreen.x, onScreen.y) });
                // The press goes both to the button's TouchController and straight to the game,
                // and then one frame runs.
                game.LevelUpButtonClicked();
                Engine.Frame();
                break;

            case "wait" when numbers.Length == 1:
                // Run plays round(seconds × 60) frames. For example, "wait 0.5" runs 30 frames,
                // while "wait 0.004" or a negative time runs none.
                Engine.Run(numbers[0]);
                break;

            default:
                return usage;
        }

        return State();
    }

    /// <summary>
    /// What the screen would show.
    /// </summary>
    public string State()
    {
        var bar = levelBar.transform.position;
        var cylinder = levelBar.CapsuleCylinder;
        var rotation = player.GetComponent<Rigidbody>().rotation;
        // Reads only the turn about y. Quaternion.Euler(0, 30, 0) gives y = sin 15° and w = cos
        // 15°, so this yields 2 × 15 = 30. The x and z parts are ignored.
        var tilt = 2 * Math.Atan2(rotation.y, rotation.w) * 180 / Math.PI;
        var crack = player.egg.GetComponent<MeshRenderer>().materials[player.crackMaterialIndex].color;
        // Counts the markers still in the scene; DestroyByTime removes each copy after 2 s.
        var markers = Engine.scene.Count(o => o.name == "PointSphere(Clone)");
        return string.Format(CultureInfo.InvariantCulture,
            "score {0} | level {1} | capsule {2}, y scale {3:0.00} | indicator y {4:0.00} | bar at ({5:0.00}, {6:0.00})"
            + " | tilt {7:0.00} deg | crack alpha {8:0.00} | markers {9} | sounds {10} | button x scale {11:0.00}"
            + " | hint y {12:0.00}, alpha {13:0.00}",
            game.scoreText.text, levelBar.levelNumberText.text, cylinder.activeSelf ? "shown" : "hidden",
            cylinder.transform.localScale.y, levelBar.levelIndicator.transform.position.y, bar.x, bar.y, tilt, crack.a,
            markers, player.GetComponent<AudioSource>().playCount, buttonPad.transform.localScale.x,
            tapHint.transform.position.y, tapHint.color.a);
    }

    /// <summary>
    /// x, y and z are offsets from the parent's position, or world coordinates when there is no
    /// parent. The object joins the scene at once, so every component added to it gets Awake
    /// immediately.
    /// </summary>
    static GameObject Create(string name, GameObject parent, float x, float y, float z)
    {
        var created = new GameObject(name);
        created.transform.parent = parent?.transform;
        created.transform.localPosition = new Vector3(x, y, z);
        return created;
    }

    #endregion
}
