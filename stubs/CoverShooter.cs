// Stand-in for the cover-shooter character kit (namespace CoverShooter) that the game's scripts
// use: character health that sends OnDead once at 0, the motor's IsAlive, the third-person
// controller and camera, and the enemy AI's awareness of the player.
using System;
using UnityEngine;

namespace CoverShooter
{
    public class CharacterHealth : MonoBehaviour
    {
        public float MaxHealth = 100;
        private float? health;

        public float Health
        {
            get { return health ?? MaxHealth; }
        }

        public void Deal(float amount)
        {
            if (Health <= 0)
                return;
            health = Math.Max(0, Health - amount);
            if (health == 0)
                gameObject.SendMessage("OnDead");
        }
    }

    public class CharacterMotor : MonoBehaviour
    {
        public bool IsAlive { get; private set; } = true;

        private void OnDead()
        {
            IsAlive = false;
        }
    }

    public class ThirdPersonController : MonoBehaviour
    {
        public enum Controls { joystick, keyboard }

        public Controls controls;
    }

    public class ThirdPersonCamera : MonoBehaviour
    {
        public Quaternion initAngle;
    }

    public class AIController : MonoBehaviour
    {
        public float ViewDistance = 20;

        public bool IsAware
        {
            get
            {
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                return player && (player.transform.position - transform.position).magnitude <= ViewDistance;
            }
        }
    }
}
