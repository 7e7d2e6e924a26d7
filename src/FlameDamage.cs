using System.Collections.Generic;
using UnityEngine;
using CoverShooter;

public class FlameDamage : MonoBehaviour {

    CharacterHealth ch;
    public float timeDamage;
    public float damage;
    public AudioClip Sound;
    Dictionary<CharacterHealth, float> currentTime = new Dictionary<CharacterHealth, float>();

    /// <summary>
    /// Each character that enters has its own timer. Setting the timer to full makes the first tick
    /// inside deal damage straight away.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        ch = other.GetComponent<CharacterHealth>();
        if (ch != null)
        {
            currentTime[ch] = timeDamage;
        }
    }

    void OnTriggerStay(Collider other)
    {
        ch = other.GetComponent<CharacterHealth>();
        if (ch != null && currentTime.ContainsKey(ch))
        {
            currentTime[ch] += Time.deltaTime;
            if (currentTime[ch] >= timeDamage)
            {
                ch.Deal(damage);
                AudioSource.PlayClipAtPoint(Sound, transform.position);
                currentTime[ch] = 0f;
            }
        }
    }
}
