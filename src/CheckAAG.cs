/*
 * Fails the mission when the player enters this trigger while the sector is active and any listed
 * antiaircraft gun still exists. Failure shows a message, disables the player's controller and
 * opens the menu six seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckAAG : MonoBehaviour
{
    public List<AAG> AAG;
    public GameObject sector;
    public GameObject menuGui;

    void OnTriggerEnter(Collider other)
    {
        if (!sector.activeSelf)
        {
            return;
        }

        if (other.tag == "Player")
        {
            foreach (AAG aag in AAG)
            {
                // Destroyed guns compare equal to null under Unity's object comparison, so only
                // surviving ones count.
                if (aag != null)
                {
                    StartCoroutine(MissionFailed());
                    break;
                }
            }
        }
    }

    private IEnumerator MissionFailed()
    {
        EventManager.instance.message.MessageAnimation("You need to destroy the antiaircraft guns. Mission is failed.");
        FindObjectOfType<CoverShooter.ThirdPersonController>().enabled = false;
        yield return new WaitForSeconds(6);
        menuGui.SetActive(true);
    }
}
