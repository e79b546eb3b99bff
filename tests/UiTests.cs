/*
 * Checks the game's UI scripts by building each component with only the objects it references,
 * calling its button or lifecycle methods, and asserting on `Time.timeScale`, panel visibility,
 * the active scene and graphic state. `Pause` and `LevelStart` build the pause menu and the
 * level-start script that several tests share. The pause tests and the ad theory read shared
 * static state: the time scale, the loaded scene, and the `Advertisement` ready flag and result.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class UiTests : GameTest
{
    static pauseMenu Pause()
    {
        var pause = Add<pauseMenu>();
        pause.pauseCanvas = Add<Canvas>("pauseCanvas");
        // The canvas starts hidden, so its becoming active after pausing shows that `pausepressed`
        // enabled it.
        pause.pauseCanvas.gameObject.SetActive(false);
        pause.mainPausePanel = new GameObject("mainPausePanel");
        pause.settingsPanel = Inactive("settingsPanel");
        pause.keypad = Add<Canvas>("keypad");
        // A `CanvasGroup` is added because the tests read its alpha, which is 0 while paused and 1
        // after resuming.
        pause.keypad.gameObject.AddComponent<CanvasGroup>();
        // Scene 9 is the build index the restart check expects to be loaded after
        // `restartpressed`.
        pause.thisSceneNumber = 9;
        return pause;
    }

    [Fact]
    public void PauseMenuStopsTimeAndItsButtonsResumeRestartAndQuit()
    {
        pauseMenu pause = Pause();
        pause.pausepressed();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, pause.keypad.GetComponent<CanvasGroup>().alpha);
        Assert.True(pause.pauseCanvas.gameObject.activeSelf);
        pause.settingsPressed();
        Assert.False(pause.mainPausePanel.activeSelf);
        Assert.True(pause.settingsPanel.activeSelf);
        pause.pauseBackPressed();
        Assert.True(pause.mainPausePanel.activeSelf);
        Assert.False(pause.settingsPanel.activeSelf);
        AssertQualityButtons(pause.loww, pause.mediumm, pause.highh);
        pause.resumepressed();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, pause.keypad.GetComponent<CanvasGroup>().alpha);
        Assert.False(pause.pauseCanvas.gameObject.activeSelf);

        // The menu is paused again before each of restart and quit, so both buttons are checked
        // from a paused state and must bring the time scale back to 1.
        pause.pausepressed();
        pause.restartpressed();
        Assert.Equal(1, Time.timeScale);
        Engine.Frame();
        Assert.Equal(9, SceneManager.GetActiveScene().buildIndex);
        pause.pausepressed();
        pause.quitLevel();
        Engine.Frame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// In all three cases the test expects the time scale to stay 0 and build index 0 to stay
    /// active. A quit is counted only when an ad was ready but came back skipped or failed.
    /// </summary>
    [Theory]
    [InlineData(false, ShowResult.Finished, 0)]
    [InlineData(true, ShowResult.Skipped, 1)]
    [InlineData(true, ShowResult.Failed, 1)]
    public void RestartQuitsOnASkippedOrFailedAdAndDoesNothingWithoutOne(bool ready, ShowResult result, int expectedQuits)
    {
        Advertisement.ready = ready;
        Advertisement.result = result;
        pauseMenu pause = Pause();
        pause.pausepressed();
        pause.restartpressed();
        Engine.Frame();
        Assert.Equal(expectedQuits, quits);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    static swimLvlStart LevelStart()
    {
        var start = Add<swimLvlStart>();
        start.controlHintPanel = new GameObject("controlHintPanel");
        start.displayText = Add<Text>("displayText").gameObject;
        start.displayText.GetComponent<Text>().text = "Collect three flowers";
        start.levelStartText = Inactive("levelStartText");
        return start;
    }

    [Fact]
    public void LevelStartTextShowsAfterASecondThenTheHintsClear()
    {
        swimLvlStart start = LevelStart();
        // 0.9 and then a further 0.2 give a total of 1.1, so visibility is checked once before and
        // once after the one-second mark.
        Run(0.9f);
        Assert.False(start.levelStartText.activeSelf);
        Run(0.2f);
        Assert.True(start.levelStartText.activeSelf);
        // After three more, the test expects both panels hidden and the objective text emptied to
        // "".
        Run(3);
        Assert.False(start.levelStartText.activeSelf || start.controlHintPanel.activeSelf);
        Assert.Equal("", start.displayText.GetComponent<Text>().text);
    }

    [Fact]
    public void PauseHoldsScaledTimeAndTheCoroutinesWaitingOnIt()
    {
        pauseMenu pause = Pause();
        swimLvlStart start = LevelStart();
        pause.pausepressed();
        // With time stopped, five units of running leave `Time.time` at 0 and the start text
        // hidden. After resuming, 1.1 units are enough to show it, so the wait counts only
        // unpaused time.
        Run(5);
        Assert.Equal(0, Time.time);
        Assert.False(start.levelStartText.activeSelf);
        pause.resumepressed();
        Run(1.1f);
        Assert.True(start.levelStartText.activeSelf);
    }

    [Fact]
    public void HintPanelStartsHiddenAndOpensAndCloses()
    {
        var hint = Add<hintButton>();
        hint.objectiveHintPanel = new GameObject("hintPanel");
        Engine.Frame();
        Assert.False(hint.objectiveHintPanel.activeSelf);
        hint.hintPressed();
        Assert.True(hint.objectiveHintPanel.activeSelf);
        hint.hintClosed();
        Assert.False(hint.objectiveHintPanel.activeSelf);
    }

    [Fact]
    public void MenuPicturesBlendTheirColourAndLoopTheirImages()
    {
        var image = Add<Image>();
        var raw = Add<RawImage>();
        // The same fade settings go on an `Image` and a `RawImage`, and the two type flags record
        // which kind each component drives.
        foreach (var (graphic, fading) in new[] { (image as Graphic, image.gameObject.AddComponent<imageFading>()), (raw, raw.gameObject.AddComponent<imageFading>()) })
        {
            fading.isImageSprite = graphic is Image;
            fading.isRawImage = graphic is RawImage;
            fading.loopTime = 1;
            fading.extremeColor = Color.red;
            fading.centerColor = Color.cyan;
        }
        var looping = raw.gameObject.AddComponent<imageLooping>();
        looping.loopTime = 1;
        looping.imageSequence = new[] { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() };
        Engine.Frame();
        Assert.Same(looping.imageSequence[0], raw.texture);
        // After one frame the colour has moved 1/30 of the way from red toward cyan. The raw image
        // is on sequence texture 0.
        Assert.Equal(Color.Lerp(Color.red, Color.cyan, 1 / 30f), image.color);
        Run(29 / 60f);
        Assert.Equal(Color.cyan, image.color);
        Assert.Equal(Color.cyan, raw.color);
        Assert.Same(looping.imageSequence[1], raw.texture);
        // By this point the colour has moved back to 2/30 from red, and the loop has advanced to
        // texture 3 of 4.
        Run(30 / 60f);
        Assert.Equal(Color.Lerp(Color.red, Color.cyan, 2 / 30f), raw.color);
        Assert.Same(looping.imageSequence[3], raw.texture);
    }

    [Fact]
    public void MovieHolderGetsAnAudioSource()
    {
        // Adding `moviePlayer` alone is expected to leave an `AudioSource` on the same object.
        Assert.NotNull(Add<moviePlayer>().GetComponent<AudioSource>());
    }
}
