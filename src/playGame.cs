/*
 * Handles main-menu buttons: starting a new game, quitting, showing or hiding the settings and
 * credits panels, and choosing quality levels 0, 2 or 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class playGame : MonoBehaviour {

    public int nextSceneNumb;

    public GameObject settingsPanel;

    public GameObject creditspanel;

	/// <summary>
	/// Clears four of the static completion flags and sets prevSavedLvl to 0 on the progressdisplay
	/// component of the object named allLvlCanvas, then loads nextSceneNumb by build index.
	/// introComplete, forestComplete and caveComplete keep their values.
	/// </summary>
	public void playPressed ()
    {
        completeGameProgress.pickComplete = false;
        completeGameProgress.archeryComplete = false;
        completeGameProgress.swordComplete = false;
        completeGameProgress.swimComplete = false;
        GameObject.Find("allLvlCanvas").GetComponent<progressdisplay>().prevSavedLvl = 0;
        
        SceneManager.LoadScene(nextSceneNumb);
    }

    public void quitpressed ()
    {
        Application.Quit();
    }

    public void settingspressed ()
    {
        settingsPanel.SetActive(true);
    }

    public void loww()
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

    public void settingsOff ()
    {
        settingsPanel.SetActive(false);
    }

    public void creditsOn ()
    {
        creditspanel.SetActive(true);
    }

    public void creditsOff ()
    {
        creditspanel.SetActive(false);
    }
}
