/*
 * Reacts to the player entering tagged trigger volumes. The water tags widen or restore the
 * camera's far clip distance, and paired tags show or hide the priestTalk object and the locked
 * icon. "nextLevel" shows a message and loads scene nextSceneNumb three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class introTriggers : MonoBehaviour {

    public Camera myfpscam;
    public Text trainingText;

    public int nextSceneNumb;

    public GameObject priestTalk;

    public GameObject lockedIcon;

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "nearWater")
        {
            // Near water the far clip plane is raised to 100000, and "outofWater" sets it back to
            // 1000.
            myfpscam.gameObject.GetComponent<Camera>().farClipPlane = 100000;

        }

        if (col.gameObject.tag == "outofWater")
        {
            myfpscam.gameObject.GetComponent<Camera>().farClipPlane = 1000f;

        }

        if (col.gameObject.tag == "nextLevel")
        {
            trainingText.gameObject.SetActive(true);
            trainingText.gameObject.GetComponent<Text>().text = "It's time for your Training My Little Prince";


            // The load runs in a coroutine so the message stays on screen during the three-second
            // wait.
            StartCoroutine(nextSceneLoad());

        }

        if (col.gameObject.tag == "neutral")
        {
            priestTalk.gameObject.SetActive(false);

        }

        if (col.gameObject.tag == "enemy")
        {
            priestTalk.gameObject.SetActive(true);
        }

        if (col.gameObject.tag == "blockexit")
        {
            lockedIcon.SetActive(false);
        }

        if (col.gameObject.tag == "block")
        {
            lockedIcon.SetActive(true);
        }

    }

    IEnumerator nextSceneLoad()
    {
        yield return new WaitForSeconds(3);


        SceneManager.LoadScene(nextSceneNumb);

    }

}
