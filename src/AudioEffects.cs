/*
 * Publishes this object's AudioSource through a static instance, overwritten by each Awake.
 */
using UnityEngine;

public class AudioEffects : MonoBehaviour
{
    public static AudioEffects instance;

    [HideInInspector]
    public AudioSource source;

    private void Awake()
    {
        instance = this;
        source = GetComponent<AudioSource>();
    }
}
