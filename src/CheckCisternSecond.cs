/*
 * Fails the mission when the player enters this trigger in an active sector before the cisterns
 * explode. The coroutine shows a message, disables on-foot control and the controller of the first
 * car found with the player inside, then opens the menu after six seconds.
 */
using UnityEngine;
using System.Collections;

public class CheckCisternSecond : MonoBehaviour 
{
    public GameObject menuGui;
    public GameObject sector;
	
	void OnTriggerEnter (Collider other) 
    {
        if (!sector.activeSelf)
        {
            return;
        }

        if (other.tag == "Player" && !EventManager.instance.CisternExpl)
        {
            StartCoroutine(MissionFailed());
        }
	}

    private IEnumerator MissionFailed()
    {
        EventManager.instance.message.MessageAnimation("Cisterns are safe. Mission is failed.");
        FindObjectOfType<CoverShooter.ThirdPersonController>().enabled = false;
        var rcc = FindObjectsOfType<RCC_EnterExitCar>();
        foreach (var item in rcc)
        {
            if (item.isPlayerIn)
            {
                item.GetComponent<RCC_CarControllerV3>().enabled = false;
                break;
            }
        }
        yield return new WaitForSeconds(6);
        menuGui.SetActive(true);
    }
}
