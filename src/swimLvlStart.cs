/*
 * Shows the level start text after one second, then three seconds later hides it and the control
 * hint panel and clears the display text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class swimLvlStart : MonoBehaviour {
    public GameObject controlHintPanel;
    public GameObject displayText;
    public GameObject levelStartText;
    

    // Use this for initialization
    void Start () {
        StartCoroutine(hintstop());
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator hintstop()
    {
        yield return new WaitForSeconds(1);
        levelStartText.gameObject.SetActive(true);
        yield return new WaitForSeconds(3);
      
        controlHintPanel.gameObject.SetActive(false);
        // displayText is a GameObject, so its Text component is fetched to clear the string.
        displayText.gameObject.GetComponent<Text>().text = string.Empty;
        levelStartText.gameObject.SetActive(false);
        


    }
}
