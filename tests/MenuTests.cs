/*
 * Tests the main menu and loading scripts: which menu panel appears, going by the save file and
 * network reachability; how an ad's outcome decides a quit; what the play button resets; the
 * per-level progress flags; and the loading bar. SaveGame writes the same file the base
 * constructor deletes, so only tests that call it have a saved level. Advertisement.result fixes
 * the ad outcome that the menu sees.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Both panels start active, so each test checks which one the menu switches off.
    /// </summary>
    static menuDelay Menu()
    {
        var menu = Add<menuDelay>("menu");
        menu.savedGame = new GameObject("savedGame");
        menu.freshGame = new GameObject("freshGame");
        return menu;
    }

    /// <summary>
    /// The level number is stored as plain text, for example "8".
    /// </summary>
    static void SaveGame(string level) => File.WriteAllText(Application.persistentDataPath + "/sceneNumb.dat", level);

    [Fact]
    public void MenuShowsTheFreshGamePanelFourSecondsAfterTheNetworkIsReachable()
    {
        // While offline, the fresh-game panel stays hidden through ten seconds. The four-second
        // delay counts only from when the network becomes reachable, so the panel appears between
        // 3.9 and 4.1 seconds after that.
        Application.internetReachability = NetworkReachability.NotReachable;
        menuDelay menu = Menu();
        Run(10);
        Assert.False(menu.freshGame.activeSelf);

        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        Run(3.9f);
        Assert.False(menu.freshGame.activeSelf);
        Run(0.2f);
        Assert.True(menu.freshGame.activeSelf);
        Assert.False(menu.savedGame.activeSelf);
    }

    [Theory]
    [InlineData(ShowResult.Finished, 0)]
    [InlineData(ShowResult.Skipped, 1)]
    [InlineData(ShowResult.Failed, 1)]
    public void SavedGameShowsItsPanelAndAnAdThatQuitsUnlessFinished(ShowResult result, int expectedQuits)
    {
        // Saved level 8 makes the menu show the saved panel by 4.1 seconds. Only a finished ad
        // leaves quits at 0; a skipped or failed ad quits once.
        SaveGame("8");
        Advertisement.result = result;
        menuDelay menu = Menu();
        Run(4.1f);
        Assert.True(menu.savedGame.activeSelf);
        Assert.False(menu.freshGame.activeSelf);
        Assert.Equal(expectedQuits, quits);
    }

    [Fact]
    public void PlayClearsTheProgressAndLoadsTheNextScene()
    {
        // Saved level 12 is read into prevSavedLvl on the first frame.
        SaveGame("12");
        var play = Add<playGame>();
        play.settingsPanel = Inactive("settings");
        play.creditspanel = Inactive("credits");
        play.nextSceneNumb = 9;
        var progress = Add<progressdisplay>("allLvlCanvas");
        completeGameProgress.pickComplete = completeGameProgress.archeryComplete = true;
        completeGameProgress.swordComplete = completeGameProgress.swimComplete = completeGameProgress.introComplete = true;
        Engine.Frame();
        Assert.Equal(12, progress.prevSavedLvl);

        play.settingspressed();
        Assert.True(play.settingsPanel.activeSelf);
        play.settingsOff();
        Assert.False(play.settingsPanel.activeSelf);
        play.creditsOn();
        Assert.True(play.creditspanel.activeSelf);
        play.creditsOff();
        Assert.False(play.creditspanel.activeSelf);
        AssertQualityButtons(play.loww, play.mediumm, play.highh);
        // Quitting raises Application.quitting once, which the base class counts.
        play.quitpressed();
        Assert.Equal(1, quits);

        // Play resets prevSavedLvl to 0 and clears the progress flags, but leaves introComplete
        // true, then loads nextSceneNumb 9 by the next frame.
        play.playPressed();
        Engine.Frame();
        Assert.Equal(0, progress.prevSavedLvl);
        Assert.False(completeGameProgress.pickComplete || completeGameProgress.archeryComplete);
        Assert.False(completeGameProgress.swordComplete || completeGameProgress.swimComplete);
        Assert.True(completeGameProgress.introComplete);
        Assert.Equal(9, SceneManager.GetActiveScene().buildIndex);
    }

    [Theory]
    [InlineData(6, "pickComplete")]
    [InlineData(7, "introComplete")]
    [InlineData(8, "archeryComplete")]
    [InlineData(10, "swimComplete")]
    [InlineData(12, "swordComplete")]
    [InlineData(14, "forestComplete")]
    [InlineData(15, "caveComplete")]
    [InlineData(9, null)]
    public void StartingALevelRecordsItAndSetsItsFlag(int level, string flag)
    {
        Add<completeGameProgress>().thisLvlNumb = level;
        Engine.Frame();
        Assert.Equal(level, completeGameProgress.currentlvl);
        // Every public static bool is checked by reflection, so a flag added later must also stay
        // false unless it is the expected one.
        foreach (var field in typeof(completeGameProgress).GetFields(BindingFlags.Public | BindingFlags.Static))
            if (field.FieldType == typeof(bool)) Assert.Equal(field.Name == flag, (bool)field.GetValue(null));
    }

    [Fact]
    public void ProgressBarFollowsTheLoadUntilTheNextLevelIsActive()
    {
        var bar = Add<progressBar>();
        bar.loadingScreen = Inactive("loadingScreen");
        bar.loadingBar = Add<Slider>();
        bar.loadingBar.gameObject.SetActive(false);
        bar.loadingText = Add<Text>();
        bar.loadingText.gameObject.SetActive(false);
        bar.nextLevelNumb = 5;
        // The first frame shows the screen, the bar and the text with the bar at 0. The next frame
        // shows 0.9 with scene 5 already active; 0.9 is where Unity's AsyncOperation.progress
        // stops until a scene is activated.
        Engine.Frame();
        Assert.True(bar.loadingScreen.activeSelf && bar.loadingBar.gameObject.activeSelf && bar.loadingText.gameObject.activeSelf);
        Assert.Equal(0, bar.loadingBar.value);
        Engine.Frame();
        Assert.Equal(0.9f, bar.loadingBar.value);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void LoadNextLevelLoadsSceneTwelve()
    {
        // The script picks scene 12 itself, since the test sets no field.
        Add<loadnextLevel>();
        Engine.Frame();
        Assert.Equal(12, SceneManager.GetActiveScene().buildIndex);
    }
}
