/*
 * Plays a timed intro on Start. The touch-blocking panel stays up while the intro camera runs for
 * ten seconds, then a black screen covers the switch to the first-person camera and regular
 * lighting. Four seconds later the black screen lifts and a start message shows for six seconds.
 * Then input is unblocked and the controller canvas is made visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class princeIntroSwitch : MonoBehaviour {

    public GameObject touchblockpanel;

    public GameObject introCam;

    public GameObject myfpscam;

    public GameObject blackscreen;

    public Text startText;

    public Canvas controlercanvas;

    public GameObject introLight;
    public GameObject regularlight;


    void Start ()
    {
        touchblockpanel.SetActive(true);
        StartCoroutine(camswitches());

    }

    IEnumerator camswitches()
    {
        yield return new WaitForSeconds(10);

        blackscreen.gameObject.SetActive(true);

        introCam.gameObject.SetActive(false);

        introLight.gameObject.SetActive(false);

        regularlight.gameObject.SetActive(true);

        myfpscam.gameObject.SetActive(true);

        yield return new WaitForSeconds(4);

        blackscreen.gameObject.SetActive(false);

        startText.gameObject.GetComponent<Text>().text = "Now, your are an eight year old 'Amarendra Baahubali'\n Go and \n Meet Kattappa at the Main Hall Entrance";

        yield return new WaitForSeconds(6);

            touchblockpanel.SetActive(false);

            startText.gameObject.GetComponent<Text>().text = string.Empty;
            startText.gameObject.SetActive(false);

            // An alpha of 1 makes the controls group fully visible.
            controlercanvas.gameObject.GetComponent<CanvasGroup>().alpha = 1;

    }









}
