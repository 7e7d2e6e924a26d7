/*
 * Shows and hides the shared action button and a slider. The button is hidden through its
 * CanvasGroup, so it stays active while it is invisible and cannot be clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventButton : MonoBehaviour {

    public GameObject eventButton;
    public GameObject eventSlider;

    private CanvasGroup cg;

    void Start()
    {
        cg = eventButton.GetComponent<CanvasGroup>();
    }

	public void EventButtonOn(Sprite sprite)
	{
		eventButton.GetComponent<Image> ().sprite = sprite;
		cg.alpha = 1;
		cg.blocksRaycasts = true;
		cg.interactable = true;
	}

	/// <summary>
	/// Sets the PushButton fill rate before showing the button, so it carries the rate of the
	/// trigger that showed it.
	/// </summary>
	public void EventButtonOn(Sprite sprite, float fillRate)
	{
		eventButton.GetComponent<PushButton> ().fillRate = fillRate;
		eventButton.GetComponent<Image> ().sprite = sprite;
		cg.alpha = 1;
		cg.blocksRaycasts = true;
		cg.interactable = true;
    }

    public void EventButtonOff()
    {
        cg.alpha = 0;
        cg.blocksRaycasts = false;
        cg.interactable = false;
    }

    public void EventSliderOn()
    {
        eventSlider.SetActive(true);
    }

    public void EventSliderOff()
    {
        eventSlider.SetActive(false);
    }
}
