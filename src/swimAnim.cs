/*
 * Sets the Animator's underWater flag each frame while the player's isSwimming component is
 * enabled and the player is more than half a unit below its waterLevel.
 */
using UnityEngine;

public class swimAnim : MonoBehaviour {

	 Animator anime;
    public GameObject player;
	// Use this for initialization
	void Start () {

        anime = GetComponent<Animator>();
        anime.SetBool("underWater", false);
    }
	
	// Update is called once per frame
	void Update () {

        if (player.GetComponent<isSwimming>().enabled == true && player.transform.position.y < ((player.GetComponent<isSwimming>().waterLevel) - 0.5f))
        {
            anime.SetBool("underWater", true);
        }
        else {

            anime.SetBool("underWater", false);

        }
        

	}
}
