/*
 * Marks a save point with an id. The first time the player reaches a point whose id is above the
 * stored SavePoint, it stores that id, raises CompletedLevels to match, saves an attached car
 * position and logs a sector analytics event. When a scene starts, each point whose id equals
 * SavePoint moves the player there, sets the camera's starting angle and restores the car
 * position.
 */
using UnityEngine;
using System.Collections;

public class SavePont : MonoBehaviour 
{
	public int id;

	public Transform spawnPoint;

	void OnTriggerEnter(Collider other)
	{
		// Only forward progress counts: with SavePoint at 3, id 2 does nothing and id 4 stores 4,
		// and re-entering a point does nothing.
		if (other.transform.root.CompareTag("Player") && PlayerPrefs.GetInt("SavePoint", 1) < id)
		{
			PlayerPrefs.SetInt("SavePoint", id);

            if (PlayerPrefs.GetInt("CompletedLevels", 1) < id)
            {
                PlayerPrefs.SetInt("CompletedLevels", id);
            }

			if (GetComponent<SaveCarPosition>())
			{
				GetComponent<SaveCarPosition>().SavePosition();
			}

			CounterEnemies.enemiesAreKilled = true;
			switch (id)
			{
			case 1:
				UnityEngine.Analytics.Analytics.CustomEvent("sector_1_reached");
				break;
			case 2:
				UnityEngine.Analytics.Analytics.CustomEvent("sector_2_reached");
				break;
			case 3:
				UnityEngine.Analytics.Analytics.CustomEvent("sector_3_reached");
				break;
			case 4:
				UnityEngine.Analytics.Analytics.CustomEvent("sector_4_reached");
				break;
			case 5:
				UnityEngine.Analytics.Analytics.CustomEvent("sector_5_reached");
				break;
			case 6:
				UnityEngine.Analytics.Analytics.CustomEvent("sector_6_reached");
				break;
			case 7:
				UnityEngine.Analytics.Analytics.CustomEvent("sector_7_reached");
				break;
			case 8:
				UnityEngine.Analytics.Analytics.CustomEvent("sector_8_reached");
				break;
			case 9:
				UnityEngine.Analytics.Analytics.CustomEvent("sector_8p_reached");
				break;					
			}
		}
	}

	IEnumerator Start()
	{
		// Waiting for the end of the first frame means every Start in the scene has run before the
		// player is moved.
		yield return new WaitForEndOfFrame();

		if (PlayerPrefs.GetInt("SavePoint", 1) != id)
			yield break;

		GameObject go = GameObject.FindGameObjectWithTag("Player");
		if (!spawnPoint)
		{
			go.transform.position = transform.position;
			go.transform.rotation = transform.rotation;
			FindObjectOfType<CoverShooter.ThirdPersonCamera>().initAngle = Quaternion.Euler(0, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
		}
		else
		{
			go.transform.position = spawnPoint.position;
			go.transform.rotation = spawnPoint.rotation;
			FindObjectOfType<CoverShooter.ThirdPersonCamera>().initAngle = Quaternion.Euler(0, spawnPoint.rotation.eulerAngles.y, spawnPoint.rotation.eulerAngles.z);
		}

		if (GetComponent<SaveCarPosition>())
		{
			GetComponent<SaveCarPosition>().LoadPosition();
		}
	}
}
