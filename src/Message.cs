/*
 * Shows text on messageObj either briefly or until told to stop. MessageAnimation plays the Anim
 * trigger and hides the text after 6 s. ProcessMessageOn keeps it up until ProcessMessageOff.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Message : MonoBehaviour {

    public GameObject messageObj;

    public void MessageAnimation(string text)
    {
        StartCoroutine(MessageAnimationIE(text));
    }

    public void ProcessMessageOn(string text)
    {
        messageObj.GetComponent<Text>().text = text;
        messageObj.SetActive(true);
	}

	public void ProcessMessageOff()
	{
		messageObj.SetActive(false);
	}
	
    IEnumerator MessageAnimationIE(string text)
    {
        messageObj.GetComponent<Text>().text = text;
        messageObj.SetActive(true);
        messageObj.GetComponent<Animator>().SetTrigger("Anim");
        // The wait is a fixed 6 s whatever the text length.
        yield return new WaitForSeconds(6f);
        messageObj.SetActive(false);
    }
}
