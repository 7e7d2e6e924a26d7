/*
 * Two seconds after start, raises this object's Rigidbody mass to 9000.
 */
using UnityEngine;
using System.Collections;

public class RigidbodyBody : MonoBehaviour 
{
	Rigidbody rb;

	IEnumerator Start()
	{
		rb = GetComponent<Rigidbody>();

		yield return new WaitForSeconds(2f);

		rb.mass = 9000;
	}
	
	void Update()
	{
	}
}
