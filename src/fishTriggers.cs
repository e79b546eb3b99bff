/*
 * Collects objects tagged Arrow that touch this trigger, freezing them, parenting them here and
 * growing the go array by one each time, then releases all of them when the Player touches it. The
 * counter i is both the next free slot and the loop index, so between arrivals it holds the number
 * of collected objects.
 */
using UnityEngine;

public class fishTriggers : MonoBehaviour {
    public GameObject[] go;
    public int i;
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Arrow")
        {
            GameObject[] objArray = go;
            // The array is reallocated one slot larger and earlier entries are copied back from
            // the old one; with i = 2 the new array has 3 slots and index 2 receives the newcomer.
            go = new GameObject[i + 1];

            GameObject tempObj = col.gameObject;
            tempObj.GetComponent<fishMove>().enabled = false;
            tempObj.GetComponent<Rigidbody>().isKinematic = true;
            tempObj.transform.GetComponentInChildren<fishSwim>().enabled = false;
            tempObj.transform.GetComponentInChildren<Animator>().speed = 1.0f;
           tempObj.transform.GetComponentInChildren<Animator>().SetBool("hidding", true);
            tempObj.transform.GetComponentInChildren<Animator>().SetBool("playerInRange", false);
            tempObj.transform.parent = transform;

            go[i] = tempObj;

            for ( i= 0; i < (go.Length - 1); i++) {
                go[i] = objArray[i];
            }

           
            i++;


        }
        if (col.gameObject.tag == "Player") {

            for (i = 0; i < go.Length; i++)
            {
                GameObject tempObj = go[i];


                tempObj.transform.parent = null;
                tempObj.GetComponent<fishMove>().enabled = true;
                tempObj.GetComponent<Rigidbody>().isKinematic = false;
                tempObj.transform.GetComponentInChildren<Animator>().SetBool("hidding", false);
                tempObj.transform.GetComponentInChildren<Animator>().SetBool("playerInRange", true);

      
                 tempObj.transform.GetComponentInChildren<fishSwim>().enabled = true;

                go[i] = tempObj;

            }
            // Resetting to 0 makes the next arrival start a new one-slot array.
            i = 0;
        }
    }
}
