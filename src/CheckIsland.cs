/*
 * Fails the mission when the player enters this trigger in an active sector while any listed enemy
 * is still alive, showing a message, disabling the player's controller and opening the menu after
 * six seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckIsland : MonoBehaviour
{
    public List<CoverShooter.CharacterMotor> enemies;
    public GameObject sector;
    public GameObject menuGui;
	
	void OnTriggerEnter (Collider other) 
    {
        if (!sector.activeSelf)
        {
            return;
        }

        if (other.tag == "Player")
        {
            foreach (var item in enemies)
            {
                if (item.IsAlive)
                {
                    // The break stops the failure coroutine from starting more than once per
                    // entry.
                    StartCoroutine(MissionFailed());
                    break;
                }
            }
        }
	}

    private IEnumerator MissionFailed()
    {
        EventManager.instance.message.MessageAnimation("You need to kill all enemies. Mission is failed.");
        FindObjectOfType<CoverShooter.ThirdPersonController>().enabled = false;
        yield return new WaitForSeconds(6);
        menuGui.SetActive(true);
    }
}
