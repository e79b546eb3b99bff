/*
 * Tests the intro and palace scripts, which are driven by elapsed time and by tagged trigger
 * contacts: the prince intro camera swap, the return greeting, the palace triggers, the priest's
 * dialogue and the scene gates. Each test builds only the objects a script references, then
 * advances time with Run or Engine.Frame and checks active flags, texts and the active scene.
 * Waits are split to straddle each threshold, so 9.9 then 0.2 seconds brackets a change at ten
 * seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class IntroTests : GameTest
{
    /// <summary>
    /// The controls start hidden at alpha 0. The scripts hand control over by raising alpha to 1,
    /// which the tests check.
    /// </summary>
    static Canvas HiddenControls()
    {
        var controls = Add<Canvas>("controls");
        controls.gameObject.AddComponent<CanvasGroup>().alpha = 0;
        return controls;
    }

    [Fact]
    public void PrinceIntroSwitchesToThePlayerCameraThenHandsOverTheControls()
    {
        var intro = Add<princeIntroSwitch>();
        intro.touchblockpanel = Inactive("touchblock");
        intro.introCam = new GameObject("introCam");
        intro.introLight = new GameObject("introLight");
        intro.myfpscam = Inactive("fpsCam");
        intro.regularlight = Inactive("regularLight");
        intro.blackscreen = Inactive("blackscreen");
        intro.startText = Add<Text>();
        intro.controlercanvas = HiddenControls();
        // 594 frames leaves the view switch still pending. The next 12 frames cross it, so the
        // switch falls between 9.9 and 10.1 seconds.
        Run(9.9f);
        Assert.True(intro.touchblockpanel.activeSelf);
        Assert.False(intro.blackscreen.activeSelf);

        Run(0.2f);
        Assert.True(intro.blackscreen.activeSelf && intro.regularlight.activeSelf && intro.myfpscam.activeSelf);
        Assert.False(intro.introCam.activeSelf || intro.introLight.activeSelf);
        // By about 14.1 seconds the black screen is off again and the objective text is shown.
        Run(4);
        Assert.False(intro.blackscreen.activeSelf);
        Assert.Contains("Meet Kattappa at the Main Hall Entrance", intro.startText.text);
        // By about 20.1 seconds the text is emptied and hidden, the touch block lifts and the
        // controls reach full alpha.
        Run(6);
        Assert.False(intro.touchblockpanel.activeSelf || intro.startText.gameObject.activeSelf);
        Assert.Equal("", intro.startText.text);
        Assert.Equal(1, intro.controlercanvas.GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void PrinceReturnThanksThenSendsToKattappa()
    {
        var back = Add<princeReturnIntro>();
        back.displayText = Add<Text>();
        back.displayText.gameObject.SetActive(false);
        back.fpsControl = HiddenControls();
        // A single frame is enough for the thanks to appear on the text the test hid.
        Engine.Frame();
        Assert.Equal("Thank you Prince", back.displayText.text);
        Assert.True(back.displayText.gameObject.activeSelf);
        // Measured from that first frame, the controls show by 2.5 seconds, the text changes by 4
        // seconds and the text hides by 6 seconds.
        Run(2.5f);
        Assert.Equal(1, back.fpsControl.GetComponent<CanvasGroup>().alpha);
        Run(1.5f);
        Assert.Equal("Meet Kattappa", back.displayText.text);
        Run(2);
        Assert.False(back.displayText.gameObject.activeSelf);
    }

    [Fact]
    public void PalaceTriggersSetTheViewTheIconsAndTheTrainingScene()
    {
        var triggers = Add<introTriggers>();
        triggers.myfpscam = Add<Camera>();
        triggers.trainingText = Add<Text>();
        triggers.trainingText.gameObject.SetActive(false);
        triggers.priestTalk = new GameObject("priestTalk");
        triggers.lockedIcon = Inactive("lockedIcon");
        triggers.nextSceneNumb = 3;
        // Here nearWater and outofWater set the far clip plane to 100000 and 1000. In swapTriggers
        // the same tags load scenes, so a tag's effect depends on the script that receives it.
        Touch(triggers, "nearWater");
        Assert.Equal(100000, triggers.myfpscam.farClipPlane);
        Touch(triggers, "outofWater");
        Assert.Equal(1000, triggers.myfpscam.farClipPlane);
        // neutral hides the priest's talk object and enemy shows it again.
        Touch(triggers, "neutral");
        Assert.False(triggers.priestTalk.activeSelf);
        Touch(triggers, "enemy");
        Assert.True(triggers.priestTalk.activeSelf);
        Touch(triggers, "block");
        Assert.True(triggers.lockedIcon.activeSelf);
        Touch(triggers, "blockexit");
        Assert.False(triggers.lockedIcon.activeSelf);

        // nextLevel shows the training text and loads nextSceneNumb about three seconds later: the
        // scene is still 0 at 2.9 seconds and is 3 at 3.1 seconds.
        Touch(triggers, "nextLevel");
        Assert.True(triggers.trainingText.gameObject.activeSelf);
        Assert.Equal("It's time for your Training My Little Prince", triggers.trainingText.text);
        Run(2.9f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(0.2f);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void PriestRevealsHisRequestAndYesEntersThePreloadedScene()
    {
        var priest = Add<priestTalking>();
        priest.talkScreenPanel = Inactive("talkPanel");
        priest.displayText = Add<Text>();
        priest.yesButton = Inactive("yes");
        priest.noButton = Inactive("no");
        Run(2.1f);
        priest.priesttalkDown();
        Assert.True(priest.talkScreenPanel.activeSelf);
        // Counted from the press, "Hey," shows by 0.8 seconds, the full request by 2.8 seconds,
        // and both buttons only by 4.3 seconds.
        Run(0.8f);
        Assert.Equal("Hey,", priest.displayText.text);
        Run(2);
        Assert.Equal("Hey,young Prince will you fetch me 3 flowers from the temple's pond for my pooja", priest.displayText.text);
        Assert.False(priest.yesButton.activeSelf);
        Run(1.5f);
        Assert.True(priest.yesButton.activeSelf && priest.noButton.activeSelf);

        // Cancel empties the text and hides the panel and both buttons. A second later the scene
        // is still 0, so cancelling starts no load.
        priest.talkCanceled();
        Assert.Equal("", priest.displayText.text);
        Assert.False(priest.talkScreenPanel.activeSelf || priest.yesButton.activeSelf || priest.noButton.activeSelf);
        Run(1);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        // Unlike the training trigger's delay, yes switches to scene 9 within one frame.
        priest.yespressed();
        Engine.Frame();
        Assert.Equal(9, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SceneGatesLoadTheForestAndTheKingdomAndShowTheLock()
    {
        var gates = Add<swapTriggers>();
        gates.lockedIcon = Inactive("lockedIcon");
        Touch(gates, "block");
        Assert.True(gates.lockedIcon.activeSelf);
        Touch(gates, "blockexit");
        Assert.False(gates.lockedIcon.activeSelf);

        // nearWater loads the forest by name and clears the static isOutside. The test sets it
        // back to true before the other gate, as the base constructor does for each test.
        Touch(gates, "nearWater");
        Engine.Frame();
        Assert.Equal("forest", SceneManager.GetActiveScene().name);
        Assert.False(swapTriggers.isOutside);
        swapTriggers.isOutside = true;
        Touch(gates, "outofWater");
        Engine.Frame();
        Assert.Equal("outsideKingdom", SceneManager.GetActiveScene().name);
        Assert.False(swapTriggers.isOutside);
    }
}
