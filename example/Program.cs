// Does the engine's part: builds one level as its scene would, then plays each job in it once.
using System.Reflection;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

// Building the level loads Level1, reads the actions and sends Awake, OnEnable and Start to every
// object, so the player's components are set up before any input.
var level = new Level();
var body = level.player.GetComponent<Rigidbody2D>();
var animator = level.player.GetComponent<Animator>();
// Prints the player's controller name, empty when none is set, and for each target pair whether
// both are active; false means at least one is hidden.
void Show(string what) => Console.WriteLine($"{what}: look {animator.runtimeAnimatorController?.name}, " +
    $"targets shown: plate {Level.Shown(level.plateTargets)}, key {Level.Shown(level.keyTargets)}, mask {Level.Shown(level.maskTargets)}");

// The value reaches only actions enabled at this moment and stays in them, so each of the next ten
// frames reads the same stick.
InputSystem.Set("<Gamepad>/leftStick", new Vector2(0.6f, 0.8f));
for (var i = 0; i < 10; i++) level.Frame();
// The tests expect (0.60, 0.80), Speed 0.8, isWalking true, InputX 0.6 and InputY 0.8 here.
Console.WriteLine($"Walked 10 frames: position {body.position}, Speed {animator.GetFloat("Speed")}, isWalking {animator.GetBool("isWalking")}, InputX {animator.GetFloat("InputX")}, InputY {animator.GetFloat("InputY")}");
// OnDisable goes to each player component that has it; an action outside the enabled set reads as
// default, so the next frame should leave the position unchanged.
level.player.SendMessage("OnDisable");
level.Frame();
Console.WriteLine($"Player map disabled, one more frame: position {body.position}");

Level.Contact(level.player, level.plate);
Show("Player on the plate");
Level.Contact(level.box, level.plate);
Show("Box on the plate");
Level.Contact(level.box, level.plate, "OnTriggerExit2D");
Show("Box off the plate");
Level.Contact(level.player, level.key);
Show("Player at the key");
Level.Contact(level.player, level.mask);
Show("Mask picked up");
// The flag is set by hand on the Spritechanger component, a separate type from SpriteChanger.
level.player.GetComponent<Spritechanger>()._maskWasCalled = true;
Level.Contact(level.player, level.laser, "OnTriggerExit2D");
Show("Laser left");
level.player.GetComponent<SpriteChanger>().FoxMaskExplorer();
Show("FoxMaskExplorer");
level.player.GetComponent<SpriteChanger>().ExplorerSprite();
Show("ExplorerSprite");

Console.WriteLine("Space pressed:");
// Only enabled button actions bound to space fire performed; the tests expect this press to reload
// Level1.
InputSystem.Set("<Keyboard>/space", 1f);
Console.WriteLine("Player in the teleporter:");
// The teleporter's routine runs through inside this call and sleeps out its delay, so the next
// line runs only after the next level has loaded.
Level.Contact(level.player, level.teleporter);
// End is build index 6, which the tests expect the menu button to turn into MainMenu.
SceneManager.LoadScene("End");
Console.WriteLine("Main menu button:");
level.menuButton.GetComponent<GoBackMainMenu>().PlayGame();

/// <summary>
/// One level, built as its scene would be; the engine's messages are sent to it as Unity would.
/// </summary>
public class Level
{
    /// <summary>
    /// Every object Make creates, in creation order, which is the order every message goes out in.
    /// </summary>
    readonly List<GameObject> objects = new();
    public readonly GameObject audio, player, box, mask, laser, plate, key, teleporter, menuButton;
    /// <summary>
    /// Each array holds the two objects its script receives as target1 and target2.
    /// </summary>
    public readonly GameObject[] plateTargets, keyTargets, maskTargets;
    public readonly AudioSource music, effects;

    public Level()
    {
        // Build indices follow this order: MainMenu 0, Level1 to Level5 1 to 5, End 6.
        SceneManager.scenes = new[] { "MainMenu", "Level1", "Level2", "Level3", "Level4", "Level5", "End" };
        // Loading before any object is made sends OnDestroy only to objects of earlier levels, not
        // to this one's.
        SceneManager.LoadScene("Level1");
        // Each build reads fresh action objects from the file beside the program and makes them
        // the project-wide asset.
        InputSystem.actions = InputActionAsset.FromJson(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "InputSystem_Actions.inputactions")));

        audio = Make("Audio", "Audio");
        music = audio.AddComponent<AudioSource>();
        // GetComponent<AudioSource> would return only the first source, music, so both are wired
        // by field name.
        effects = audio.AddComponent<AudioSource>();
        var audioManager = audio.AddComponent<AudioManager>();
        Set(audioManager, "musicSource", music);
        Set(audioManager, "SFXSource", effects);
        // GetFields without flags lists only public fields, each given a clip named after it; a
        // public field that can't hold an AudioClip makes SetValue throw.
        foreach (var clip in typeof(AudioManager).GetFields())
            clip.SetValue(audioManager, new AudioClip { name = clip.Name });

        player = Make("Player", "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<PlayerMovement>().InputActions = InputSystem.actions;
        player.AddComponent<ResetTrigger>().InputActions = InputSystem.actions;
        // Both changer components get the same two controllers, whose names are what the look
        // checks read.
        foreach (var changer in new MonoBehaviour[] { player.AddComponent<Spritechanger>(), player.AddComponent<SpriteChanger>() })
        {
            Set(changer, "explorer", new AnimatorOverrideController { name = "explorer" });
            Set(changer, "foxMask", new AnimatorOverrideController { name = "foxMask" });
        }
        maskTargets = Targets(player.AddComponent<MaskController>());

        box = Make("Box", "Box");
        mask = Make("Mask", "Mask");
        laser = Make("Laser", "Laser");
        plate = Make("Pressure plate");
        plateTargets = Targets(plate.AddComponent<BoxDetector>());
        key = Make("Key");
        keyTargets = Targets(key.AddComponent<KeyController>());
        teleporter = Make("Teleporter");
        teleporter.AddComponent<Teleporter>();
        menuButton = Make("Main menu button");
        menuButton.AddComponent<GoBackMainMenu>();

        // As a scene load does.
        foreach (var o in objects)
        {
            o.SendMessage("Awake");
            o.SendMessage("OnEnable");
        }
        // Start goes out only after every object has had Awake and OnEnable.
        foreach (var o in objects) o.SendMessage("Start");
    }

    // One frame with one physics step.
    public void Frame()
    {
        // Every Update in a frame runs before any FixedUpdate.
        foreach (var o in objects) o.SendMessage("Update");
        foreach (var o in objects) o.SendMessage("FixedUpdate");
    }

    // The physics engine tells both objects of a trigger contact, each with the other's collider.
    public static void Contact(GameObject a, GameObject b, string message = "OnTriggerEnter2D")
    {
        // Make gives every object a Collider2D, so each side receives a non-null collider; a is
        // told first.
        a.SendMessage(message, b.GetComponent<Collider2D>());
        b.SendMessage(message, a.GetComponent<Collider2D>());
    }

    /// <summary>
    /// True only when every target is active.
    /// </summary>
    public static bool Shown(GameObject[] targets) => targets.All(t => t.activeSelf);

    // Sets a field, private [SerializeField] ones included, as the scene file does.
    public static void Set(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);

    GameObject Make(string name, string tag = "Untagged")
    {
        // The tag is what FindGameObjectWithTag matches; objects made without one stay Untagged.
        var o = new GameObject(name) { tag = tag };
        o.AddComponent<Collider2D>();
        objects.Add(o);
        return o;
    }

    GameObject[] Targets(MonoBehaviour script)
    {
        var name = script.gameObject.name;
        // Targets are named like Key target 1 and, made through Make, also receive the scene
        // messages.
        var targets = new[] { Make(name + " target 1"), Make(name + " target 2") };
        Set(script, "target1", targets[0]);
        Set(script, "target2", targets[1]);
        return targets;
    }
}
