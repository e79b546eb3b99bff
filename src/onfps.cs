/*
 * Lets the player carry one object at a time. Each frame it either tries a pickup, when the
 * enterbutton flag on "scriptholder" is set, or checks for a drop, when that object's exitbutton
 * flag is set. A pickup casts a ray through the screen center and, for a Pickupable hit within 3
 * units, freezes its physics, snaps it to target and parents it under "targetgameobject". Dropping
 * reverses this. visbcheck mirrors whether something is carried.
 */
using UnityEngine;

public class onfps : MonoBehaviour {

    GameObject mainCamera;
    /// <summary>
    /// carrying decides which branch Update runs, so it and carriedObject must change together.
    /// </summary>
    bool carrying;
    public bool visbcheck;
    GameObject carriedObject;
    public Transform target;
    public AudioClip itemColletAudio;
    float distanceofray;
    public AudioSource playerAudio;


    void Start()
    {
        mainCamera = GameObject.FindWithTag("MainCamera");
    }


    void Update()
    {

        if (carrying)
        {
            checkDrop();

        }
        else
        {
            pickup();
        }

    }

    void pickup()
    {
        if (GameObject.Find("scriptholder").GetComponent<enterbutton>().enterpressed)
        {

            int x = Screen.width / 2;
            int y = Screen.height / 2;

            // The ray goes through the middle of the screen, for example (540, 960) on a 1080x1920
            // display.
            Ray ray = mainCamera.GetComponent<Camera>().ScreenPointToRay(new Vector3(x, y));
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                distanceofray = hit.distance;

                if (distanceofray <= 3f)
                {
                    {


                        var p = hit.collider.GetComponent<Pickupable>();

                        if (p != null)
                        {
                            carrying = true;
                            carriedObject = p.gameObject;
                            // Kinematic mode keeps physics from moving the object while it follows
                            // its new parent.
                            p.gameObject.GetComponent<Rigidbody>().isKinematic = true;

                            playerAudio.clip = itemColletAudio;
                            playerAudio.Play();

                            carriedObject.transform.position = target.position;
                            carriedObject.transform.rotation = target.rotation;

                            carriedObject.transform.parent = GameObject.Find("targetgameobject").transform;

                            visbcheck = true;
                        }
                    }

                }

            }
        }
    }

    void checkDrop()
    {
        if (GameObject.Find("scriptholder").GetComponent<exitbutton>().exitpressed)
        {
            dropObject();
        }
    }


    void dropObject()
    {
        carrying = false;

        carriedObject.gameObject.GetComponent<Rigidbody>().isKinematic = false;

        carriedObject.transform.parent = GameObject.Find("targetgameobject").transform;

        carriedObject.transform.parent = null;

        carriedObject = null;
        visbcheck = false;
    }
}
