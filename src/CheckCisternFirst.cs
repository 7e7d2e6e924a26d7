/*
 * Warns the player, on entering this active sector's trigger, if the cisterns are not yet
 * destroyed, and then destroys the trigger object so the warning shows once.
 */
using UnityEngine;

public class CheckCisternFirst : MonoBehaviour 
{
    public GameObject sector;

	void OnTriggerEnter (Collider other) 
    {
        if (!sector.activeSelf)
        {
            return;
        }
        if (other.tag == "Player" && !EventManager.instance.CisternExpl)
        {
            EventManager.instance.message.MessageAnimation("You need to destroy the cisterns!");
            Destroy(gameObject);
        }
	}
}
