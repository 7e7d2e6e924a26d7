/*
 * Keeps the ragdoll bones inert until a car hits hard. Start makes every Rigidbody under ragdoll
 * kinematic and turns its Collider off. A collision with a Car moving faster than 5 units per
 * second turns them back on and deals 101 damage to this character.
 */
using UnityEngine;

public class Ragdoll : MonoBehaviour 
{
	public Transform ragdoll;

	void Start ()
	{
		DesactivateChildsRigidBody(ragdoll);
	}

	void DesactivateChildsRigidBody(Transform src)
	{
		if (src.GetComponent<Rigidbody>())
		{
			src.GetComponent<Rigidbody>().isKinematic = true;
			// Every object here that carries a Rigidbody must also carry a Collider.
			src.GetComponent<Collider>().enabled = false;
		}
		foreach (Transform child in src)
		{
			DesactivateChildsRigidBody(child);
		}
	}

	void ActivateChildsRigidBody(Transform src)
	{
		if (src.GetComponent<Rigidbody>())
		{
			src.GetComponent<Rigidbody>().isKinematic = false;
			src.GetComponent<Collider>().enabled = true;
		}
		foreach (Transform child in src)
		{
			ActivateChildsRigidBody(child);
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.transform.CompareTag("Car"))
		{
			if (collision.transform.GetComponent<Rigidbody>().velocity.magnitude > 5)
			{    
				ActivateChildsRigidBody(ragdoll);
				GetComponent<CoverShooter.CharacterHealth>().Deal(101);
			}
		}
	}
}
