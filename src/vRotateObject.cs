/*
 * Spins this GameObject every frame around its own local axes, at rotationSpeed degrees per
 * second.
 */
using UnityEngine;

public class vRotateObject : MonoBehaviour {
	public Vector3 rotationSpeed;
	
	#region Private
	private Transform myTransform;
	#endregion
	
	#region Initialization	
	void Start() 
	{
		// Cached here, since Unity runs Start before the first Update.
		myTransform = transform;
	}
	#endregion

	#region Moving
	void Update () 
	{ 
		// Turn the gameobject
		myTransform.Rotate(rotationSpeed * Time.deltaTime,Space.Self);
	}
	#endregion
}
