/*
 * Plays a random clip from voices on this object's AudioSource every 10 to 20 seconds while the
 * character is alive and its AI is aware. Otherwise the countdown pauses where it is.
 */
using UnityEngine;

public class GermanVoices : MonoBehaviour
{
	public AudioClip[] voices;

	CoverShooter.CharacterHealth health;
	CoverShooter.AIController aiController;
	float time;

	// Use this for initialization
	void Start ()
	{
		time = Random.Range(10f, 20f);
		health = GetComponent<CoverShooter.CharacterHealth>();
		aiController = GetComponent<CoverShooter.AIController>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (health.Health <= 0)
			return;

		if (!aiController.IsAware)
			return;

		if (time > 0) {
			time -= Time.deltaTime;
			if (time <= 0) {
				time = Random.Range(10f, 20f);
				GetComponent<AudioSource>().clip = voices[Random.Range(0, voices.Length)];
				GetComponent<AudioSource>().Play();
			}
		}
	}
}
