/*
 * Switches the first-person controller between land and water movement by comparing this object's
 * height to waterLevel each frame. Below waterLevel - 1 it also changes the fog once per dive. At
 * any height below waterLevel it lowers gravity and speeds and applies vertical movement from the
 * exit and enter buttons on scriptHolder. When the object is not below waterLevel - 1, SetNormal
 * restores the speeds captured in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.CrossPlatformInput;

public class isSwimming : MonoBehaviour {
    private fpscontrol chMotor;

    private float originalWalk;
    private float originalRun;
    private float originalJump;
    public float waterLevel;
    private bool isUnderwater;
    private Color normalColor;
    private Color underwaterColor;
    private bool previouslyUnderwater;
    public GameObject scriptHolder;
    [Range(.5f, 3f)]
    public float _upDownSpeed = 1f;

    public AudioClip DiveSound;
    AudioSource DiveAudioSource;
    void Start()
    {
        normalColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        underwaterColor = new Color(0.0f, 0.4f, 0.7f, 0.6f);

        chMotor = FindObjectOfType<fpscontrol>();
        // These are captured before anything else changes them, so SetNormal can restore them.
        originalWalk = chMotor.m_WalkSpeed;
        originalRun = chMotor.m_RunSpeed;
        originalJump = chMotor.m_JumpSpeed;
        DiveAudioSource = GetComponent<AudioSource>();

        PlayDiveSound();

    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y < waterLevel - 1.0f)
        {
            isUnderwater = true;
        }
        else
        {
            isUnderwater = false;
        }



        // The fog switches to the underwater look only on the frame of entering, while SetNormal
        // runs on every frame above the threshold.
        if (isUnderwater && !previouslyUnderwater)
        {
            SetUnderwater();
            previouslyUnderwater = true;
        }

        if (!isUnderwater)
        {
            SetNormal();
            previouslyUnderwater = false;
        }
        if (transform.position.y < waterLevel)
        {
            chMotor.m_StickToGroundForce = 0.1f;
           
            waterskills();
            // Vector3 is a value type, so the vertical change is made on a copy and written back
            // below.
            Vector3 move = chMotor.m_MoveDir;


            if (isUnderwater)
            {
                if (scriptHolder.GetComponent<exitbutton>().exitpressed) {
                    move.y = -_upDownSpeed*2;
                }
                
            }
         
            // This runs after the exit check, so when both buttons are pressed deep enough, upward
            // movement wins.
            if (transform.position.y <= waterLevel - 1.5 && scriptHolder.GetComponent<enterbutton>().enterpressed)
            {

                chMotor.m_StickToGroundForce = 0.0f;
                move.y = _upDownSpeed;
            }

   
            chMotor.m_MoveDir = move;


        }



    }

    void SetNormal()
    {
      
        RenderSettings.fogColor = normalColor;
        RenderSettings.fogDensity = 0.002f;
        chMotor.m_GravityMultiplier = 2.0f;
        chMotor.m_StickToGroundForce = 10.0f;

      

        chMotor.m_RunSpeed = originalRun;
        chMotor.m_WalkSpeed = originalWalk;
        chMotor.m_JumpSpeed = originalJump;

    }

    void SetUnderwater()
    {
        RenderSettings.fogColor = underwaterColor;
        RenderSettings.fogDensity = 0.025f;

    }

    void waterskills()
    {
      
        // Runs every frame below waterLevel and overrides the values SetNormal set when the object
        // is within one unit of the surface.
        chMotor.m_GravityMultiplier = 0.05f;
        chMotor.m_RunSpeed = 2.0f;
        chMotor.m_WalkSpeed = 1.0f;
        chMotor.m_JumpSpeed = 1.0f;
    }

    void PlayDiveSound() {

        DiveAudioSource.clip = DiveSound;
        DiveAudioSource.Play();
    }
}
