// The start: does the engine's part for the main menu and the swimming training level (build
// index 9) and prints what the game's scripts did. It builds objects, runs frames, delivers
// triggers and presses buttons; the game's logic is all in src/.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.CrossPlatformInput;

// The main menu scene.
var menu = new GameObject("menu").AddComponent<menuDelay>();
// New objects start active, so both panels are showing when the loop below first checks; the
// do-loop's first frame runs every Start before that check, and after it the loop ends once either
// panel is active, or never if both stay hidden.
menu.savedGame = new GameObject("savedGame");
menu.freshGame = new GameObject("freshGame");
var play = new GameObject("menuButtons").AddComponent<playGame>();
play.settingsPanel = new GameObject("settingsPanel");
play.creditspanel = new GameObject("creditsPanel");
play.nextSceneNumb = 9;
new GameObject("allLvlCanvas").AddComponent<progressdisplay>();

do Engine.Frame(); while (!menu.savedGame.activeSelf && !menu.freshGame.activeSelf);
// Each frame adds 1/60 s of real time, so a loop of 90 frames prints 1.5 s.
Console.WriteLine($"menu: {(menu.savedGame.activeSelf ? "savedGame" : "freshGame")} panel shown after {Time.realtimeSinceStartup:F1} s");
play.playPressed();
// A load is carried out only at a frame's end. This one frame finishes a LoadScene request, which
// starts at 0.9 progress; a LoadSceneAsync request starts at 0 and needs a second frame. The load
// empties the scene's object list, so the menu's objects stop running and every object built below
// belongs to the new scene.
Engine.Frame();
Console.WriteLine($"Play pressed: scene {SceneManager.GetActiveScene().buildIndex} loaded");

// The swimming training scene: the ground, the pond's floor, the buttons, the UI and the player.
Solid(new Vector3(0, -0.5f, 0), new Vector3(10, 1, 10));
// The pond floor's top is at y -5 and it spans z 5 to 25. The ground's top is at y 0 and its far
// edge is at z 5.
Solid(new Vector3(0, -5.5f, 15), new Vector3(10, 1, 20));
var holder = new GameObject("scriptholder");
var enter = holder.AddComponent<enterbutton>();
var exit = holder.AddComponent<exitbutton>();
var display = new GameObject("displayText").AddComponent<Text>();

// The player's box is 2 high and centred at y 1, so its bottom rests on the ground's top at y 0.
var player = new GameObject("myFPSControl") { tag = "Player" };
player.transform.position = new Vector3(0, 1, 0);
player.transform.localScale = new Vector3(1, 2, 1);
// The RequireComponent attributes on fpscontrol add a CharacterController and an AudioSource
// before fpscontrol itself; those two are what the breath script's audio source and the player
// collider below fetch.
player.AddComponent<fpscontrol>();
var camera = new GameObject("mainCamera") { tag = "MainCamera" };
camera.AddComponent<Camera>();
camera.transform.position = new Vector3(0, 1.8f, 0);
// The camera's world position is set before parenting, and the parent setter keeps it; from then
// on, each move of the player shifts the camera by the same amount.
camera.transform.parent = player.transform;
player.AddComponent<canSwimTrigger>();
var swimming = player.AddComponent<isSwimming>();
// Engine.Frame gives a disabled behaviour neither Start nor Update; its Start runs in the first
// frame after something enables it.
swimming.enabled = false;
swimming.scriptHolder = holder;
swimming.DiveSound = new AudioClip();
var health = player.AddComponent<swimHealth>();
health.swimHealthBar = new GameObject("breathBar").AddComponent<Slider>();
health.swimHealthBar.value = 1;
health.swimHealthBar.gameObject.SetActive(false);
health.healthFill = new GameObject("breathFill").AddComponent<Image>();
health.dieImage = new GameObject("dieImage").AddComponent<Image>();
health.fadeImage = new GameObject("fadeImage").AddComponent<Image>();
health.replayText = new GameObject("replayText");
health.displayText = display;
health.bubbles = new GameObject("bubbles").AddComponent<ParticleSystem>();
health.myPlayer = player;
health.playerAudio = player.GetComponent<AudioSource>();
health.itemCollectClip = new AudioClip();
var steps = player.AddComponent<swimAudioChange>();
// fpscontrol's own footstep array starts empty, because AddComponent fills null public arrays with
// empty ones, and it plays no step while that array is empty. The underwater print reads its first
// entry, so that array must have been filled by then.
steps.FootstepSounds = new[] { new AudioClip { name = "footstep" } };
steps.swimstepSounds = new[] { new AudioClip { name = "swimstep" } };
var blocks = player.AddComponent<swimBlockTriggers>();
blocks.displayText = display;
blocks.nextLevel = 10;
Collider playerCollider = player.GetComponent<CharacterController>();

// Playing as a player would: walk to the water, dive, collect three flowers, rise, leave.
Run(0.5f);
// With no rotation, forward is +z; at walk speed 5 the player moves 5/60 per frame, so reaching z
// 4 takes about 48 frames.
CrossPlatformInputManager.SetAxis("Vertical", 1);
while (player.transform.position.z < 4) Engine.Frame();
// No physics delivers triggers, so the contact is sent by hand: SendMessage calls OnTriggerEnter
// on each of the player's behaviours that defines it.
player.SendMessage("OnTriggerEnter", Trigger("nearWater"));
Run(0.1f);
Console.WriteLine($"near water: swimming {swimming.enabled}, water level {swimming.waterLevel:F1}, dive sound playing {player.GetComponent<AudioSource>().isPlaying}, breath bar shown {health.swimHealthBar.gameObject.activeSelf}");
while (player.transform.position.z < 8) Engine.Frame();
// Stopping at z 8 leaves the player past the ground's far edge at z 5, over the pond floor.
CrossPlatformInputManager.SetAxis("Vertical", 0);
// The exit button stays held until exitUp. The wait after it has no bound and runs until something
// raises the fog density to 0.02; fog starts at 0 here, because Engine.Reset is not called.
exit.exitDown();
while (RenderSettings.fogDensity < 0.02f) Engine.Frame();
Console.WriteLine($"underwater at y {player.transform.position.y:F1}: fog density {RenderSettings.fogDensity}, walk speed {player.GetComponent<fpscontrol>().m_WalkSpeed}, steps {player.GetComponent<fpscontrol>().m_FootstepSounds[0].name}");
Run(3);
exit.exitUp();
Console.WriteLine($"breath bar {health.swimHealthBar.value:F2}");
for (int flower = 0; flower < 3; flower++)
{
    // Each flower is a new trigger tagged Arrow with a flowerDisap added. Both sides of the
    // contact are sent: first the flower's behaviours get the player's collider, then the player's
    // behaviours get the flower's.
    Collider picked = Trigger("Arrow");
    picked.gameObject.AddComponent<flowerDisap>();
    picked.gameObject.SendMessage("OnTriggerEnter", playerCollider);
    player.SendMessage("OnTriggerEnter", picked);
    Console.WriteLine($"flower {flower + 1}: still shown {picked.gameObject.activeSelf}, display text: {display.text}");
    Run(1);
}
Console.WriteLine($"breath bar {health.swimHealthBar.value:F2}");
enter.enterDown();
Run(2.5f);
enter.enterUp();
Console.WriteLine($"rose to y {player.transform.position.y:F1}: fog density {RenderSettings.fogDensity}, breath bar {health.swimHealthBar.value:F2}");
// The exit trigger's contact, followed by one frame so that any LoadScene request it makes is
// finished at that frame's end.
player.SendMessage("OnTriggerEnter", Trigger("nextLevel"));
Engine.Frame();
Console.WriteLine($"at the exit: scene {SceneManager.GetActiveScene().buildIndex} loaded");

// Runs frames for a while, printing each message the scripts put on the display text.
void Run(float seconds)
{
    // Frames run while frame < seconds × 60, each one 1/60 s; 2.5 s gives 150 frames.
    for (int frame = 0; frame < seconds * 60; frame++)
    {
        string before = display.text;
        Engine.Frame();
        // Only a change to a non-empty text is printed, so a message repeated, or set and cleared
        // within one frame, is not printed.
        if (display.text != before && display.text != "") Console.WriteLine($"display text: {display.text}");
    }
}

static void Solid(Vector3 position, Vector3 size)
{
    var solid = new GameObject("solid");
    solid.transform.position = position;
    solid.transform.localScale = size;
    solid.AddComponent<Collider>();
}

static Collider Trigger(string tag)
{
    // The collider is named and tagged alike. isTrigger keeps Move from standing on it, and it
    // sits at the origin with unit size, so it acts only through contacts sent by hand.
    var collider = new GameObject(tag) { tag = tag }.AddComponent<Collider>();
    collider.isTrigger = true;
    return collider;
}
