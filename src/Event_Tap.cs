/*
 * Without a canister, the player gets a message. With an empty canister, the action button shows
 * with fillRate and the type name as the current event. Exit removes the prompt and stops
 * PushButton filling, unless the canister is already full.
 */
using UnityEngine;

public class Event_Tap : MonoBehaviour
{
    public Sprite spriteButton;
    public AudioClip messageAudio;
    public AudioClip handAudio;
    [Range(0f, 1f)]
    public float fillRate;
    private bool target;

    void OnTriggerEnter (Collider other )
    {
        if (other.tag == "Player")
        {
			if (!EventManager.instance.HaveCanister)
			{
				EventManager.instance.message.MessageAnimation ("You need a canister");
				AudioEffects.instance.source.clip = messageAudio;
				AudioEffects.instance.source.Play ();
			}
			else
			{
				if (!EventManager.instance.CanisterFull && !target) 
				{
					// The class name is used, not the object name, so every Event_Tap reports the
					// same event.
					EventManager.instance.currentEvent = GetType().ToString();
					EventManager.instance.eb.EventButtonOn (spriteButton, fillRate);
					AudioEffects.instance.source.clip = handAudio;
					AudioEffects.instance.source.Play ();
					target = true;
				}	
			}
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
			if (target && !EventManager.instance.CanisterFull)
			{
				EventManager.instance.eb.EventButtonOff();
				EventManager.instance.currentEvent = string.Empty;
				target = false;
				FindObjectOfType<PushButton>().CancelFilling();
			}
        }
    }
}
