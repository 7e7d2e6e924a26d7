/*
 * Offers the action button under this object's name while the player is inside and has no map yet.
 * Leaving hides the button and clears the current event in every case.
 */
using UnityEngine;

public class Event_Map : MonoBehaviour
{
    public Sprite spriteButton;
    public AudioClip handAudio;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !EventManager.instance.HaveMap)
        {
            EventManager.instance.currentEvent = name;
            EventManager.instance.eb.EventButtonOn(spriteButton);
            AudioEffects.instance.source.clip = handAudio;
            AudioEffects.instance.source.Play();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            EventManager.instance.eb.EventButtonOff();
            EventManager.instance.currentEvent = string.Empty;
        }
    }
}
