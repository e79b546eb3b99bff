/*
 * On Start, spawns numberOfFishes copies of fishObj at random points inside the box given by this
 * object's position and scale, each facing a random direction around the vertical axis.
 */
using System;
using UnityEngine;

public class fishGenerator : MonoBehaviour {

    public int numberOfFishes;
    public GameObject fishObj;

    // Use this for initialization
    void Start ()
    {
        generateFish();		
	}
	

    void generateFish()
    {
        // Half the scale on each axis gives the box extent; for example, a position x of 10 and a
        // scale x of 4 yield x between 8 and 12.
        float xObj = transform.localScale.x / 2;
        float yObj = transform.localScale.y / 2;
        float zObj = transform.localScale.z / 2;




        for (int i = 0; i < numberOfFishes; i++ )
        {
            float xPos = UnityEngine.Random.Range(transform.position.x - xObj, transform.position.x +xObj);
            float yPos = UnityEngine.Random.Range(transform.position.y - yObj, transform.position.y + yObj);
            float zPos = UnityEngine.Random.Range(transform.position.z - zObj, transform.position.z + zObj);

            Quaternion rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);

            Vector3 genPosition = new Vector3(xPos, yPos,zPos);

            Instantiate(fishObj, genPosition, rotation);

        }
    }

}
