/*
 * Runs the overhead minimap. Every frame it places the player marker 300 units above the main
 * character and the map camera 600 units above, both looking straight down and turned with the
 * player's heading. It also shows the way to the next sector: a near marker above the sector
 * within 46 units, otherwise a far marker on a 46-unit ring around the player marker.
 * SetNextSector advances along sectors, starting from the SavePoint preference.
 */
using UnityEngine;

public class MiniMap : MonoBehaviour 
{
	public Transform playerIndicatorTransform;
	public Transform playerTransform;
	public Transform miniMapCamera;
	public Transform nextSectorIndicatorFarTransform;
	public Transform nextSectorIndicatorNearTransform;

	[HideInInspector]
	public Transform mainCharacter;

	public Transform[] sectors;

	int currentSector;

	public Transform nextSectorTransform;

    void Start ()
    {
        mainCharacter = playerTransform;

        currentSector = PlayerPrefs.GetInt("SavePoint", 1);
	}

    public void SetNextSector()
    {
		Debug.Log(currentSector);
		
        currentSector++;
        // Past the last sector it returns and leaves the previous target in place; with 5 sectors,
        // stepping from 4 to 5 changes nothing.
        if (currentSector >= sectors.Length)
            return;

        nextSectorTransform = sectors[currentSector];
    }
	
	void Update () 
	{
		playerIndicatorTransform.position = new Vector3(mainCharacter.position.x, 300, mainCharacter.position.z);
		playerIndicatorTransform.rotation = Quaternion.Euler(90, mainCharacter.eulerAngles.y, 0);

		miniMapCamera.position = new Vector3(mainCharacter.position.x, 600, mainCharacter.position.z);
		miniMapCamera.rotation = Quaternion.Euler(90, mainCharacter.eulerAngles.y, 0);

		if (!nextSectorTransform)
			return;

		var range = 46f;
		if ((nextSectorTransform.position - mainCharacter.position).sqrMagnitude < range*range)
		{
			nextSectorIndicatorFarTransform.gameObject.SetActive(false);
			nextSectorIndicatorNearTransform.gameObject.SetActive(true);
			nextSectorIndicatorNearTransform.position = new Vector3(nextSectorTransform.position.x, 250, nextSectorTransform.position.z);
		}
		else
		{
			nextSectorIndicatorFarTransform.gameObject.SetActive(true);
			nextSectorIndicatorNearTransform.gameObject.SetActive(false);
			Vector3 dir = (nextSectorTransform.position - mainCharacter.position).normalized;
			Vector3 p = playerIndicatorTransform.position + range * dir;
			p.y = playerIndicatorTransform.position.y;

			nextSectorIndicatorFarTransform.position = p;
			nextSectorIndicatorFarTransform.LookAt(playerIndicatorTransform);
		}
	}
}
