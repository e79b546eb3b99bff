/*
 * Tests the swimming training. Touching nearWater turns swimming on; height then sets speeds, fog
 * and the underwater animation; breath drains deep down and refills near the surface; drowning
 * ends in an ad; and three flowers open the exit. Hold pins the player at a height with control
 * off. Depths are measured from the water level recorded when swimming turns on, which is two
 * below the player's height: at y 1 it is -1, at y -3 it is -5.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class SwimTests : GameTest
{
    readonly SwimPlayer swim;

    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own SwimPlayer, built
    /// after the base constructor's reset.
    /// </summary>
    public SwimTests() => swim = new SwimPlayer();

    [Fact]
    public void SwimmingSlowsThePlayerInTheWaterAndTheButtonsDiveAndRise()
    {
        var model = Add<Animator>("swimModel");
        model.gameObject.AddComponent<swimAnim>().player = swim.player;
        var steps = swim.player.AddComponent<swimAudioChange>();
        steps.swimstepSounds = new[] { new AudioClip() };
        swim.Hold(1);
        Engine.Frame();
        swim.Touch("nearWater");
        Assert.True(swim.swimming.enabled);
        Assert.Equal(-1, swim.swimming.waterLevel);
        Engine.Frame();
        Assert.Same(swim.swimming.DiveSound, swim.audio.clip);
        Assert.True(swim.audio.isPlaying);
        // While swimming, fpscontrol plays the swim clips as footsteps. Leaving the water gives it
        // steps.FootstepSounds back.
        Assert.Same(steps.swimstepSounds, swim.control.m_FootstepSounds);

        // At -1.8, which is 0.8 below the water level, the swim speeds 1, 2 and 1 and gravity 0.05
        // apply, and the model is underwater. The fog stays light at 0.002.
        swim.Hold(-1.8f);
        Engine.Frame();
        Assert.Equal((1f, 2f, 1f, 0.05f), (swim.control.m_WalkSpeed, swim.control.m_RunSpeed, swim.control.m_JumpSpeed, swim.control.m_GravityMultiplier));
        Assert.Equal(0.002f, RenderSettings.fogDensity);
        Assert.True(model.GetBool("underWater"));

        swim.Hold(-3);
        // At -3 the fog turns dense and blue, and holding exit sets a downward speed of -2.
        swim.exit.exitDown();
        Engine.Frame();
        Assert.Equal(0.025f, RenderSettings.fogDensity);
        Assert.Equal(new Color(0, 0.4f, 0.7f, 0.6f), RenderSettings.fogColor);
        Assert.Equal(-2, swim.control.m_MoveDir.y);
        swim.exit.exitUp();
        swim.enter.enterDown();
        swim.control.enabled = true;
        // With enter held from -3, 24 frames lift the player to between -2.7 and -2.5, about one
        // unit per second.
        Run(0.4f);
        Assert.InRange(swim.player.transform.position.y, -2.7f, -2.5f);

        // Back at y 1, above the water, the land values return: walk 5, run 10, jump 10, gravity
        // 2.
        swim.Hold(1);
        Engine.Frame();
        Assert.Equal(0.002f, RenderSettings.fogDensity);
        Assert.Equal((5f, 10f, 10f, 2f), (swim.control.m_WalkSpeed, swim.control.m_RunSpeed, swim.control.m_JumpSpeed, swim.control.m_GravityMultiplier));
        Assert.False(model.GetBool("underWater"));
        swim.Touch("outofWater");
        Engine.Frame();
        Assert.False(swim.swimming.enabled);
        Assert.Same(steps.FootstepSounds, swim.control.m_FootstepSounds);
    }

    [Fact]
    public void SwimmingTurnsOnOncePerVisitToTheWater()
    {
        swim.Hold(1);
        swim.Touch("nearWater");
        swim.Hold(-3);
        // A second nearWater touch while swimming keeps -1, so only the first touch of a visit
        // records the level. After outofWater, a touch at -3 records -5.
        swim.Touch("nearWater");
        Assert.Equal(-1, swim.swimming.waterLevel);
        swim.Touch("outofWater");
        Assert.False(swim.swimming.enabled);
        swim.Touch("nearWater");
        Assert.True(swim.swimming.enabled);
        Assert.Equal(-5, swim.swimming.waterLevel);
    }

    [Theory]
    [InlineData(ShowResult.Finished)]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void BreathDrainsDeepUnderwaterAndDrowningRestartsTheLevelAfterAnAd(ShowResult result)
    {
        Advertisement.result = result;
        swim.health.swimHealthBar.gameObject.SetActive(false);
        swim.Hold(1);
        swim.Touch("nearWater");
        Assert.True(swim.health.swimHealthBar.gameObject.activeSelf);
        // At -2.1, 1.1 below the water level, breath drains. After 10.2 seconds about half is
        // left, so a full bar lasts roughly 20 seconds.
        swim.Hold(-2.1f);
        Run(10.2f);
        float breath = swim.health.swimHealthBar.value;
        Assert.InRange(breath, 0.48f, 0.5f);
        // The fill colour runs from cyan at full breath to red at none.
        Assert.Equal(Color.Lerp(Color.red, Color.cyan, breath), swim.health.healthFill.color);
        Assert.True(swim.health.fadeImage.gameObject.activeSelf);
        Assert.False(swim.health.bubbles.isPlaying);
        // Bubbles start somewhere between 10.2 and 16.2 seconds down. By 20.2 seconds the breath
        // is 0 and the death image shows.
        Run(6);
        Assert.True(swim.health.bubbles.isPlaying);
        Run(4);
        Assert.Equal(0, swim.health.swimHealthBar.value);
        Assert.True(swim.health.dieImage.gameObject.activeSelf);
        Run(2);
        Assert.True(swim.health.replayText.activeSelf);

        // About four seconds after the replay text, the ad's result decides: a finished ad reloads
        // SwimmingTraining, and any other result quits once and leaves the active scene's name
        // null.
        Run(4.1f);
        bool finished = result == ShowResult.Finished;
        Assert.Equal(finished ? 0 : 1, quits);
        Assert.Equal(finished ? "SwimmingTraining" : null, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BreathRefillsWithinOneUnitOfTheSurfaceAndTheBarHidesOutOfWater()
    {
        swim.Hold(1);
        swim.Touch("nearWater");
        swim.Hold(-2.1f);
        Run(16.2f);
        Assert.True(swim.health.bubbles.isPlaying);
        // -2 is exactly one unit below the water level, inside the refill band, so breath returns
        // to 1 and cyan in one frame.
        swim.Hold(-2);
        Engine.Frame();
        Assert.Equal(1, swim.health.swimHealthBar.value);
        Assert.Equal(Color.cyan, swim.health.healthFill.color);
        // Bubbles and the fade turn off one frame after the refill, not in the same frame.
        Engine.Frame();
        Assert.False(swim.health.bubbles.isPlaying || swim.health.fadeImage.gameObject.activeSelf);
        // Leaving the water hides the breath bar that nearWater showed.
        swim.Touch("outofWater");
        Assert.False(swim.health.swimHealthBar.gameObject.activeSelf);
    }

    [Fact]
    public void ThreeFlowersOpenTheExit()
    {
        swim.Hold(1);
        Engine.Frame();
        swim.Touch("block");
        Assert.Equal("Dont leave my liege,Please bring flowers", swim.display.text);
        swim.Touch("blockexit");
        Assert.Equal("", swim.display.text);
        for (int flower = 0; flower < 3; flower++)
        {
            Collider picked = Tagged("Arrow");
            // The flower is told the player touched it, then the player is told it touched the
            // flower. The flower hides, the message shows and the collect clip is set.
            picked.gameObject.AddComponent<flowerDisap>().gameObject.SendMessage("OnTriggerEnter", swim.player.GetComponent<CharacterController>());
            swim.player.SendMessage("OnTriggerEnter", picked);
            Assert.False(picked.gameObject.activeSelf);
            Assert.Equal("flower collected", swim.display.text);
            Assert.Same(swim.health.itemCollectClip, swim.audio.clip);
            Engine.Frame();
        }
        // The third flower replaces the message with the priest prompt, which clears after about
        // three seconds.
        Assert.Equal("All flowers collected. Meet the priest", swim.display.text);
        Run(3.1f);
        Assert.Equal("", swim.display.text);
        // With three flowers, nextLevel loads blocks.nextLevel, scene 10.
        swim.Touch("nextLevel");
        Engine.Frame();
        Assert.Equal(10, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TheExitStaysShutBeforeThreeFlowersAndAFourthDoesNotCount()
    {
        swim.Hold(1);
        // Plain Arrow triggers count as flowers without any flower object.
        swim.Touch("Arrow");
        swim.Touch("Arrow");
        Engine.Frame();
        swim.Touch("nextLevel");
        Engine.Frame();
        // Two flowers are not enough: the warning shows and the scene stays 0.
        Assert.Equal("Not enough flowers, bring back more.", swim.display.text);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);

        swim.Touch("Arrow");
        Run(3.1f);
        // The clip is cleared first, so the null check shows that the fourth flower plays nothing,
        // and the empty text shows it sets no message.
        swim.audio.clip = null;
        swim.Touch("Arrow");
        Assert.Equal("", swim.display.text);
        Assert.Null(swim.audio.clip);
    }
}
