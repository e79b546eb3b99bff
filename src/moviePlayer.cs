/*
 * Empty behaviour whose only effect is that Unity adds a required AudioSource.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class moviePlayer : MonoBehaviour {
    void Start()
    {
    }

    void Update()
    {
    }
}
