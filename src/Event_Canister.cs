/*
 * While the player is inside the trigger and has no canister, the action button shows with this
 * object's name as the current event. Leaving hides the button and clears the event in every case.
 */
using UnityEngine;

public class Event_Canister : MonoBehaviour
{
    public Sprite spriteButton;
    public AudioClip handAudio;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !EventManager.instance.HaveCanister)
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
