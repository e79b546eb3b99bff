/*
 * Deactivates its own object when something tagged Player enters its trigger.
 */
using UnityEngine;

public class flowerDisap : MonoBehaviour {

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {


            this.gameObject.SetActive(false);


        }

    }
}
