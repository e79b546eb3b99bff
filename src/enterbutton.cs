using UnityEngine;

public class enterbutton : MonoBehaviour {

    public bool enterpressed;

    // The on-screen button's pointer-down and pointer-up events call these, so enterpressed stays
    // true while the button is held.
    public void enterDown ()
    {
        enterpressed = true;
    }

    public void enterUp ()
    {
        enterpressed = false;
    }
}
