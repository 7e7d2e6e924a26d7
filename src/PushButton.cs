/*
 * On a press, acts on the event named by EventManager.instance.currentEvent: the canister, map and
 * hangar door finish at once, while the tap and car start filling the shared event slider in
 * Update. A full slider sets CanisterFull or FuelFull, then resets the slider and clears the
 * current event.
 */
using UnityEngine;
using UnityEngine.UI;

public class PushButton : MonoBehaviour
{
    [HideInInspector]
    public float fillRate;

    private string fillingEvent;

    public void Push()
    {
        EventManager em = EventManager.instance;
        // An empty or unknown event name matches no case, so the press does nothing.
        switch (em.currentEvent)
        {
            case "Event_Canister":
                em.HaveCanister = true;
                Done();
                break;
            case "Event_Map":
                em.HaveMap = true;
                Done();
                break;
            case "Event_DoorHangar":
                Destroy(GameObject.Find(em.currentEvent));
                Done();
                break;
            case "Event_Tap":
            case "Event_Car":
                fillingEvent = em.currentEvent;
                em.eb.EventSliderOn();
                break;
        }
    }

    void Update()
    {
        if (fillingEvent == null)
        {
            return;
        }

        Slider slider = EventManager.instance.eb.eventSlider.GetComponent<Slider>();
        // With fillRate 0.5 and 0.02 s frames, the slider gains 0.01 a frame and fills in about
        // 100 frames.
        slider.value += fillRate * Time.deltaTime;
        if (slider.value >= 1)
        {
            if (fillingEvent == "Event_Tap")
            {
                EventManager.instance.CanisterFull = true;
            }
            else
            {
                EventManager.instance.FuelFull = true;
            }
            CancelFilling();
            Done();
        }
    }

    public void CancelFilling()
    {
        fillingEvent = null;
        EventManager.instance.eb.eventSlider.GetComponent<Slider>().value = 0;
        EventManager.instance.eb.EventSliderOff();
    }

    void Done()
    {
        EventManager.instance.eb.EventButtonOff();
        EventManager.instance.currentEvent = string.Empty;
    }
}
