/*
 * Toggles an objective hint panel, hiding it when the scene starts and showing or hiding it
 * through two public methods that UI buttons can call.
 */
using UnityEngine;
using UnityEngine.UI;

public class hintButton : MonoBehaviour {

    public GameObject objectiveHintPanel;
    void Start ()
    {
        objectiveHintPanel.gameObject.SetActive(false);
    }

 public void hintPressed ()
    {
        objectiveHintPanel.gameObject.SetActive(true);
    }
    
    public void hintClosed()
    {
        objectiveHintPanel.gameObject.SetActive(false);
    }
}
