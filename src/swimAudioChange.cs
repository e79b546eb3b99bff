/*
 * Swaps the controller's footstep clips between the land and swim sets whenever this object's
 * isSwimming component is enabled or disabled.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class swimAudioChange : MonoBehaviour {
    /// <summary>
    /// True while the swim set is applied. Update calls audiochanging only when this disagrees with
    /// isSwimming's enabled state, so each swap happens once per change.
    /// </summary>
    bool doubleCheck;
    private fpscontrol audiochMotor;
    public AudioClip[] FootstepSounds;
    public AudioClip[] swimstepSounds;
	// Use this for initialization
	void Start () {
        audiochMotor = GetComponent<fpscontrol>();
        
        audiochMotor.m_FootstepSounds = FootstepSounds;

    }

    // Update is called once per frame
    void Update () {
        if (gameObject.GetComponent<isSwimming>().enabled == true && doubleCheck == false) {

            audiochanging();

        }
        if (gameObject.GetComponent<isSwimming>().enabled == false && doubleCheck == true) {
            audiochanging();

        }

    }

    void audiochanging() {

        if (gameObject.GetComponent<isSwimming>().enabled == true)
        {

            audiochMotor.m_FootstepSounds = swimstepSounds;
            doubleCheck = true;
        }
        else
        {
            audiochMotor.m_FootstepSounds = FootstepSounds;
            doubleCheck = false;
        }

    }


}
