/*
 * Kills an enemy that enters the car's trigger while the player is driving, and plays a random
 * crash clip at the car.
 */
using UnityEngine;

public class CarHit : MonoBehaviour 
{    
    private RCC_EnterExitCar car;
    public AudioClip[] crash;
	
    void Start () 
    {
        car = GetComponentInParent<RCC_EnterExitCar>();
	}

    void OnTriggerEnter (Collider other)
    {
        if (other.tag == "Enemy" && car.isPlayerIn)
        {
            other.GetComponent<CoverShooter.CharacterHealth>().Deal(100);
            // An empty crash array makes the clip index throw.
            AudioSource.PlayClipAtPoint(crash[Random.Range(0, crash.Length)], gameObject.transform.position);
        }
    }
}
