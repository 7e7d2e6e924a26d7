/*
 * Blows the gate open the first time a Car-tagged object enters the trigger. The gate bodies
 * become non-kinematic so physics moves them, and an explosion is spawned at explosionPoint with
 * its sound.
 */
using UnityEngine;

public class GateTrigger : MonoBehaviour 
{
	public Rigidbody[] gate;

	public Transform explosionPoint;
	public GameObject explosionPrefab;
	public AudioClip explosionFX;

	private bool triggered;

	void Start()
	{

	}

	void OnTriggerEnter(Collider other)
	{
        // Unity still sends trigger messages to disabled behaviours, so this flag, not enabled =
        // false, keeps the gate one-shot.
        if (triggered)
            return;

		if (other.CompareTag("Car"))
		{
			for (int i = 0; i < gate.Length; i++) 
			{
				gate[i].isKinematic = false;
			}

            GameObject emiter = Instantiate(explosionPrefab, explosionPoint.position, Quaternion.identity);

            emiter.AddComponent<AudioSource>().clip = this.explosionFX;

            emiter.GetComponent<AudioSource>().Play();
            emiter.AddComponent<DestroyByTime>().time = 1.5f;

			triggered = true;
			this.enabled = false;
		}
	}
}
