/*
 * Stores obj's pose under keys built from its name, taking the position and rotation from
 * spawnPoint rather than from obj.
 */
using UnityEngine;

public class SaveCarPosition : MonoBehaviour
{
    public Transform spawnPoint;
    public GameObject obj;

    public void SavePosition()
    {
        PlayerPrefsX.SetVector3(obj.name + "_pos", spawnPoint.transform.position);
        PlayerPrefsX.SetQuaternion(obj.name + "_rot", spawnPoint.transform.rotation);
    }

    public void LoadPosition()
    {
        // The spawn point raised 0.2 units is passed as the default, for when no position is
        // saved.
        obj.transform.position = PlayerPrefsX.GetVector3(obj.name + "_pos", spawnPoint.transform.position + new Vector3(0, 0.2f, 0));
        obj.transform.rotation = PlayerPrefsX.GetQuaternion(obj.name + "_rot", spawnPoint.transform.rotation);
    }

	public void Reset()
	{
		if (PlayerPrefs.HasKey(obj.name + "_pos"))
		{
			PlayerPrefs.DeleteKey(obj.name + "_pos");
		}
		if (PlayerPrefs.HasKey(obj.name + "_rot"))
		{
			PlayerPrefs.DeleteKey(obj.name + "_rot");
		}
	}
}
