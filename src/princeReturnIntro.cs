/*
 * On Start, shows a thank-you line for 2.5 seconds and reveals the first-person controls by
 * setting their canvas group alpha to 1. After 1.5 seconds it shows "Meet Kattappa" for 2 seconds,
 * then hides the text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class princeReturnIntro : MonoBehaviour
{
    public Text displayText;

    public Canvas fpsControl;


    void Start()
    {
        StartCoroutine(returningintro());
    }


    IEnumerator returningintro()
    {
        displayText.gameObject.SetActive(true);

        displayText.text = "Thank you Prince";
        yield return new WaitForSeconds(2.5f);

        displayText.text = string.Empty;

        fpsControl.GetComponent<CanvasGroup>().alpha = 1;

        yield return new WaitForSeconds(1.5f);


        displayText.text = "Meet Kattappa";
        yield return new WaitForSeconds(2f);

        displayText.text = string.Empty;

        displayText.gameObject.SetActive(false);
    }
}
