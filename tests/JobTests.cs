/*
 * Runs each job of the level as a separate xUnit test, each against a level built fresh by the
 * field initializer, since xUnit makes a new class instance per test. Scene, input and object
 * lists stay in static engine state between tests, so the tests share one class and run one after
 * another. Each test drives the level through trigger contacts, frames, control values or direct
 * calls. It then checks the targets' activeSelf, the one-shot sounds read back through Sounds, the
 * look's controller name or the active scene.
 */
using System.Diagnostics;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the engine's state is static, so the tests run one after another.
public class JobTests
{
    readonly Level level = new();
    /// <summary>
    /// Clip names equal the AudioManager field names they were made for, joined in play order; with
    /// no one-shots the string is empty.
    /// </summary>
    string Sounds => string.Join(" ", level.effects.oneShots.Select(clip => clip.name));
    string Look => level.player.GetComponent<Animator>().runtimeAnimatorController.name;
    /// <summary>
    /// The player is told of the contact first, then the other object.
    /// </summary>
    void Enter(GameObject other) => Level.Contact(level.player, other);
    void Exit(GameObject other) => Level.Contact(level.player, other, "OnTriggerExit2D");

    [Fact]
    public void MusicPlaysAndEffectsOverlap()
    {
        var audio = level.audio.GetComponent<AudioManager>();
        // Start has already run during construction, so the music must be playing before the test
        // touches anything.
        Assert.True(level.music.isPlaying);
        Assert.Equal("background", level.music.clip.name);
        audio.PlaySFX(audio.walking);
        audio.PlaySFX(audio.movingBox);
        // PlayOneShot appends each clip, so the second does not replace the first and both names
        // appear in order.
        Assert.Equal("walking movingBox", Sounds);
    }

    [Fact]
    public void WalkingMovesTheBodyAndSetsTheAnimatorUntilTheMapIsDisabled()
    {
        InputSystem.Set("<Gamepad>/leftStick", new Vector2(0.6f, 0.8f));
        for (var i = 0; i < 10; i++) level.Frame();
        var animator = level.player.GetComponent<Animator>();
        // ToString rounds to two decimals, so small float error from ten added steps does not
        // affect the comparison.
        Assert.Equal("(0.60, 0.80)", level.player.GetComponent<Rigidbody2D>().position.ToString());
        Assert.Equal((0.8f, true, 0.6f, 0.8f), (animator.GetFloat("Speed"), animator.GetBool("isWalking"), animator.GetFloat("InputX"), animator.GetFloat("InputY")));
        // With the Player map disabled, the player stands still.
        level.player.SendMessage("OnDisable");
        // An action outside the enabled set reads as default, so this frame must leave the
        // position where ten frames put it.
        level.Frame();
        Assert.Equal("(0.60, 0.80)", level.player.GetComponent<Rigidbody2D>().position.ToString());
    }

    [Fact]
    public void SpaceAndNorthButtonRestartTheLevel()
    {
        foreach (var control in new[] { "<Keyboard>/space", "<Gamepad>/buttonNorth" })
        {
            // A new level per control reloads Level1 and rereads the actions, so each press starts
            // from the same state.
            new Level();
            var output = new StringWriter();
            // Output is captured only after the build, so its own load line is left out and one
            // press must print exactly one load.
            Console.SetOut(output);
            InputSystem.Set(control, 1f);
            Assert.Equal("Loaded scene 1: Level1", output.ToString().Trim());
        }
    }

    [Fact]
    public void BoxOnThePlateHidesTargetsUntilItLeaves()
    {
        Level.Contact(level.box, level.plate);
        // No target may stay active, which Shown returning false alone would not prove.
        Assert.False(level.plateTargets.Any(t => t.activeSelf));
        Level.Contact(level.box, level.plate, "OnTriggerExit2D");
        Assert.True(Level.Shown(level.plateTargets));
        // Two pressurePlate sounds are expected across the box's entry and exit.
        Assert.Equal("pressurePlate pressurePlate", Sounds);
    }

    [Fact]
    public void PlayerAtTheKeyOpensTheDoorForGood()
    {
        Enter(level.key);
        Exit(level.key);
        // After the player leaves the key the targets must still be hidden.
        Assert.False(level.keyTargets.Any(t => t.activeSelf));
        Assert.Equal("doorOpening keyGrab", Sounds);
    }

    [Fact]
    public void PlayerOnThePlateAndBoxAtTheKeyDoNothing()
    {
        Enter(level.plate);
        Level.Contact(level.box, level.key);
        Assert.True(Level.Shown(level.plateTargets) && Level.Shown(level.keyTargets));
        // Neither contact may hide a target or play any sound.
        Assert.Empty(Sounds);
    }

    [Fact]
    public void MaskHidesTargetsUntilALaserIsLeft()
    {
        Enter(level.mask);
        Assert.False(level.maskTargets.Any(t => t.activeSelf));
        Exit(level.laser);
        Assert.True(Level.Shown(level.maskTargets));
        // The expected order is the pickup sound first, then the breaking sound on leaving the
        // laser.
        Assert.Equal("maskPickUp maskBreaking", Sounds);
    }

    [Fact]
    public void TriggersChangeTheLook()
    {
        Enter(level.mask);
        Assert.Equal("foxMask", Look);
        Enter(level.box);
        Assert.Equal("explorer", Look);
        // Picking the mask again and leaving a laser must end on the explorer look.
        Enter(level.mask);
        Exit(level.laser);
        Assert.Equal("explorer", Look);
    }

    [Fact]
    public void MaskBreakingPlaysOnLeavingOnlyWithTheFlagSet()
    {
        // Without the flag, leaving the mask must play nothing.
        Exit(level.mask);
        Assert.Empty(Sounds);
        level.player.GetComponent<Spritechanger>()._maskWasCalled = true;
        Exit(level.mask);
        Assert.Equal("maskBreaking", Sounds);
    }

    [Fact]
    public void CallsChangeTheLook()
    {
        var spriteChanger = level.player.GetComponent<SpriteChanger>();
        spriteChanger.FoxMaskExplorer();
        Assert.Equal("foxMask", Look);
        spriteChanger.ExplorerSprite();
        Assert.Equal("explorer", Look);
    }

    [Fact]
    public void TeleporterLoadsTheNextLevelAfterTheDelay()
    {
        // StartCoroutine runs the routine through and sleeps out each WaitForSecondsRealtime, so
        // Enter blocks for at least the delay.
        Level.Set(level.teleporter.GetComponent<Teleporter>(), "LevelLoadDelay", 0.3f);
        var clock = Stopwatch.StartNew();
        Enter(level.teleporter);
        Assert.True(clock.Elapsed.TotalSeconds >= 0.3);
        // Level2 is build index 2, one after Level1.
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MainMenuButtonGoesSixScenesBackOnlyFromSixOrMore()
    {
        var button = level.menuButton.GetComponent<GoBackMainMenu>();
        button.PlayGame();
        // At build index 1 the active scene must not change.
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        SceneManager.LoadScene("End");
        button.PlayGame();
        // End is build index 6, and six back is index 0, MainMenu.
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }
}
