/*
 * Swaps a damaged unit for its wreck. Smoke shows once health is 300 or below. On death, an
 * explosion, the smoke and the wreck are put under the parent, and the unit and its ammo objects
 * are destroyed.
 */
using CoverShooter;
using UnityEngine;

public class AAG : MonoBehaviour
{
	public GameObject explosion;
	public GameObject smoke;//дым
	public GameObject destraction;//уничтожение
	public GameObject[] ammo;

	private CharacterHealth ch;
    // Use this for initialization
    void Start ()
	{
		ch = GetComponent<CharacterHealth>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (ch.Health <= 300)
		{
			smoke.SetActive(true);
		}
	}

    public void OnDead()
    {
        GameObject obj = Instantiate(explosion, transform.position, Quaternion.identity, transform.parent);
        obj.AddComponent<DestroyByTime>().time = 2f;
		smoke.SetActive(true);
		// Moving the smoke to the parent keeps it alive after Destroy(gameObject) below.
		smoke.transform.SetParent(transform.parent);
	    if (destraction != null)
	    {
		    destraction.SetActive(true);
		    destraction.transform.SetParent(transform.parent);
	    }
	    if (ammo != null)
		{
			foreach (var a in ammo)
			{
				Destroy(a);
			}
		}
		Destroy(gameObject);
    }
}
