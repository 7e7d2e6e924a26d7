/*
 * Shows the action button with this object's name as the current event whenever the player enters.
 * It hides the button and clears the event on exit, with no other conditions.
 */
using UnityEngine;

public class Event_DoorHangar : MonoBehaviour 
{
    public Sprite spriteButton;
    public AudioClip handAudio;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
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
