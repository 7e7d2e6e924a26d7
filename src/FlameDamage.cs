using UnityEngine;
using CoverShooter;

public class FlameDamage : MonoBehaviour {

    CharacterHealth ch;
    public float timeDamage;
    public float damage;
    public AudioClip Sound;
    float currentTime;

    /// <summary>
    /// Only the last collider to enter is tracked. Setting the timer to full makes the first tick
    /// inside deal damage straight away.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        ch = other.GetComponent<CharacterHealth>();
        currentTime = timeDamage;
    }

    void OnTriggerStay(Collider other)
    {
        if (ch != null)
        {
            currentTime += Time.deltaTime;
            if (currentTime >= timeDamage)
            {
                ch.Deal(damage);
                AudioSource.PlayClipAtPoint(Sound, transform.position);
                currentTime = 0f;
            }
        }
    }
}
