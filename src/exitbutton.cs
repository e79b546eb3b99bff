using UnityEngine;

public class exitbutton : MonoBehaviour {

    public bool exitpressed;

    // The on-screen button's pointer-down and pointer-up events call these, so exitpressed stays
    // true while the button is held.
    public void exitDown ()
    {
        exitpressed = true;
    }

    public void exitUp ()
    {
        exitpressed = false;
    }
}
