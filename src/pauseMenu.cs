/*
 * Drives an in-level pause menu from UI button calls. Pausing sets Time.timeScale to 0, hides the
 * keypad canvas through its CanvasGroup alpha and shows the pause canvas, and resuming reverses
 * each of those steps. Settings swaps between the main and settings panels, and three methods pick
 * quality levels 0, 2 and 5. Restart plays a rewarded ad whose result either reloads this scene or
 * quits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class pauseMenu : MonoBehaviour {

    public Canvas pauseCanvas;
    public GameObject mainPausePanel;
    public GameObject settingsPanel;

    public Canvas keypad;
    public int thisSceneNumber;

    public void pausepressed ()
    {
        Time.timeScale = 0f;

        // Alpha 0 only makes the keypad invisible, and this needs a CanvasGroup on the keypad
        // object.
        keypad.gameObject.GetComponent<CanvasGroup>().alpha = 0;

        pauseCanvas.gameObject.SetActive(true);
    }

    public void resumepressed ()
    {
        Time.timeScale = 1f;
        keypad.gameObject.GetComponent<CanvasGroup>().alpha = 1;

        pauseCanvas.gameObject.SetActive(false);
    }

    public void restartpressed()
    {
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions { resultCallback = HandleAdResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    public void settingsPressed ()
    {
        mainPausePanel.gameObject.SetActive(false);
        settingsPanel.gameObject.SetActive(true);
    }

    public void pauseBackPressed ()
    {
        settingsPanel.gameObject.SetActive(false);
        mainPausePanel.gameObject.SetActive(true);
    }

    public void quitLevel ()
    {
        // Restores normal time first, since the static timeScale carries over into the loaded menu
        // scene.
        Time.timeScale = 1f;
        SceneManager.LoadScene("MainMenu");
    }

    public void loww ()
    {
        QualitySettings.SetQualityLevel(0);
    }
    public void mediumm()
    {
        QualitySettings.SetQualityLevel(2);
    }
    public void highh()
    {
        QualitySettings.SetQualityLevel(5);
    }
    private void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Time.timeScale = 1f;
                SceneManager.LoadScene(thisSceneNumber);
                break;
            case ShowResult.Skipped:
                Application.Quit();
                break;
            case ShowResult.Failed:
                Application.Quit();
                break;
        }
    }
}
