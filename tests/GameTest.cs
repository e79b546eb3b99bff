/*
 * Gives every xUnit test class a common start: the constructor resets the engine, deletes the save
 * file and puts the game's static progress, flower count and outside flag back to fresh values.
 * xUnit builds a new instance for each test, so this runs before every test. The helpers build
 * components on new objects, step the engine at 60 frames per second, and fake trigger contacts
 * through SendMessage. SwimPlayer wires the swimming level's player, buttons and UI the way the
 * scene does. quits counts Application.quitting events so that tests can expect a quit or no quit.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and the game's static fields as a fresh start leaves them.</summary>
public abstract class GameTest
{
    /// <summary>
    /// Starts at 0 in every instance and rises once per quitting event raised during the test.
    /// </summary>
    protected int quits;

    protected GameTest()
    {
        Engine.Reset();
        Application.quitting += () => quits++;
        // With the file gone, menu and progress code see no saved level. File.Delete raises no
        // error when only the file itself is missing.
        File.Delete(Application.persistentDataPath + "/sceneNumb.dat");
        completeGameProgress.pickComplete = completeGameProgress.introComplete = completeGameProgress.swimComplete = false;
        completeGameProgress.archeryComplete = completeGameProgress.swordComplete = false;
        completeGameProgress.forestComplete = completeGameProgress.caveComplete = false;
        completeGameProgress.currentlvl = 0;
        swimHealth.flowerArea = true;
        // flowersCount is private and static, so reflection is the only way to zero it, and null
        // is the target for a static field. If the field is renamed, GetField returns null and
        // every test fails here.
        typeof(swimHealth).GetField("flowersCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        swapTriggers.isOutside = true;
    }

    /// <summary>
    /// Each call makes a new GameObject, so components added this way never share an object.
    /// </summary>
    protected static T Add<T>(string name = "object") where T : Component => new GameObject(name).AddComponent<T>();

    protected static GameObject Inactive(string name)
    {
        var panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    protected static void Run(float seconds)
    {
        // Frames are 60 per second, rounded: Run(0.2f) gives 12 frames and Run(9.9f) gives 594.
        // Tests split waits this way to land just before and just after a script's time threshold.
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++) Engine.Frame();
    }

    protected static Collider Tagged(string tag)
    {
        // The object is named after its tag and its collider is a trigger, standing for a zone
        // that scripts tell apart by tag.
        var collider = new GameObject(tag) { tag = tag }.AddComponent<Collider>();
        collider.isTrigger = true;
        return collider;
    }

    /// <summary>The low, medium and high buttons set quality levels 0, 2 and 5.</summary>
    protected static void AssertQualityButtons(Action low, Action medium, Action high)
    {
        low();
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        medium();
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        high();
        Assert.Equal(5, QualitySettings.GetQualityLevel());
    }

    /// <summary>
    /// Calls OnTriggerEnter on the target's object with a fresh trigger tagged tag, as if the
    /// target had entered that zone. No physics or overlap is involved.
    /// </summary>
    protected static void Touch(Component target, string tag) => target.gameObject.SendMessage("OnTriggerEnter", Tagged(tag));

    /// <summary>The swimming training's player, its buttons and UI, linked as the level links them.</summary>
    protected class SwimPlayer
    {
        public readonly GameObject player = new GameObject("myFPSControl") { tag = "Player" };
        public readonly enterbutton enter;
        public readonly exitbutton exit;
        public readonly fpscontrol control;
        public readonly isSwimming swimming;
        public readonly swimHealth health;
        public readonly swimBlockTriggers blocks;
        public readonly Text display = Add<Text>("displayText");
        /// <summary>
        /// Looked up on each access, so it returns whatever AudioSource the player carries at the
        /// time of the call.
        /// </summary>
        public AudioSource audio => player.GetComponent<AudioSource>();

        public SwimPlayer(float y = 1)
        {
            var holder = new GameObject("scriptholder");
            enter = holder.AddComponent<enterbutton>();
            exit = holder.AddComponent<exitbutton>();
            player.transform.position = new Vector3(0, y, 0);
            player.transform.localScale = new Vector3(1, 2, 1);
            control = player.AddComponent<fpscontrol>();
            player.AddComponent<canSwimTrigger>();
            swimming = player.AddComponent<isSwimming>();
            // Swimming starts off. A nearWater touch turns it on, as
            // SwimmingTurnsOnOncePerVisitToTheWater checks.
            swimming.enabled = false;
            swimming.scriptHolder = holder;
            swimming.DiveSound = new AudioClip();
            health = player.AddComponent<swimHealth>();
            health.swimHealthBar = Add<Slider>("breathBar");
            // The breath bar starts full. The drowning tests drain it from 1 down to 0.
            health.swimHealthBar.value = 1;
            health.healthFill = Add<Image>();
            health.dieImage = Add<Image>();
            health.fadeImage = Add<Image>();
            health.replayText = Inactive("replayText");
            health.displayText = display;
            health.bubbles = Add<ParticleSystem>();
            health.myPlayer = player;
            health.playerAudio = audio;
            health.itemCollectClip = new AudioClip();
            blocks = player.AddComponent<swimBlockTriggers>();
            blocks.displayText = display;
            // 10 is the build index that ThreeFlowersOpenTheExit expects after the nextLevel
            // trigger.
            blocks.nextLevel = 10;
        }

        /// <summary>Holds the player at a height, as if resting there.</summary>
        public void Hold(float y)
        {
            // fpscontrol is disabled so that its movement cannot shift the height set next. A test
            // that wants movement must enable control again, as the dive test does.
            control.enabled = false;
            player.transform.position = new Vector3(0, y, 0);
        }

        public void Touch(string tag) => GameTest.Touch(player.transform, tag);
    }
}
