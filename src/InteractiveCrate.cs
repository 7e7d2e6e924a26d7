/*
 * Lets the crate's Rigidbody move under physics once a Car-tagged object enters its trigger.
 */
using UnityEngine;

public class InteractiveCrate : MonoBehaviour 
{
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Car"))
		{
			GetComponent<Rigidbody>().isKinematic = false;
		}
	}

	void Update ()
	{
	}
}
