/*
 * Speeds up an Animator and sets its playerInRange flag while the object named myFPSControl is
 * within safeDistance, recomputing the distance every frame.
 */
using UnityEngine;

public class fishSwim : MonoBehaviour {
    private Animator anima;
    float distanceFromPlayer;
    public GameObject playerObj;
    public float safeDistance = 3.0f;
	void Start () {
        anima = GetComponent<Animator>();
        anima.SetBool("playerInRange", false);
        playerObj = GameObject.Find("myFPSControl");

        distanceFromPlayer = Vector3.Distance(transform.position, playerObj.transform.position);

    }

    // Update is called once per frame
    void Update () {

         // One is added to the distance, so with safeDistance 3 a player 1 unit away gives 2 and a
         // speed of 2 + (1 - 2/3) ≈ 2.33.
         distanceFromPlayer = Vector3.Distance(transform.position, playerObj.transform.position)+1;
        if (distanceFromPlayer < safeDistance && distanceFromPlayer > 0.0f)
        {
            anima.SetBool("playerInRange", true );
            anima.speed = 2.0f + (1.0f - distanceFromPlayer / safeDistance);
        }
        else
        {
            anima.speed = 1.0f;
            anima.SetBool("playerInRange", false );
        }

    }
}
