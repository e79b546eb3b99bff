using UnityEngine;
using System.IO;

public class progressdisplay : MonoBehaviour {

    public int prevSavedLvl;

    // Use this for initialization
    void Start () {
        // The same file menuDelay takes as a saved game. playGame clears prevSavedLvl for a new game.
        if (File.Exists(Application.persistentDataPath + "/sceneNumb.dat"))
        {
            prevSavedLvl = int.Parse(File.ReadAllText(Application.persistentDataPath + "/sceneNumb.dat"));
        }
    }
}
