/*
 * Two seconds after Start, preloads scene index 9 in the background and holds its activation. It
 * also runs a dialogue panel whose text grows word by word before the yes and no buttons appear.
 * talkCanceled stops the dialogue and hides the panel. yespressed lets the preloaded scene
 * activate, so it depends on swimload having already set async.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class priestTalking : MonoBehaviour {

    public GameObject talkScreenPanel;

    public Text displayText;

    public GameObject yesButton;
    public GameObject noButton;

    /// <summary>
    /// Set only by swimload, so it stays null during the first two seconds.
    /// </summary>
    AsyncOperation async;
    Coroutine talking;

    // Use this for initialization
    void Start ()
    {
        StartCoroutine(swimload());
    }



    public void priesttalkDown()
    {
        // The handle is kept so talkCanceled can stop this run of the dialogue.
        talking = StartCoroutine(talkingPanel());

    }


    IEnumerator swimload()
    {
        yield return new WaitForSeconds(2);

        async = SceneManager.LoadSceneAsync(9);

        // With activation held, the loaded scene waits until yespressed releases it.
        async.allowSceneActivation = false;

    }


    IEnumerator talkingPanel()
    {

        talkScreenPanel.gameObject.SetActive(true);
        displayText.gameObject.SetActive(true);

        // After this first pause each step waits 0.2 seconds, so the full line appears about 2.75
        // seconds after the panel opens and the buttons appear 1.5 seconds later.
        yield return new WaitForSeconds(0.75f);


        displayText.text = "Hey,";


        yield return new WaitForSeconds(0.2f);


        displayText.text = "Hey,young";


        yield return new WaitForSeconds(0.2f);


        displayText.text = "Hey,young Prince";


        yield return new WaitForSeconds(0.2f);


        displayText.text = "Hey,young Prince will ";


        yield return new WaitForSeconds(0.2f);


        displayText.text = "Hey,young Prince will you ";


        yield return new WaitForSeconds(0.2f);


        displayText.text = "Hey,young Prince will you fetch";


        yield return new WaitForSeconds(0.2f);


        displayText.text = "Hey,young Prince will you fetch me";


        yield return new WaitForSeconds(0.2f);


        displayText.text = "Hey,young Prince will you fetch me 3 flowers";


        yield return new WaitForSeconds(0.2f);


        displayText.text = "Hey,young Prince will you fetch me 3 flowers from";


        yield return new WaitForSeconds(0.2f);


        displayText.text = "Hey,young Prince will you fetch me 3 flowers from the";

        yield return new WaitForSeconds(0.2f);


        displayText.text = "Hey,young Prince will you fetch me 3 flowers from the temple's pond for my pooja";

        yield return new WaitForSeconds(1.5f);

        yesButton.gameObject.SetActive(true);

        noButton.gameObject.SetActive(true);



    }


    public void talkCanceled()
    {
        StopCoroutine(talking);
        // Clearing the text means the next priesttalkDown starts with an empty field during its
        // first pause.
        displayText.text = string.Empty;
        displayText.gameObject.SetActive(false);

        yesButton.gameObject.SetActive(false);

        talkScreenPanel.gameObject.SetActive(false);

        noButton.gameObject.SetActive(false);

    }

    public void yespressed()
    {

        async.allowSceneActivation = true;

    }

}
