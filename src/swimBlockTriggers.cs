/*
 * Shows messages when this object enters blocking triggers, and loads the scene at build index
 * nextLevel when it enters a nextLevel trigger.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class swimBlockTriggers : MonoBehaviour {

    public Text displayText;
    public int nextLevel;


    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "block")
        {
            displayText.text = "Dont leave my liege,Please bring flowers";

        }
        if (col.gameObject.tag == "blockexit")
        {
            displayText.text = string.Empty;

        }

        if (col.gameObject.tag == "nextLevel")
        {
            // flowerArea turns false only after swimHealth counts three flowers, so until then the
            // message is shown instead.
            if (swimHealth.flowerArea == false)
            {

                 SceneManager.LoadScene(nextLevel);

            }
            else
            {

                displayText.text = "Not enough flowers, bring back more.";
            }

        }
}
}
