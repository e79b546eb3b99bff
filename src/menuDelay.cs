/*
 * Decides which start-menu panel to show. Both panels start hidden, and once Update sees any
 * network reachability it starts a single four-second real-time delay. After that delay it shows
 * savedGame if the saved scene file exists, or freshGame otherwise. When a save is present and a
 * rewarded video ad is ready, the ad is shown, and its result callback quits the app if the ad is
 * skipped or fails.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.IO;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class menuDelay : MonoBehaviour {
    public GameObject savedGame;
    public GameObject freshGame;

        /// <summary>
        /// Set before the coroutine starts so later frames never launch a second delay.
        /// </summary>
        private bool menuDisplayed;
    void Start ()
    {
        savedGame.SetActive(false);
        freshGame.SetActive(false);
    }

    private void Update()
    {
        if ((Application.internetReachability != NetworkReachability.NotReachable) && (!menuDisplayed))
        {
            menuDisplayed = true;
            StartCoroutine(delayTime());
        }
    }
        IEnumerator delayTime()
        {
            yield return new WaitForSecondsRealtime(4);
            menuDisplay();
        }

    void menuDisplay()
{
    if (File.Exists(Application.persistentDataPath + "/sceneNumb.dat"))
    {

        savedGame.SetActive(true);

        if (Advertisement.IsReady())
        {
            var options = new ShowOptions { resultCallback = HandleAdResult };
            Advertisement.Show("rewardedVideo", options);
        }

    }
    else
    {
        freshGame.SetActive(true);
    }
}

    private void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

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
