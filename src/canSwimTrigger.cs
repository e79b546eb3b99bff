/*
 * Enables an isSwimming component on entering a "nearWater" trigger and disables it on entering an
 * "outofWater" trigger, with swimmingactive keeping each switch from repeating.
 */
using UnityEngine;

public class canSwimTrigger : MonoBehaviour {

    bool swimmingactive;


    void OnTriggerEnter(Collider col)
    {
        if (swimmingactive == false)
        {

            if (col.gameObject.tag == "nearWater")
            {
                gameObject.GetComponent<isSwimming>().enabled = true;
                // The water level is two units below this object's height at the moment of entry.
                gameObject.GetComponent<isSwimming>().waterLevel = gameObject.transform.position.y - 2;

                swimmingactive = true;
            }
        }
        if (swimmingactive == true)
        {

            if (col.gameObject.tag == "outofWater")
            {
                gameObject.GetComponent<isSwimming>().enabled = false;
                swimmingactive = false;
            }
        }
    }
}
