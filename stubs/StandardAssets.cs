// A plain stand-in for the Standard Assets that the game's scripts drive: the on-screen input and
// the first-person controller, written from what isSwimming and swimAudioChange use of them.
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>The on-screen joystick's axes ("Horizontal", "Vertical") and buttons ("Jump", "Run").</summary>
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> buttons = new HashSet<string>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0;
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static bool GetButton(string name) => buttons.Contains(name);
        public static void SetButtonDown(string name) => buttons.Add(name);
        public static void SetButtonUp(string name) => buttons.Remove(name);

        internal static void Reset()
        {
            axes.Clear();
            buttons.Clear();
        }
    }
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    /// <summary>The first-person controller: the joystick walks, gravity pulls, footsteps sound.</summary>
    [RequireComponent(typeof(CharacterController))]
    [RequireComponent(typeof(AudioSource))]
    public class fpscontrol : MonoBehaviour
    {
        public float m_WalkSpeed = 5;
        public float m_RunSpeed = 10;
        public float m_JumpSpeed = 10;
        public float m_StickToGroundForce = 10;
        public float m_GravityMultiplier = 2;
        public Vector3 m_MoveDir;
        public AudioClip[] m_FootstepSounds;
        float m_StepDistance;

        void Update()
        {
            var controller = GetComponent<CharacterController>();
            float speed = CrossPlatformInputManager.GetButton("Run") ? m_RunSpeed : m_WalkSpeed;
            Vector3 walk = (transform.forward * CrossPlatformInputManager.GetAxis("Vertical") + transform.right * CrossPlatformInputManager.GetAxis("Horizontal")) * speed;
            m_MoveDir.x = walk.x;
            m_MoveDir.z = walk.z;
            if (controller.isGrounded)
                m_MoveDir.y = CrossPlatformInputManager.GetButton("Jump") ? m_JumpSpeed : -m_StickToGroundForce;
            else
                m_MoveDir += Physics.gravity * m_GravityMultiplier * Time.deltaTime;
            controller.Move(m_MoveDir * Time.deltaTime);

            // A footstep every 2 units walked on the ground.
            if (controller.isGrounded) m_StepDistance += walk.magnitude * Time.deltaTime;
            if (m_StepDistance >= 2 && m_FootstepSounds.Length > 0)
            {
                m_StepDistance = 0;
                var audio = GetComponent<AudioSource>();
                audio.clip = m_FootstepSounds[Random.Range(0, m_FootstepSounds.Length)];
                audio.Play();
            }
        }
    }
}
