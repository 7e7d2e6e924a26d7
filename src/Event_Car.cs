/*
 * With neither fuel in the car nor a full canister, the player only gets a message. Otherwise the
 * action button shows with fillRate and this object's name as the current event.
 */
using UnityEngine;

public class Event_Car : MonoBehaviour
{
    public string textWithoutFuel;
    public Sprite spriteButton;
    public AudioClip messageAudio;
    public AudioClip handAudio;
    [Range(0f, 1f)]
    public float fillRate;
    /// <summary>
    /// True while this trigger has shown the button, so entering again does not restart the prompt.
    /// </summary>
    private bool  target;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {

            if (!EventManager.instance.FuelFull && !EventManager.instance.CanisterFull)
            {
                EventManager.instance.message.MessageAnimation(textWithoutFuel);
                AudioEffects.instance.source.clip = messageAudio;
                AudioEffects.instance.source.Play();
            }
            else
            {
                if (!target)
                {
                    EventManager.instance.currentEvent = name;
                    EventManager.instance.eb.EventButtonOn(spriteButton, fillRate);
                    AudioEffects.instance.source.clip = handAudio;
                    AudioEffects.instance.source.Play();
                    target = true;
                }
            }
        }
       
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            // Once FuelFull is set, the button is left as it is on exit. Otherwise the prompt is
            // removed and the first PushButton found stops filling.
            if (target && !EventManager.instance.FuelFull)
            {
                EventManager.instance.eb.EventButtonOff();
                EventManager.instance.currentEvent = string.Empty;
                target = false;
                FindObjectOfType<PushButton>().CancelFilling();
            }
        }
    }
}
