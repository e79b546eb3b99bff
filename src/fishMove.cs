using UnityEngine;

public class fishMove : MonoBehaviour {

    public float speed = 1.0f;

    // Update is called once per frame
    void Update () {
        // fishTriggers disables this while the fish hides.
        transform.position = transform.position + transform.forward * speed * Time.deltaTime;
    }
}
