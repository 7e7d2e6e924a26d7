/*
 * When a Car-tagged collider enters, the stones become non-kinematic with a 5 s DestroyByTime and
 * an analytics event is sent. The trigger then destroys itself, so it fires once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class Event_Wall : MonoBehaviour {

    public List<Rigidbody> stones;
    public GameObject wall;

    void Start()
    {
        // At save point 9 the scene starts with the wall and this trigger removed.
        if (PlayerPrefs.GetInt("SavePoint", 0) == 9)
        {
            Destroy(wall);
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Car")
        {
            foreach (Rigidbody rb in stones)
            {
                rb.isKinematic = false;
                rb.gameObject.AddComponent<DestroyByTime>().time = 5f;
            }
            Analytics.CustomEvent("event_wall");
            Destroy(gameObject);
        }
    }
}
