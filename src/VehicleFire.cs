/*
 * Switches off the referenced PlayerShooting component when the scene starts.
 */
using UnityEngine;
using CompleteProject;

public class VehicleFire : MonoBehaviour 
{
	public PlayerShooting playerShooting;

	void Start()
	{
		playerShooting.enabled = false;
	}

	void Update()
	{
	}
}
